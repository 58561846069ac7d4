using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LogDataViewer.Tests
{
    /// <summary>
    /// Runs a form in a real message loop on a thread of its own, as the program does, so that
    /// keys go through the dialog key processing; the test drives it from its own thread.
    /// </summary>
    public sealed class UiThread : IDisposable
    {
        /// <summary>
        /// How long a call into the form's thread, or the end of that thread, may take.
        /// </summary>
        private const int BOUND = 20000;

        private Form a_oForm;
        private Thread a_oThread;

        public UiThread(Func<Form> p_oCreateForm)
        {
            ManualResetEvent oShown = new ManualResetEvent(false);
            Exception oException = null;
            a_oThread = new Thread(() =>
            {
                try
                {
                    a_oForm = p_oCreateForm();
                    a_oForm.Shown += (s, e) => oShown.Set();
                    Application.Run(a_oForm);
                }
                catch (Exception e)
                {
                    oException = e;
                    oShown.Set();
                }
            });
            // A thread that never ends must not keep the test host alive.
            a_oThread.IsBackground = true;
            a_oThread.SetApartmentState(ApartmentState.STA);
            a_oThread.Start();
            Assert.True(oShown.WaitOne(BOUND), "form not shown");
            if (oException != null)
                throw new Exception("form failed", oException);
            Assert.True(waitFor(() => Form.ActiveForm == a_oForm), "form did not become active");
        }

        public Form Form { get { return a_oForm; } }

        public void invoke(Action p_oAction)
        {
            invoke<object>(() => { p_oAction(); return null; });
        }

        /// <summary>
        /// Runs the function on the form's thread; fails when that thread does not run it in time.
        /// </summary>
        public T invoke<T>(Func<T> p_oFunction)
        {
            IAsyncResult oResult = a_oForm.BeginInvoke(p_oFunction);
            Assert.True(oResult.AsyncWaitHandle.WaitOne(BOUND), "the form's thread did not run the call within " + BOUND + " ms");
            return (T)a_oForm.EndInvoke(oResult);
        }

        /// <summary>
        /// Starts the action on the form's thread without waiting, for one that opens a modal dialog.
        /// </summary>
        public void post(Action p_oAction)
        {
            a_oForm.BeginInvoke(p_oAction);
        }

        /// <summary>
        /// Polls the condition on the form's thread; false when it did not hold within the time.
        /// </summary>
        public bool waitFor(Func<bool> p_oCondition, int p_iMilliseconds = 10000)
        {
            Stopwatch oWatch = Stopwatch.StartNew();
            while (!invoke(p_oCondition))
            {
                if (oWatch.ElapsedMilliseconds > p_iMilliseconds)
                    return false;
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Waits for a visible form other than the test's own, such as a message box, that is up
        /// and waiting for the user. Mono makes a dialog visible before its modal loop runs, and
        /// handles calls from other threads while it waits for the window manager to show it.
        /// Application.Idle is raised only by a running message loop, not during that wait, so the
        /// form's thread going idle while the dialog shows means the dialog's loop is waiting.
        /// </summary>
        public Form waitForDialog()
        {
            Form oDialog = null;
            ManualResetEvent oWaiting = new ManualResetEvent(false);
            EventHandler oIdle = (s, e) =>
            {
                if (Thread.CurrentThread != a_oThread)
                    return;
                foreach (Form oForm in Application.OpenForms)
                    if ((oForm != a_oForm) && oForm.Visible)
                    {
                        oDialog = oForm;
                        oWaiting.Set();
                    }
            };
            // Added and removed on the form's thread: Mono raises the event without a copy, so a
            // removal from another thread could leave it calling null.
            invoke(() => Application.Idle += oIdle);
            bool bWaiting = oWaiting.WaitOne(BOUND);
            invoke(() => Application.Idle -= oIdle);
            Assert.True(bWaiting, "no dialog waiting for the user");
            return oDialog;
        }

        /// <summary>
        /// Closes a dialog from waitForDialog and waits until its modal loop has ended. Mono runs a
        /// call from another thread inside the loop's wait for the next message, so the loop sees
        /// the close only with that message, up to a timer's interval later; a form closed before
        /// then is disposed under the running dialog, and its own loop never ends.
        /// </summary>
        public void closeDialog(Form p_oDialog)
        {
            invoke(() => p_oDialog.Close());
            // ShowDialog destroys the handle once the loop has ended.
            Assert.True(waitFor(() => !p_oDialog.IsHandleCreated), "the dialog did not end after it was closed");
        }

        /// <summary>
        /// Closes the form; fails the test when the form's thread does not end, as when a dialog
        /// of the form is still open.
        /// </summary>
        public void Dispose()
        {
            try { a_oForm.BeginInvoke(new Action(a_oForm.Close)); }
            catch (Exception) { }
            Assert.True(a_oThread.Join(BOUND), "the form's thread did not end after its form was closed");
        }
    }
}
