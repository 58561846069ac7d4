/*
 * Checks that a ValueTextBox and its password variant take an edit made on the on-screen keyboard,
 * and that the box changes once the Enter key commits it. Clicks and key presses follow Mono's
 * order, where the press moves the focus first. The shared edit helper runs one full cycle: click
 * the box, wait for its edit field, type 4 and 2, then press Enter, and wait for the field to go.
 * Every step waits on the form's thread through UiThread.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DeviceUtilityLibrary.GUI.ValueControls;
using Xunit;

namespace LogDataViewer.Tests
{
    public class ValueFieldTests
    {
        /// <summary>
        /// A mouse click as Mono delivers it: a selectable control takes the focus on the press,
        /// then gets the click.
        /// </summary>
        private static void click(System.Windows.Forms.Control p_oControl)
        {
            if (p_oControl.CanSelect)
                p_oControl.Focus();
            // OnClick is protected, so it is called through reflection, as the window would call
            // it.
            Paint.call(p_oControl, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Keys 4, 2 and Enter of a keyboard, pressed with Mono's focus on the press.
        /// </summary>
        private class EnterKeyboard : KeyboardTests.TestKeyboard
        {
            /// <summary>
            /// Extends the 4, 2 and close layout with Enter, code 13, at x 120 to 160, so
            /// press(140) hits it.
            /// </summary>
            protected override void createKeyList()
            {
                base.createKeyList();
                a_oKeyList.Add(new DeviceUtilityLibrary.GUI.OnScreenKeyboard.KeyItem("Enter", 13, new System.Drawing.Rectangle(120, 0, 40, 40)));
            }

            /// <summary>
            /// The keyboard takes the focus only when it can be selected, so the typed keys still
            /// have to reach the edit field opened before.
            /// </summary>
            public void press(int p_iX)
            {
                if (CanSelect)
                    Focus();
                tap(p_iX);
            }
        }

        /// <summary>
        /// The edit field is checked both to exist and to have the focus before typing. The field
        /// is expected to go once Enter is pressed, so a second edit on the same keyboard starts
        /// from a fresh click.
        /// </summary>
        private static void edit(UiThread p_oUi, ValueTextBox p_oBox, EnterKeyboard p_oKeyboard)
        {
            p_oUi.invoke(() => click(p_oBox));
            Assert.True(p_oUi.waitFor(() => p_oBox.EditField != null && p_oBox.EditField.Focused), "no edit field");
            p_oUi.invoke(() => { p_oKeyboard.press(20); p_oKeyboard.press(60); });
            Assert.True(p_oUi.waitFor(() => p_oBox.EditField != null && p_oBox.EditField.Text.StartsWith("42")), "keys did not arrive");
            p_oUi.invoke(() => p_oKeyboard.press(140));
            Assert.True(p_oUi.waitFor(() => !p_oBox.Controls.OfType<ValueTextBoxEditField>().Any()), "edit field stayed");
        }

        [Fact]
        public void AClickedValueBoxCommitsTheKeyboardEditOnce()
        {
            ValueTextBox oBox = null;
            ValueTextBoxPwd oPassword = null;
            EnterKeyboard oKeyboard = null;
            using (UiThread oUi = new UiThread(() =>
            {
                Form oForm = new Form();
                oBox = new ValueTextBox();
                oBox.SetBounds(0, 0, 100, 30);
                oPassword = new ValueTextBoxPwd();
                oPassword.SetBounds(0, 40, 100, 30);
                oKeyboard = new EnterKeyboard();
                oKeyboard.SetBounds(0, 80, 160, 40);
                oForm.Controls.AddRange(new System.Windows.Forms.Control[] { oBox, oPassword, oKeyboard });
                return oForm;
            }))
            {
                // Counted on the form's thread and read only after invoke returns.
                int iChanged = 0;
                oUi.invoke(() =>
                {
                    // The caret of a new edit field stands before its text, so typed keys go in front.
                    oBox.Text = "";
                    oBox.ValueChanged += (s, e) => iChanged++;
                });
                edit(oUi, oBox, oKeyboard);
                Assert.Equal("42", oUi.invoke(() => oBox.Text));
                // One commit raises ValueChanged once.
                Assert.Equal(1, iChanged);
                oUi.invoke(() => oBox.Value = 3);
                // Setting Value is expected to rewrite Text with one decimal, so 3 shows as "3.0".
                Assert.Equal("3.0", oUi.invoke(() => oBox.Text));

                oUi.invoke(() => oPassword.ClearText = "ab");
                edit(oUi, oPassword, oKeyboard);
                // The typed "42" lands before the existing "ab", and Text masks each of the four
                // characters with '*'.
                Assert.Equal("42ab", oUi.invoke(() => oPassword.ClearText));
                Assert.Equal("****", oUi.invoke(() => oPassword.Text));
            }
        }
    }
}
