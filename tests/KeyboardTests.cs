/*
 * Tests the library's key sender and on-screen keyboard against text boxes on a form that runs its
 * own message loop through UiThread. The controls are built inside the UiThread factory, on the
 * form's thread, so the captured variables are set once the constructor returns. After that, every
 * access goes through invoke or waitFor. One test sends key codes one at a time; the other taps a
 * three-key layout, then its close key.
 */
using System.Drawing;
using System.Windows.Forms;
using DeviceUtilityLibrary.GUI.OnScreenKeyboard;
using Xunit;

namespace LogDataViewer.Tests
{
    public class KeyboardTests
    {
        /// <summary>
        /// The layout a caller of the library supplies: key "4", key "2" and the close key.
        /// </summary>
        public class TestKeyboard : OnScreenKeyboard
        {
            /// <summary>
            /// Three 40 by 40 keys side by side: "4" spans x 0 to 40, "2" spans 40 to 80 and the
            /// code-0 key spans 80 to 120, so tap(20), tap(60) and tap(100) hit them in turn.
            /// </summary>
            protected override void createKeyList()
            {
                a_oKeyList.Add(new KeyItem("4", (byte)'4', new Rectangle(0, 0, 40, 40)));
                a_oKeyList.Add(new KeyItem("2", (byte)'2', new Rectangle(40, 0, 40, 40)));
                a_oKeyList.Add(new KeyItem("X", 0, new Rectangle(80, 0, 40, 40)));
            }

            /// <summary>
            /// Presses and releases at y 20, the middle of the 40-pixel row, so only the x position
            /// picks the key.
            /// </summary>
            public void tap(int p_iX)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, p_iX, 20, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, p_iX, 20, 0));
            }
        }

        /// <summary>
        /// Stacks the controls 50 pixels apart so they never overlap.
        /// </summary>
        private static Form createForm(params System.Windows.Forms.Control[] p_aoControls)
        {
            Form oForm = new Form();
            int iTop = 0;
            foreach (System.Windows.Forms.Control oControl in p_aoControls)
            {
                oControl.Top = iTop;
                iTop += 50;
                oForm.Controls.Add(oControl);
            }
            return oForm;
        }

        [Fact]
        public void SendKeyTypesIntoTheFocusedControlAndTabMovesOn()
        {
            TextBox oFirst = null, oSecond = null;
            using (UiThread oUi = new UiThread(() => createForm(oFirst = new TextBox(), oSecond = new TextBox())))
            {
                oUi.invoke(() => oFirst.Focus());
                // One key at a time, each handled before the next, as a user types them.
                string[] asTexts = { "1", "1a", "1ab", "1a", "1a", "1aC", "1aC.", "1aC.", "1aC.d" };
                // Per the expected texts, letters arrive lower case unless caps lock is on, and
                // code 8 drops the last character ("1ab" to "1a"). Code 20 toggles caps lock,
                // which stays on only for steps 4 to 6, and 190 adds ".".
                int[] aiKeys = { '1', 'A', 'B', 8, 20, 'C', 190, 20, 'D' };
                for (int i = 0; i < aiKeys.Length; i++)
                {
                    // invoke returns only after the call has run, so the lambda reads i of this
                    // pass.
                    oUi.invoke(() => KeyBoardUtil.sendKey(aiKeys[i]));
                    Assert.True(oUi.waitFor(() => oFirst.Text == asTexts[i]), oFirst.Text);
                    Assert.Equal(i >= 4 && i < 7, KeyBoardUtil.IsCapsLock());
                }

                oUi.invoke(() => KeyBoardUtil.sendKey(Keys.Tab));
                Assert.True(oUi.waitFor(() => oSecond.Focused), "Tab did not move the focus");
            }
        }

        [Fact]
        public void KeyboardKeysTypeAndTheCloseKeyHidesIt()
        {
            TextBox oTextBox = null;
            TestKeyboard oKeyboard = null;
            using (UiThread oUi = new UiThread(() => createForm(oTextBox = new TextBox(), oKeyboard = new TestKeyboard())))
            {
                oUi.invoke(() =>
                {
                    // A width of 120 takes in all three keys.
                    oKeyboard.Size = new Size(120, 40);
                    oTextBox.Focus();
                    oKeyboard.tap(20);
                    oKeyboard.tap(60);
                });
                Assert.True(oUi.waitFor(() => oTextBox.Text == "42"), oTextBox.Text);

                oUi.invoke(() => oKeyboard.tap(100));
                // The close key is expected to hide the keyboard itself, not the form.
                Assert.False(oUi.invoke(() => oKeyboard.Visible));
            }
        }
    }
}
