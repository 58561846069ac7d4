/*
 * Drives the embedded dialogs on a form that belongs to a separate UI thread. Each test posts the
 * show call to that thread rather than invoking it, because the call does not return until a
 * button closes the dialog. The test then waits until the dialog is among the form's controls and
 * checks that its parts are visible and lie inside it. Finally it clicks a button through
 * PerformClick and waits for the posted call to store the expected return value. Controls are only
 * read or changed inside invoke or post, since WinForms controls must be used on the thread that
 * created them.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceUtilityLibrary.GUI.EmbeddedDialog;
using Xunit;

namespace LogDataViewer.Tests
{
    public class EmbeddedDialogTests
    {
        /// <summary>
        /// The condition assigns oDialog as a side effect, so the dialog that satisfied the wait is
        /// the one returned; if none appears, the assert fails naming the dialog type.
        /// </summary>
        private static T waitForDialog<T>(UiThread p_oUi) where T : EmbeddedDialog
        {
            T oDialog = null;
            Assert.True(p_oUi.waitFor(() => (oDialog = p_oUi.Form.Controls.OfType<T>().FirstOrDefault()) != null), typeof(T).Name + " not shown");
            return oDialog;
        }

        /// <summary>
        /// Find with searchAllChildren set to true also searches nested panels, and Single fails
        /// the test when the name is missing or occurs twice.
        /// </summary>
        private static T find<T>(UiThread p_oUi, System.Windows.Forms.Control p_oDialog, string p_osName) where T : System.Windows.Forms.Control
        {
            return p_oUi.invoke(() => (T)p_oDialog.Controls.Find(p_osName, true).Single());
        }

        /// <summary>
        /// PerformClick raises the button's Click as a user click would, which is what closes the
        /// dialog and ends the posted show call.
        /// </summary>
        private static void click(UiThread p_oUi, System.Windows.Forms.Control p_oDialog, string p_osButton)
        {
            Button oButton = find<Button>(p_oUi, p_oDialog, p_osButton);
            p_oUi.invoke(() => oButton.PerformClick());
        }

        /// <summary>
        /// The control lies inside the dialog, has a size and shows the text.
        /// </summary>
        private static void assertShown(UiThread p_oUi, System.Windows.Forms.Control p_oDialog, string p_osName, string p_osText)
        {
            System.Windows.Forms.Control oControl = find<System.Windows.Forms.Control>(p_oUi, p_oDialog, p_osName);
            p_oUi.invoke(() =>
            {
                Assert.True(oControl.Visible && oControl.Width > 0 && oControl.Height > 0, p_osName + " has no area");
                Assert.True(p_oDialog.ClientRectangle.Contains(oControl.Bounds), p_osName + " lies outside the dialog");
                // A null text skips the text check for controls, such as frames and lists, whose
                // text is not part of the test.
                if (p_osText != null)
                    Assert.Equal(p_osText, oControl.Text);
            });
        }

        [Fact]
        public void MessageDialogShowsTheMessageAndOkReturns()
        {
            // NOTHING stands for "show has not returned yet"; the lambda writes the real result on
            // the UI thread.
            EmbeddedDialogReturn enReturn = EmbeddedDialogReturn.NOTHING;
            using (UiThread oUi = new UiThread(() => new Form()))
            {
                oUi.post(() => enReturn = MessageDialog.showMessage(oUi.Form, "Caption", "The message"));
                MessageDialog oDialog = waitForDialog<MessageDialog>(oUi);
                assertShown(oUi, oDialog, "guiL_Message", "The message");
                assertShown(oUi, oDialog, "guiB_OK", "OK");
                click(oUi, oDialog, "guiB_OK");
                Assert.True(oUi.waitFor(() => enReturn == EmbeddedDialogReturn.OK));
                // After OK the dialog must be removed from the form's controls, not just hidden.
                Assert.Empty(oUi.invoke(() => oUi.Form.Controls.OfType<MessageDialog>().ToArray()));
            }
        }

        [Fact]
        public void OkCancelDialogReturnsTheButtonPressed()
        {
            using (UiThread oUi = new UiThread(() => new Form()))
            {
                // Both rounds share one form, so each round waits until the previous dialog is
                // gone before the next one is shown.
                foreach (string osButton in new[] { "guiB_OK", "guiB_Cancel" })
                {
                    EmbeddedDialogReturn enReturn = EmbeddedDialogReturn.NOTHING;
                    oUi.post(() => enReturn = OkCancelDialog.showDialog(oUi.Form, "Caption", "Sure?"));
                    OkCancelDialog oDialog = waitForDialog<OkCancelDialog>(oUi);
                    assertShown(oUi, oDialog, "guiL_Message", "Sure?");
                    assertShown(oUi, oDialog, "guiB_OK", "OK");
                    assertShown(oUi, oDialog, "guiB_Cancel", "Cancel");
                    click(oUi, oDialog, osButton);
                    // Each button name maps to the return value the dialog must give for it: OK
                    // for guiB_OK, CANCEL for guiB_Cancel.
                    EmbeddedDialogReturn enExpected = osButton == "guiB_OK" ? EmbeddedDialogReturn.OK : EmbeddedDialogReturn.CANCEL;
                    Assert.True(oUi.waitFor(() => enReturn == enExpected), osButton + " gave " + enReturn);
                    Assert.True(oUi.waitFor(() => !oUi.Form.Controls.OfType<OkCancelDialog>().Any()));
                }
            }
        }

        [Fact]
        public void UserDialogShowsTheContentInItsFrame()
        {
            EmbeddedDialogReturn enReturn = EmbeddedDialogReturn.NOTHING;
            UserControl oContent = null;
            using (UiThread oUi = new UiThread(() => new Form()))
            {
                oUi.post(() =>
                {
                    // The content is created on the UI thread, inside the posted lambda, because
                    // it becomes a child control of the dialog there.
                    oContent = new UserControl();
                    oContent.Size = new System.Drawing.Size(50, 30);
                    enReturn = new UserDialog(oContent).show(oUi.Form);
                });
                UserDialog oDialog = waitForDialog<UserDialog>(oUi);
                assertShown(oUi, oDialog, "guiP_ContentFrame", null);
                Panel oFrame = find<Panel>(oUi, oDialog, "guiP_ContentFrame");
                oUi.invoke(() =>
                {
                    // The content must be placed in the frame panel itself and be visible there.
                    Assert.Same(oFrame, oContent.Parent);
                    Assert.True(oContent.Visible);
                });
                click(oUi, oDialog, "guiB_OK");
                Assert.True(oUi.waitFor(() => enReturn == EmbeddedDialogReturn.OK));
            }
        }

        [Fact]
        public void FileOpenDialogListsTheFilesAndGivesTheChosenOne()
        {
            // A fresh random temporary directory holds two .log files and one .txt file, so the
            // "log" filter passed to loadFiles must leave out c.txt.
            string osDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(osDirectory);
            foreach (string osName in new[] { "a.log", "b.log", "c.txt" })
                File.WriteAllText(Path.Combine(osDirectory, osName), "");

            EmbeddedDialogReturn enReturn = EmbeddedDialogReturn.NOTHING;
            FileOpenDialog oDialog = null;
            using (UiThread oUi = new UiThread(() => new Form()))
            {
                oUi.post(() =>
                {
                    oDialog = new FileOpenDialog();
                    oDialog.loadFiles(osDirectory, "log");
                    enReturn = oDialog.show(oUi.Form);
                });
                waitForDialog<FileOpenDialog>(oUi);
                assertShown(oUi, oDialog, "guiLB_FileList", null);
                ListBox oList = find<ListBox>(oUi, oDialog, "guiLB_FileList");
                oUi.invoke(() =>
                {
                    // The names are sorted before comparing because the test does not require any
                    // order in the list.
                    Assert.Equal(new[] { "a.log", "b.log" }, oList.Items.Cast<object>().Select(o => o.ToString()).OrderBy(s => s));
                    // OK stays disabled until a file is selected; selecting b.log by its index
                    // then allows the click.
                    Assert.False(oDialog.OkButton.Enabled);
                    oList.SelectedIndex = oList.Items.Cast<object>().Select(o => o.ToString()).ToList().IndexOf("b.log");
                });
                click(oUi, oDialog, "guiB_OK");
                Assert.True(oUi.waitFor(() => enReturn == EmbeddedDialogReturn.OK));
                // SelectedFile is expected as the full path: the loaded directory combined with
                // the chosen name.
                Assert.Equal(Path.Combine(osDirectory, "b.log"), oUi.invoke(() => oDialog.SelectedFile));
            }
        }

        [Fact]
        public void WorkingDialogShowsProgressClosesWhenDoneAndCancelStopsTheWork()
        {
            using (UiThread oUi = new UiThread(() => new Form()))
            {
                // The work blocks on this event until the test sets it, so the dialog stays open
                // long enough for progress to show.
                ManualResetEvent oFinish = new ManualResetEvent(false);
                EmbeddedDialogReturn enReturn = EmbeddedDialogReturn.NOTHING;
                oUi.post(() => enReturn = WorkingDialog.showDialog(oUi.Form, "Caption", "Working", () => oFinish.WaitOne()));
                WorkingDialog oDialog = waitForDialog<WorkingDialog>(oUi);
                assertShown(oUi, oDialog, "guiL_Message", "Working");
                ProgressBar oProgress = find<ProgressBar>(oUi, oDialog, "guiPB_Progress");
                assertShown(oUi, oDialog, "guiPB_Progress", null);
                Assert.True(oUi.waitFor(() => oProgress.Value > 0), "no progress shown");
                oFinish.Set();
                Assert.True(oUi.waitFor(() => enReturn == EmbeddedDialogReturn.OK), "did not close when the work ended");
                // The private progress timer is read by reflection because the dialog does not
                // expose it; it must be stopped once the dialog has closed.
                System.Windows.Forms.Timer oTimer = (System.Windows.Forms.Timer)typeof(WorkingDialog).GetField("guiP_ProgressTimer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oDialog);
                Assert.False(oUi.invoke(() => oTimer.Enabled), "the progress timer runs on after the dialog closed");

                bool bWorkEnded = false;
                enReturn = EmbeddedDialogReturn.NOTHING;
                // This work sleeps without end, so only Cancel can finish it. The finally block
                // runs however the sleep is ended, so bWorkEnded shows that the work was stopped.
                oUi.post(() => enReturn = WorkingDialog.showDialog(oUi.Form, "Caption", "Working", () =>
                {
                    try { Thread.Sleep(Timeout.Infinite); }
                    finally { bWorkEnded = true; }
                }));
                oDialog = waitForDialog<WorkingDialog>(oUi);
                assertShown(oUi, oDialog, "guiB_Cancel", "Cancel");
                click(oUi, oDialog, "guiB_Cancel");
                Assert.True(oUi.waitFor(() => enReturn == EmbeddedDialogReturn.CANCEL));
                Assert.True(bWorkEnded, "Cancel did not stop the work");
            }
        }
    }
}
