using System;
using System.Threading;

namespace DeviceUtilityLibrary.Processes.AsyncWorker
{
    /// <summary>
    /// Represents an asynchronous worker that executes a task on a different thread.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Building responsive Windows Forms applications can require performing 
    /// time consuming operations such as calculations, queries to a Web service, 
    /// or database transactions. When such an operation is executed in the UI 
    /// thread, the UI can stop responding to user interaction, to Windows messages, 
    /// and even to paint requests. 
    /// Performing time-consuming operations on background threads can 
    /// eliminate this problem. However, when an async operation must update 
    /// the user interface, it must do so on the UI thread.
    /// The AsyncWorker uses an IInvokeSynchronizer to call the progress and 
    /// completion handlers on the UI thread.
    /// Your application can also use the properties of the AsyncWorker class to query its state.   
    /// </para>
    /// <para>
    /// To run an asynchronous operation, follow these steps:
    /// - Call AsyncWorker constructor and pass it an IInvokeSynchronizer implementation, 
    ///   __bound to synchronization object from UI thread__, i.e. ISynchronizeInvoke 
    ///   implementation (a System.Windows.Forms.Control).
    /// - Attach the methods that implement own background operation, completion and 
    ///   progress tracking to the DoWork, RunWorkerCompleted and ProgressChanged events,
    ///   or pass them to one of the RunWorkerAsync() overloads.
    ///   If to do, set WorkerReportsProgress and WorkerSupportsCancellation to true. 
    /// - Call RunWorkerAsync() to start asynchronous job. 
    ///   Optionally an argument to the background can be passed. 
    ///   If to do, access it in the DoWork event handler, from its DoWorkEventArgs::Argument field.
    /// - Present a user interface (UI) that enables the user to request cancellation
    ///   of the operation, if WorkerSupportsCancellation was set to true. 
    ///   Provide for one of two cancellation methods:
    ///     - Call CancelAsync() method on the worker and explicitly check the 
    ///       CancellationPending flag in the background handler.
    ///     - Call Abort() method to cancel calling worker completely. Before you do that, 
    ///     consider optionally set property AbortThreadOnAbort to true to cause the 
    ///     system to abort background operation __immediatelly by use Thread::Abort() method__
    ///     instead of only marking it as canceled by setting CancellationPending flag. 
    ///     If user calls Abort(), the worker does not have a chance to clean up
    ///     allocated resources. It is responsibility of user to properly initialize
    ///     or cleanup resources. After Abort() the RunWorkerCompleted event is not raised.
    /// - Handle the DoWork event to perform the background operation.
    /// - To raise a ProgressChanged event, call ReportProgress().
    /// - Handle RunWorkerCompleted event, that is raised when 
    ///   the background operation has completed, has been cancelled, 
    ///   or has raised an exception.
    /// </para>
    /// <para>
    /// Thread safety for the AsyncWorker component is ensured, assuming the following:
    /// - Valid references passed at constructor.
    /// - IInvokeSynchronizer implementation provided passed at constructor is bound to
    ///   synchronization object from UI thread, i.e. its ISynchronizeInvoke 
    ///   implementation (a System.Windows.Forms.Control) 
    ///   - If InvokeSynchronizers synchronization object don't fulfills these assumptions  
    ///     Hangs, InvalidCastExceptions and other bad stuff could happend.
    /// - Forms not created on same thread that calls RunWorkerAsync().
    /// - Properties settings (AbortThreadOnAbort, WorkerReportsProgress and 
    ///   WorkerSupportsCancellation) get accessed from same thread 
    ///   that RunWorkerAsync was called.
    /// - Abort() method is always called from the same thread that calls 
    ///   RunWorkerAsync 
    /// - Delegates (event handlers) invocation list methods are not to be used 
    ///   by user directly, because AsyncWorker use its own methods and those
    ///   have to have exclusive access to the list.
    /// </para>
    /// </remarks>
    public class AsyncWorker
    {
        public delegate void DoWorkEventHandler(object sender, DoWorkEventArgs e);
        public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);
        public delegate void RunWorkerCompletedEventHandler(object sender, RunWorkerCompletedEventArgs e);

        #region internal variables
        /// <summary>
        /// Set under a_oLock when a job is queued and cleared when DoExecuteAsyncJob finishes; a
        /// second RunWorkerAsync while it is true throws InvalidOperationException.
        /// </summary>
        private bool a_bIsBusy = false;
        /// <summary>
        /// Reset to false by every successful queueing, so a cancel request only applies to the job
        /// that is running or about to run.
        /// </summary>
        private bool a_bCancelPending = false;
        /// <summary>
        /// Holds the pool thread only while DoWork runs, so Abort() aborts that thread and never
        /// one that is idle or back in the pool.
        /// </summary>
        protected System.Threading.Thread a_oDoWorkTrhread = null;
        // thread execution nesting level
        protected uint a_uiAsynchronousNestingLevel = 0; 
        // thread abortion flag
        protected bool a_bAbortingRequired = false;
        private bool a_bReportsProgress = false;
        private bool a_bSupportsCancellation = false;
        /// <summary>
        /// Read by Abort() only; when false, Abort() just raises the flags and wakes a
        /// CancelableSleep waiter.
        /// </summary>
        private bool a_bAbortThreadOnAbort = false;
        /// <summary>
        /// Copied from the RunWorkerAsync overload in use; when true, OnRunWorkerCompleted empties
        /// all three handler lists before the completion handlers run.
        /// </summary>
        private bool a_bClearHandlerAfterCompletion = false;
        // timed background event waiting
        private System.Threading.AutoResetEvent a_oCancelableWaitingEvent = null;
        /// <summary>
        /// True only while CancelableSleep is blocked, so CancelAsync, Abort and
        /// setNewCancelableSleepDuration signal the event only when someone is waiting on it.
        /// </summary>
        private bool a_bIsWaitingForCancelableEvent = false;
        private bool a_bWaitingDurationChangeRequested = false;
        /// <summary>
        /// Valid only while a_bWaitingDurationChangeRequested is true; CancelableSleep reads it
        /// after waking.
        /// </summary>
        private int a_iNewWaitingDurationRequested;
        // command and data access locking
        private object a_oLock = new Object();
        /// <summary>
        /// Provides a critical section for the AsyncWorker execution.
        /// Prevents two or more DoWork handlers executing at one time.
        /// </summary>
        private object a_oChainLock = new Object();
        // called on UI thread to report progress
        protected AsyncWorker.ProgressChangedEventHandler a_oProgressChanged;
        // called on other thread to do work
        protected AsyncWorker.DoWorkEventHandler a_oDoWork;
        // called on UI thread when done work
        protected AsyncWorker.RunWorkerCompletedEventHandler a_oRunWorkerCompleted;
        // the background thread is executing the DoWork handler
        private bool a_bAsyncThreadIsRunning = false;
        //The cross-thread invoke synchronizer
        private IInvokeSynchronizer a_oSynchronizer = null;
        #endregion
        #region events

        /// <summary>
        /// Accepts at most one distinct DoWork target; adding the same delegate again replaces it
        /// instead of duplicating it, and null is ignored.
        /// </summary>
        public event DoWorkEventHandler DoWork
        {
            add
            {
                if (null != value)
                {
                    lock (a_oLock)
                    {
                        // Removes all previous value entries of target (The event handler accross all values)
                        // If has still some entries, throws an exception because it doesn't expects more
                        // that one target in events invocation list
                        a_oDoWork -= value;
                        // Removing value first means a repeated add of the same handler passes
                        // this check; any other handler already present causes the throw.
                        if (null != a_oDoWork)
                        {
                            throw new ArgumentException("The delegate must have only one target.");
                        }
                        // Properly adds client event handler to the event handlers invocation list
                        a_oDoWork += value;
                    }
                }
            }
            remove
            {
                lock (a_oLock)
                {
                    a_oDoWork -= value;
                }
            }
        }

        /// <summary>
        /// Removing before adding keeps each handler in the list at most once, so it is not called
        /// twice per progress report.
        /// </summary>
        public event ProgressChangedEventHandler ProgressChanged
        {
            add
            {
                if (null != value)
                {
                    lock (a_oLock)
                    {
                        // Removes all previous value entries of target
                        a_oProgressChanged -= value;
                        // Properly adds client event handler to the event handlers invocation list
                        a_oProgressChanged += value;
                    }
                }
            }
            remove
            {
                lock (a_oLock)
                {
                    a_oProgressChanged -= value;
                }
            }
        }

        public event RunWorkerCompletedEventHandler RunWorkerCompleted
        {
            add
            {
                if (null != value)
                {
                    lock (a_oLock)
                    {
                        // Removes all previous value entries of target
                        a_oRunWorkerCompleted -= value;
                        // Properly adds client event handler to the event handlers invocation list
                        a_oRunWorkerCompleted += value;
                    }
                }
            }
            remove
            {
                lock (a_oLock)
                {
                    a_oRunWorkerCompleted -= value;
                }
            }
        }
        #endregion

        #region public interface 

        #region abort notification methods
        public bool AbortingRequired 
        {
            get
            {
                lock (a_oLock)
                {
                    return (a_bAbortingRequired);
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether the application has requested
        /// cancellation of a background operation.
        /// </summary>
        /// <value>
        /// If false, the asynchronous operation was not cancelled.
        /// </value>
        public bool CancellationPending
        {
            get
            {
                lock (a_oLock)
                {
                    return (a_bCancelPending);
                }
            }
        }

        public bool IsAboutShutdown
        {
            get
            {
                lock (a_oLock)
                {
                    // True once Abort() has run and no DoWork handler is executing, meaning the
                    // worker will start and complete nothing more.
                    return (a_bAbortingRequired && (!a_bAsyncThreadIsRunning));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the AsyncWorker is running an asynchronous operation.
        /// </summary>
        /// <value>
        /// If true, the AsyncWorker is still busy executing the operation;
        /// otherwise, false.
        /// </value>
        public bool IsBusy
        {
            get
            {
                lock (a_oLock)
                {
                    return a_bIsBusy;
                }
            }
        }


        /// <summary>
        /// Gets a value indicating whether the AsyncWorker object is
        /// running any asynchronous operation.
        /// </summary>
        /// <value>
        /// If true, any AsyncWorker operation is still executing on any thread 
        /// executing code provided by the AsyncWorker.
        /// </value>
        /// <remarks>This is a different thing than IsBusy Property.</remarks>
        public bool IsRunning 
        {
            get
            {
                lock (a_oLock)
                {
                    // The nesting level goes up when a job is queued and down after completion, so
                    // this stays true from queueing until RunWorkerCompleted has returned, which
                    // is longer than IsBusy.
                    return ((a_uiAsynchronousNestingLevel == 0) ? false : true);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value 
        /// indicating whether the AsyncWorker should abort the executing 
        /// asynchronous operation immediatelly on Abort() call, without giving
        /// the asynchronous operation chance to finish and shutdown itself in
        /// an orderly fassion and cleanup itself.
        /// </summary>
        /// <value>
        /// If false, AsyncWorker will not use Thread::Abort() call to cancel the
        /// asynchronous operation. This is the default setting;
        /// otherwise, if true, the AsyncWorker will terminate asynchronous operation
        /// by use of Thread::Abort() call. 
        /// </value>
        /// <remarks>
        /// If AbortThreadOnAbort flag is true, NEVER swallow ThreadAbortException 
        /// in AsyncWorker asynchronous operation code. 
        /// </remarks>
        public bool AbortThreadOnAbort { get { lock (a_oLock) { return a_bAbortThreadOnAbort; } } set { lock (a_oLock) { a_bAbortThreadOnAbort = value; } } }

        /// <summary>
        /// Gets an indication of whether the AsyncWorker object can
        /// report progress updates.
        /// </summary>
        /// <value>
        /// Gets or sets a value indicating whether the AsyncWorker can report
        /// progress updates. If this property is set to true, the AsyncWorker
        /// raises the ProgressChanged event; otherwise, ProgressChanged is not raised.
        /// </value>
        public bool WorkerReportsProgress
        {
            get
            {
                lock (a_oLock)
                {
                    return (a_bReportsProgress);
                }
            }
            set
            {
                lock (a_oLock)
                {
                    a_bReportsProgress = value;
                }
            }
        }

        /// <summary>
        /// Gets an indication of whether the AsyncWorker supports asynchronous cancellation.
        /// </summary>
        /// <value>
        /// Gets or sets a value
        /// indicating whether the AsyncWorker supports asynchronous cancellation.
        /// If set to true, the AsyncWorker can
        /// use the CancelAsync() method to request cancellation of an
        /// asynchronous operation. Otherwise, false.
        /// </value>
        public bool WorkerSupportsCancellation { get { lock (a_oLock) { return (a_bSupportsCancellation); } } set { lock (a_oLock) { a_bSupportsCancellation = value; } } }
        #endregion

        #region running and stopping
        /// <summary>
        /// Runs a background operation.
        /// </summary>
        /// <param name="p_oDoWorkHandler">Event handler instance designed to perform asynchronous job.</param> 
        /// <param name="p_oRunWorkerCompletedEventHandler">Event handler instance to process asynchronous job results.</param>
        public virtual void RunWorkerAsync(AsyncWorker.DoWorkEventHandler p_oDoWorkHandler,
                                   AsyncWorker.RunWorkerCompletedEventHandler p_oRunWorkerCompletedEventHandler)
        {
                RunWorkerAsync(null, p_oDoWorkHandler, null, p_oRunWorkerCompletedEventHandler);
        }

        /// <summary>
        /// Runs a background operation.
        /// </summary>
        /// <param name="p_oArgument">Parameter for the asynchronous operation.</param> 
        /// <param name="p_oDoWorkHandler">Event handler instance designed to perform asynchronous job.</param> 
        /// <param name="p_oRunWorkerCompletedEventHandler">Event handler instance to process asynchronous job results.</param>
        public virtual void RunWorkerAsync(object p_oArgument, 
                                   AsyncWorker.DoWorkEventHandler p_oDoWorkHandler,
                                   AsyncWorker.RunWorkerCompletedEventHandler p_oRunWorkerCompletedEventHandler)
        {
            RunWorkerAsync(p_oArgument, p_oDoWorkHandler, null, p_oRunWorkerCompletedEventHandler);
        }

        /// <summary>
        /// Runs a background operation.
        /// </summary>
        /// <param name="p_oDoWorkHandler">Event handler instance designed to perform asynchronous job.</param> 
        /// <param name="p_oProgressChangedEventHandler">Event handler instance to process asynchronous job progress.</param> 
        /// <param name="p_oRunWorkerCompletedEventHandler">Event handler instance to process asynchronous job results.</param>
        public virtual void RunWorkerAsync(AsyncWorker.DoWorkEventHandler p_oDoWorkHandler,
                                   AsyncWorker.ProgressChangedEventHandler p_oProgressChangedEventHandler,
                                   AsyncWorker.RunWorkerCompletedEventHandler p_oRunWorkerCompletedEventHandler)
        {

            RunWorkerAsync(null, p_oDoWorkHandler, p_oProgressChangedEventHandler,
                p_oRunWorkerCompletedEventHandler);

        }
        /// <summary>
        /// Runs a background operation.
        /// </summary>
        /// <param name="p_oArgument">Parameter for the asynchronous operation.</param> 
        /// <param name="p_oDoWorkHandler">Event handler instance designed to perform asynchronous job.</param> 
        /// <param name="p_oProgressChangedEventHandler">Event handler instance to process asynchronous job progress.</param> 
        /// <param name="p_oRunWorkerCompletedEventHandler">Event handler instance to process asynchronous job results.</param>
        /// <remarks>The handlers are cleared after the asynchronous job completes.</remarks>
        public virtual void RunWorkerAsync(Object p_oArgument,
                                            AsyncWorker.DoWorkEventHandler p_oDoWorkHandler,
                                            AsyncWorker.ProgressChangedEventHandler p_oProgressChangedEventHandler,
                                            AsyncWorker.RunWorkerCompletedEventHandler p_oRunWorkerCompletedEventHandler)
        {
            // safely register new event handlers
            lock (a_oLock)
            {
                // A busy worker keeps the handlers of its running job.
                if (a_bIsBusy)
                {
                    throw new System.InvalidOperationException("The AsyncWorker is busy.");
                }
                // These replace any handlers added through the events rather than adding to them,
                // so handlers registered earlier are dropped for this run.
                a_oDoWork = p_oDoWorkHandler;
                a_oProgressChanged = p_oProgressChangedEventHandler;
                a_oRunWorkerCompleted = p_oRunWorkerCompletedEventHandler;
            }

            // call the job queueing method that will clear handlers after asynchronous job completition
            DoQueueingAsyncJob(true, p_oArgument);
        }

        /// <summary>
        /// Runs a background operation.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">
        /// The AsyncWorker object is already running an asynchronous operation.
        /// Call the IsBusy property to avoid this exception condition.  
        /// </exception>
        /// <remarks>
        /// Call this method to raise the DoWork() event. 
        /// The AsyncWorker class supports only one async operation at a time. 
        /// Event handlers should be attached to the DoWork, ProgressChanged and
        /// RunWorkerCompleted events first; without a DoWork handler nothing is started.
        /// </remarks>
        public virtual void RunWorkerAsync()
        {
            // Passes a null argument, so DoWorkEventArgs.Argument is null inside the handler.
            RunWorkerAsync(null); 
        }

        /// <summary>
        /// Runs a background operation.
        /// </summary>
        /// <param name="p_oArgument">Parameter for the asynchronous operation.</param> 
        /// <exception cref="System.InvalidOperationException">
        /// The AsyncWorker object is already running an asynchronous operation.
        /// Call the IsBusy property to avoid this exception condition.  
        /// </exception>
        /// <remarks>
        /// Call this method to raise the DoWork() event. 
        /// The AsyncWorker class supports only one async operation at a time. 
        /// Event handlers should be attached to the DoWork, ProgressChanged and
        /// RunWorkerCompleted events first; without a DoWork handler nothing is started.
        /// </remarks>
        public virtual void RunWorkerAsync(Object p_oArgument)
        {
            // call async job queueing method to not to clear handlers after completition
            DoQueueingAsyncJob(false, p_oArgument);
        }

        /// <summary>
        /// Raises the ProgressChanged event.
        /// </summary>
        /// <param name="percent">The percentage, from 0 to 100, of the background operation that is complete</param>
        /// <exception cref="System.InvalidOperationException">
        /// The WorkerReportsProgress property of AsyncWorker is false.
        /// </exception>        
        /// <remarks>
        /// Use this method inside your DoWork handler body to report progress. 
        /// If the AsyncWorker is aborted, ReportProgress has no effect.
        /// </remarks>        
        public void ReportProgress(int percent)
        {
            ProgressChangedEventArgs progressArgs;
            lock (a_oLock)
            {
                // Checked before the abort flag, so ReportProgress throws even during an abort if
                // progress reporting was never enabled.
                if (!a_bReportsProgress)
                    throw new System.InvalidOperationException("The AsyncWorker can not report a progress because WorkerReportProgress is not set.");
                // we can silently return on this condition, because when a shutdown is under
                // way, and the user call abort, this said that there are no more progress
                // reporting event that can pass or that has meaning for the client program
                // after that the status report about operation abortness has reached it
                if (a_bAbortingRequired)
                    return;
            }

            // build the argument to pass
            progressArgs = new ProgressChangedEventArgs(percent);

            // call the local function to dispatch the progress report
            OnProgressChanged(progressArgs);
        }

        /// <summary>
        /// Requests cancellation of a pending background operation.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">
        /// WorkerSupportsCancellation is false.
        /// </exception>
        /// <remarks>
        /// Use this method to mark the worker as cancelled.
        /// </remarks>
        /// <seealso cref="WorkerSupportsCancellation"/>
        /// <seealso cref="Abort"/>
        public void CancelAsync()
        {
            lock (a_oLock)
            {
                if (!a_bSupportsCancellation)
                    throw new System.InvalidOperationException(
                                "The AsyncWorker can not cancel an asynchronous operation because WorkerSupportsCancellation is not set.");
                // The DoWork handler has to check CancellationPending itself; the flag also makes
                // DoExecuteAsyncJob skip DoWork if the job has not started yet.
                a_bCancelPending = true;
                
                // signal the interested party if any that the operation was cancelled
                if (a_bIsWaitingForCancelableEvent)
                    a_oCancelableWaitingEvent.Set();                
            }
        }

        /// <summary>
        /// Abort execution of a pending background operation.
        /// </summary>
        /// <remarks>
        /// Use this method to abort the worker handling asynchronous operation without 
        /// waiting for the worker asynchroneous code to peform clean shutdown.
        /// </remarks>
        /// <seealso cref="CancelAsync"/>
        public void Abort()
        {
            lock (a_oLock)
            {                
                // operation prepared for abortion
                // set the abortion flags and discard all handlers
                a_bAbortingRequired = true;
                a_bCancelPending = true;
                // Handlers are cleared at once, so a progress or completion call already under way
                // finds no target.
                clearHandlerLists();

                // use the Thread::Abort()
                if (a_bAbortThreadOnAbort)
                {
                    // abort threads only if there are any asynchronous operations running
                    if (a_uiAsynchronousNestingLevel > 0 &&
                        a_oDoWorkTrhread != null)
                    {
                        // preserve work thread pointer for abortion
                        System.Threading.Thread oDoWorkThreadAbortion = a_oDoWorkTrhread;
                        // mark the worker as not running asynchronously
                        a_oDoWorkTrhread = null;
                        // abort the work thread calling the agent handler
                        oDoWorkThreadAbortion.Abort("AsyncWorker execution aborted.");                        
                    }
                }
                else
                {
                    // or wake up a sleeper process to cleany finish due to cancel flags
                    if (a_bIsWaitingForCancelableEvent)
                        a_oCancelableWaitingEvent.Set();
                }
            }
        }
        #endregion

        /// <summary>
        /// Sleeps the specified number of time until cancelation requested.
        /// (Has Sleep() - like semantics.)
        /// </summary>
        /// <param name="p_iMilliseconds">Maximum sleep time in milliseconds.</param>
        /// <returns>True if waiting time has elapsed without abortion, otherwise false.</returns>
        /// <remarks>
        /// Calling of this method doesn't have effect on UI thread.
        /// </remarks>
        public bool CancelableSleep(int p_iMilliseconds)
        {
            int iAllowedWaitDuration = p_iMilliseconds;
            bool bSleepingInterrupted = false;

            // Loops so that a duration change only restarts the wait with the new remaining time.
            // A non-positive input returns true at once without waiting.
            while ((bSleepingInterrupted == false) && (iAllowedWaitDuration > 0))
            {                
                lock (a_oLock)
                {         
                    // A cancel that arrived before the wait began is caught here, because Reset()
                    // below would otherwise wipe out an earlier Set().
                    if (a_bCancelPending)
                        return false;
                    
                    if (a_oCancelableWaitingEvent == null) 
                        a_oCancelableWaitingEvent = new System.Threading.AutoResetEvent(false);
                    else
                        a_oCancelableWaitingEvent.Reset();
                    a_bIsWaitingForCancelableEvent = true;
                    a_bWaitingDurationChangeRequested = false;  
                }
                // sleep
                int iSleepTicksBefore = Environment.TickCount;
                // Waits outside the lock so that CancelAsync, Abort and
                // setNewCancelableSleepDuration can take a_oLock and Set the event.
                bSleepingInterrupted = a_oCancelableWaitingEvent.WaitOne(iAllowedWaitDuration, false);                
                lock (a_oLock)
                {
                    // correct the waiting duration because of 32 bit timer overlapping problem
                    int iActualSleepDuration = Environment.TickCount - iSleepTicksBefore;
                    if (a_bWaitingDurationChangeRequested)
                    {
                        a_bWaitingDurationChangeRequested = false;
                        // The new duration counts from the start of this wait. For example, a new
                        // duration of 500 received after 200 ms leaves 300 ms to wait.
                        iAllowedWaitDuration = a_iNewWaitingDurationRequested - iActualSleepDuration;
                        // A wake-up caused by a duration change is not counted as an interrupt, so
                        // the loop keeps going.
                        bSleepingInterrupted = false;
                    }
                    else
                        iAllowedWaitDuration = iAllowedWaitDuration - iActualSleepDuration;

                    a_bIsWaitingForCancelableEvent = false;
                } 
            }

            // return true if sleeping time has elapsed without interrupt
            return (!bSleepingInterrupted);
        }

        /// <summary>
        /// Sets the requested sleeping duration.
        /// </summary>
        /// <returns><c>true</c> if duration sucessfully changed, <c>false</c> otherwise.</returns>
        public bool setNewCancelableSleepDuration(int p_iMilliseconds)
        {
            // A negative duration is rejected, so a zero duration (which ends the sleep on the
            // next pass) is the shortest accepted.
            if (p_iMilliseconds < 0)
                return false;
            lock (a_oLock)
            {
                // there is no waiting for a cancelable event
                if ((false == a_bIsWaitingForCancelableEvent) || (a_bCancelPending))
                    return false;
                a_bWaitingDurationChangeRequested = true;
                a_iNewWaitingDurationRequested = p_iMilliseconds;
                return a_oCancelableWaitingEvent.Set();                
            }
        }

        /// <summary>
        /// Common implementation of async job queueing.
        /// Do the heavy lifting of starting an asynchronous operation. 
        /// </summary>
        /// <param name="p_bClearHandlerAfterCompletion">
        /// If <c>true</c>, AsyncWorker will clear asynchronous job handlers when
        /// it will complete and asynchronous job will finish execution.</param>
        /// <param name="p_oArgument">Parameter for the asynchronous operation.</param> 
        /// <exception cref="System.InvalidOperationException">
        /// The AsyncWorker object is already running an asynchronous operation.
        /// Call the IsBusy property to avoid this exception condition.  
        /// </exception>
        /// <exception cref="AsyncWorkerInvokeException">
        /// ThreadPool.QueueUserWorkItem() returned false. Possibly ThreadPool exhausted.
        /// </exception>
        protected virtual void DoQueueingAsyncJob(bool p_bClearHandlerAfterCompletion, 
                                                    object p_oArgument)
        {
            lock (a_oLock)
            {
                // fail if the AsyncWorker is already executing asynchronous jobs
                if (a_bIsBusy)
                {
                    throw new System.InvalidOperationException("The AsyncWorker is busy.");                    
                }

                // quit quietly in undergoing abortion, reseting all event handlers
                if (AbortingRequired)
                {
                    clearHandlerLists();
                    return;   // silently ignore execution attempt on AsyncWorker that is about to shutdown
                }

                // set internal execution control flags
                a_bClearHandlerAfterCompletion = p_bClearHandlerAfterCompletion;
                // Cleared only after the busy and abort checks, so a rejected start leaves any
                // cancel state of the previous run untouched.
                a_bCancelPending = false;

                // start only if a handler is registered for DoWork() event
                if (null != a_oDoWork)
                {
                    DoWorkEventArgs asyncArgs = new DoWorkEventArgs(p_oArgument);          

                    // Throws when the level is already 2, which happens before IsBusy is set, so
                    // the worker state stays unchanged.
                    IncrementAsyncNestedLevel();

                    // mark operation busy, start requested background asynchronous operation
                    a_bIsBusy = true;
                    // Queued while holding a_oLock; DoExecuteAsyncJob takes that lock first thing,
                    // so it cannot see half-set state.
                    if( ThreadPool.QueueUserWorkItem(DoExecuteAsyncJob, asyncArgs) == false)
                    {
                        // to be consistent when exception thrown - reset the fields to their values before
                        a_bIsBusy = false;
                        // Undoes the handler clearing that would otherwise happen at completion,
                        // since no completion will run for this attempt.
                        if (a_bClearHandlerAfterCompletion)
                        {
                            clearHandlerLists();
                        }
                        DecrementAsyncNestedLevel();

                        throw new AsyncWorkerInvokeException("QueueUserWorkItem() call in AsyncWorker.RunWorkerAsync() failed. Probably ThreadPool exhausted.");
                    }
                }
            }
        }

        /// <summary>
        /// Raises the ProgressChanged event.
        /// </summary>
        /// <param name="progressArgs">A ProgressChangedEventArgs that contains the event data.</param>
        /// <remarks>
        /// This function is not to be called directly, but through ReportProgress function.
        /// ReportProgress function handles situation when the worker is aborted and
        /// thus not to report progress status anymore.
        /// </remarks>
        /// <seealso cref="ReportProgress"/>
        /// <seealso cref="ProgressChanged"/>
        protected virtual void OnProgressChanged(ProgressChangedEventArgs progressArgs)
        {
            Delegate progressChangedHandlers;
            lock (a_oLock)
            {
                // The delegate is copied under the lock and invoked outside it, so the UI-thread
                // Invoke cannot deadlock against the worker holding a_oLock.
                progressChangedHandlers = a_oProgressChanged;
            }
            // call handler to process the progress report
            ProcessDelegate(progressChangedHandlers, this, progressArgs);
        }

        /// <summary>
        /// Raises the RunWorkerCompleted event.
        /// </summary>
        /// <param name="completedArgs">A RunWorkerCompletedEventArgs that contains 
        /// the event data.</param>
        protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs completedArgs)
        {
            Delegate runWorkerCompletedHandlers;
            lock (a_oLock)
            {
                runWorkerCompletedHandlers = a_oRunWorkerCompleted;
                // Clearing happens before invocation; the local copy still calls the current
                // handlers once.
                if (a_bClearHandlerAfterCompletion)
                {
                    clearHandlerLists();
                }                
            }
            // call handler to process the completion
            ProcessDelegate(runWorkerCompletedHandlers, this, completedArgs);
        }

        /// <summary>
        /// Exposes the ThreadPool.QueueUserWorkerItem() entry method.
        /// </summary>
        /// <param name="p_oDoWorkArgs">Delegate parameter to called method.</param>
        /// <remarks>
        /// Implements asynchronous job execution through a delegate. 
        /// When resides on the background thread, sends outside notification about
        /// the work being finsished. 
        /// Ensures thread safety for the AsyncWorker code, assuming that forms 
        /// are not created on same thread that calls RunWorkerAsync() and that 
        /// this method is run on independent thread from pool of ThreadPool.
        /// </remarks>
        private void DoExecuteAsyncJob(object p_oDoWorkArgs)
        {
            DoWorkEventArgs asyncArgs = (DoWorkEventArgs)p_oDoWorkArgs;
            Exception exceptionOccured;
            bool bCallWorkerCompleted;

            // critical section for the AsyncWorker execution, prevents
            // two DoWork handlers to execute at one time
            lock (a_oChainLock)
            {
                exceptionOccured = null;
                DoWorkEventHandler callingHandler = null;
                lock (a_oLock)
                {
                    // DoWork is skipped if Abort or CancelAsync arrived between queueing and the
                    // start of the job; the completion may still run with Cancel set.
                    bCallWorkerCompleted = (!a_bAbortingRequired && !a_bCancelPending && (null != a_oDoWork));
                    if (bCallWorkerCompleted)
                    {
                        callingHandler = a_oDoWork;
                        a_oDoWorkTrhread = Thread.CurrentThread;
                        a_bAsyncThreadIsRunning = true;
                    }
                }
                if (bCallWorkerCompleted)
                {
                    try
                    {
                        // invoke the handler delegate
                        DelegateInvoker.SyncInvokeDelegate(callingHandler, this, asyncArgs);
                    }
                    // reset the state on the ThreadAbortException that is generated 
                    // by calling Thread.Abort() in Abort() method
                    catch (System.Threading.ThreadAbortException)
                    {
                        // The ThreadAbortException is special. It is raised again at the end
                        // of this catch block and the thread terminates.
                        lock (a_oLock)
                        {
                            a_uiAsynchronousNestingLevel = 0;
                            a_oDoWorkTrhread = null;
                            a_bIsBusy = false;
                            a_bAbortingRequired = true;
                            a_bCancelPending = true;
                            a_bAsyncThreadIsRunning = false;
                        }
                        // The work thread and possibly forms are already aborted or closed,
                        // thats is why we have a flag: bAsyncThreadIsRunning
                    }
                    // catch and store exception for transfer to UI thread 
                    catch (Exception exceptionReceived)
                    {
                        // Unwraps the exception that DelegateInvoker added around the handler's
                        // own exception, so RunWorkerCompleted sees the original one.
                        if (DelegateInvoker.ThrowsWrappingExceptionOnCatch &&
                            exceptionReceived.InnerException != null)
                        {
                            exceptionOccured = exceptionReceived.InnerException;
                        }
                        else
                            exceptionOccured = exceptionReceived;
                    }
                }
                lock (a_oLock)
                {
                    a_bIsBusy = false;
                    a_bAsyncThreadIsRunning = false;
                    // overwrite the flag for the completition - if aborted, not call completed!!
                    bCallWorkerCompleted = !a_bAbortingRequired;
                    // include cancellation info received lastly from the worker class
                    asyncArgs.Cancel |= CancellationPending;
                }
                try
                {
                    // Invoke the RunWorkerCompleted handler on non-abortion
                    if (bCallWorkerCompleted)
                        OnRunWorkerCompleted(new RunWorkerCompletedEventArgs(
                                    asyncArgs.Result, exceptionOccured, asyncArgs.Cancel));
                }
                finally
                {
                    lock (a_oLock)
                    {
                        a_oDoWorkTrhread = null;
                        DecrementAsyncNestedLevel();
                    }
                }

                // Note:  If the worker is aborted from within a DoWork event handler, by method
                // of calling the Abort() to cancel the work thread process executing that handler 
                // itself, the thread is prevented from getting to the part of your code that 
                // executes when the worker ends, i.e. where the end of the DoWork event handler 
                // is reached.
                // In this case the handler for the RunWorkerCompleted is not called.
            }
        }

        /// <summary>
        /// Calls delegate and its attached methods to the agent process.
        /// </summary>
        /// <param name="del">Delegate to be called.</param>
        /// <param name="args">Parameters array specific to the called delegate.</param>
        /// <remarks>
        /// This private method implements progress changed and complete event handlers 
        /// calling on the user interface thread using synchronizer object 
        /// - InvokeSynchronizer as target thread agent.
        /// This one completes the final part of thread safety, assuming 
        /// not to use delegate invocation list methods directly to client code.
        /// </remarks>
        private void ProcessDelegate(Delegate del, params object[] args)
        {
            // assure non-null value
            if (del == null)
            {
                // quit on no handler registered
                return;
            }

            // iterate through the invocation list
            Delegate[] delegatesInvocationList = del.GetInvocationList();
            foreach (Delegate currentDelegate in delegatesInvocationList)
            {
                // cancel on early abort request
                if (AbortingRequired)
                    return;

                // use the InvokeSynchronizer that is bind to the UI thread to set the
                // call on UI thread
                a_oSynchronizer.Invoke(currentDelegate, args); 
            }
        }

        #region private utility methods
        private void clearHandlerLists()
        {
            // Subtracting a delegate from itself leaves null.
            a_oDoWork -= a_oDoWork;
            a_oProgressChanged -= a_oProgressChanged;
            a_oRunWorkerCompleted -= a_oRunWorkerCompleted;
        }

        private void IncrementAsyncNestedLevel()
        {
            lock (a_oLock)
            {
                // fail on invalid state flags and values
                if (a_uiAsynchronousNestingLevel == 2)
                    throw new AsyncWorkerInvokeException("Internal AsyncWorker error: asynchronous nesting overflowed.");
                ++a_uiAsynchronousNestingLevel;
            }
        }

        private void DecrementAsyncNestedLevel()
        {
            lock (a_oLock)
            {
                // fail on invalid state flags and values
                if (a_uiAsynchronousNestingLevel == 0)
                    throw new AsyncWorkerInvokeException("Internal AsyncWorker error: asynchronous nesting underflowed.");
                --a_uiAsynchronousNestingLevel;
            }
        }
        #endregion

        #region constructor and destructor
        /// <summary>
        /// AsyncWorker constructor, taking InvokeSynchronizer as an argument 
        /// to invoke cross thread method and event calling between the 
        /// asynchronous  operation thread and the UI thread.
        /// </summary>
        /// <param name="p_oSynchronizer">The InvokeSynchronizer instance, bound to the UI thread.</param>
        public AsyncWorker(IInvokeSynchronizer p_oSynchronizer) 
        {
            // Not checked for null here; it is used only when a progress or completion handler is
            // invoked.
            a_oSynchronizer = p_oSynchronizer;
        }
        #endregion
    }
}
