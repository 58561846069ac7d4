/*
 * Exercises AsyncWorker with a synchronizer that marshals calls onto the thread of a form owned by
 * UiThread. Managed thread ids show that the progress and completion handlers run on that form's
 * thread. Each test starts a job and then uses waitFor until a handler has set a field. Only then
 * does it assert, because the handlers run asynchronously to the test thread.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using DeviceUtilityLibrary.Processes;
using DeviceUtilityLibrary.Processes.AsyncWorker;
using Xunit;

namespace LogDataViewer.Tests
{
    public class WorkerTests
    {
        [Fact]
        public void WorkerHandsArgumentProgressCancelAndErrorsToTheUiThread()
        {
            using (UiThread oUi = new UiThread(() => new Form()))
            {
                // Id of the form's thread, compared later with the threads the progress and
                // completion handlers ran on.
                int iUiThread = oUi.invoke(() => Thread.CurrentThread.ManagedThreadId);
                AsyncWorker oWorker = oUi.invoke(() => new AsyncWorker(new MarshalingSyncInvokeSyncronizer(new WindowsControlSyncInvoker(oUi.Form))));
                oWorker.WorkerReportsProgress = true;
                oWorker.WorkerSupportsCancellation = true;

                object oArgument = null;
                bool bSleptToTheEnd = true;
                int iProgressThread = 0, iCompletedThread = 0, iProgress = 0;
                RunWorkerCompletedEventArgs oCompleted = null;
                oUi.invoke(() => oWorker.RunWorkerAsync("argument",
                    (s, e) =>
                    {
                        oArgument = e.Argument;
                        oWorker.ReportProgress(50);
                        // The progress handler cancels right after this report, so the 20000 ms
                        // sleep is cut short and CancelableSleep is expected to return false.
                        bSleptToTheEnd = oWorker.CancelableSleep(20000);
                    },
                    (s, e) =>
                    {
                        iProgressThread = Thread.CurrentThread.ManagedThreadId;
                        iProgress = e.ProgressPercentage;
                        // Cancelling from the progress handler makes the cancellation arrive while
                        // the work handler is sleeping.
                        oWorker.CancelAsync();
                    },
                    (s, e) =>
                    {
                        iCompletedThread = Thread.CurrentThread.ManagedThreadId;
                        oCompleted = e;
                    }));
                // The result of waitFor is asserted, so a completion that never arrives fails here
                // with a message instead of at a null dereference below.
                Assert.True(oUi.waitFor(() => oCompleted != null), "no completion");
                Assert.Equal("argument", oArgument);
                Assert.Equal(50, iProgress);
                Assert.Equal(iUiThread, iProgressThread);
                Assert.Equal(iUiThread, iCompletedThread);
                Assert.False(bSleptToTheEnd);
                // Cancelled is set while Error stays null, so a cancellation is reported apart
                // from a failure.
                Assert.True(oCompleted.Cancelled);
                Assert.Null(oCompleted.Error);

                // Resetting the field runs the same worker a second time and tells its second
                // completion apart from the first.
                oCompleted = null;
                oUi.invoke(() => oWorker.RunWorkerAsync(
                    (s, e) => { throw new InvalidOperationException("work failed"); },
                    (s, e) => oCompleted = e));
                Assert.True(oUi.waitFor(() => oCompleted != null), "no completion");
                // The exception thrown by the work handler comes back as the completion's Error,
                // with its type and message unchanged.
                Assert.IsType<InvalidOperationException>(oCompleted.Error);
                Assert.Equal("work failed", oCompleted.Error.Message);
            }
        }

        [Fact]
        public void ABusyWorkerRejectsAnotherJobAndKeepsTheHandlersOfItsOwn()
        {
            using (UiThread oUi = new UiThread(() => new Form()))
            {
                AsyncWorker oWorker = oUi.invoke(() => new AsyncWorker(new MarshalingSyncInvokeSyncronizer(new WindowsControlSyncInvoker(oUi.Form))));
                ManualResetEvent oFinish = new ManualResetEvent(false);
                string osCompleted = null;
                // Started from the test thread; the first job blocks on the event, with 20000 ms
                // as an upper bound, so the worker is still busy at the next line.
                oWorker.RunWorkerAsync((s, e) => oFinish.WaitOne(20000), (s, e) => osCompleted = "first");
                Assert.Throws<InvalidOperationException>(() => oWorker.RunWorkerAsync((s, e) => { }, (s, e) => osCompleted = "second"));
                oFinish.Set();
                Assert.True(oUi.waitFor(() => osCompleted != null), "no completion");
                // "first" shows that the rejected call neither ran nor replaced the completion
                // handler of the running job.
                Assert.Equal("first", osCompleted);
            }
        }

        [Fact]
        public void AsyncSynchronizerRunsAHandlerCalledOnTheUiThread()
        {
            using (UiThread oUi = new UiThread(() => new Form()))
            {
                string osReceived = null;
                oUi.invoke(() =>
                {
                    IInvokeSynchronizer oSynchronizer = new MarshalingAsyncInvokeSyncronizer(new WindowsControlAsyncInvoker(oUi.Form));
                    oSynchronizer.Invoke(new Action<string>(s => osReceived = s), "called");
                });
                // waitFor polls here because an asynchronous invoke need not have run the handler
                // when Invoke returns.
                Assert.True(oUi.waitFor(() => osReceived == "called"), "handler did not run");
            }
        }
    }
}
