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
            a_oThread.SetApartmentState(ApartmentState.STA);
            a_oThread.Start();
            Assert.True(oShown.WaitOne(20000), "form not shown");
            if (oException != null)
                throw new Exception("form failed", oException);
            Assert.True(waitFor(() => Form.ActiveForm == a_oForm), "form did not become active");
        }

        public Form Form { get { return a_oForm; } }

        public void invoke(Action p_oAction)
        {
            a_oForm.Invoke(p_oAction);
        }

        public T invoke<T>(Func<T> p_oFunction)
        {
            return (T)a_oForm.Invoke(p_oFunction);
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
        /// Waits for a visible form other than the test's own, such as a message box.
        /// </summary>
        public Form waitForDialog()
        {
            Form oDialog = null;
            Assert.True(waitFor(() =>
            {
                foreach (Form oForm in Application.OpenForms)
                    if (oForm != a_oForm && oForm.Visible)
                        oDialog = oForm;
                return oDialog != null;
            }), "no dialog opened");
            return oDialog;
        }

        public void Dispose()
        {
            try { a_oForm.Invoke(new Action(a_oForm.Close)); }
            catch (Exception) { }
            a_oThread.Join(10000);
        }
    }
}
