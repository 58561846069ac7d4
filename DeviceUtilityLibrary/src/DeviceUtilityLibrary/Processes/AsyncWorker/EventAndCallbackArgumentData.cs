using System;
using System.Reflection;

namespace DeviceUtilityLibrary.Processes.AsyncWorker
{
    /// <summary>
    /// Base class to all classes providing information when asynchronous operation completes.
    /// </summary>
    /// <remarks>
    /// Instances of the implementation of this class are passed to the RunWorkerCompleted event handlers 
    /// (delegates). By use of this data, the called method can determine whether or not an error 
    /// occurred and ready to transfer execution results to caller agent.
    /// Unlike similar class: System::ComponentModel::AsyncCompletedEventArgs it is allowed 
    /// to have an exception object instance set to null. 
    /// </remarks>
    public class AsyncCompletedEventArgs : EventArgs 
    {
        public readonly Exception Error;
        public readonly bool Cancelled;

        /// <summary>
        /// Creates instance of class with given data.
        /// </summary>
        /// <param name="cancelled">Indicator is the asynchronous operation canceled.</param>
        /// <param name="ex">The exception catched during asynchronous operation execution.</param>
        public AsyncCompletedEventArgs(bool cancelled, Exception ex)
        {
            this.Cancelled = cancelled;
            this.Error = ex;
        }

        /// <summary>
        /// Creates instance of class with given data.
        /// </summary>
        /// Creates a default instance of the class with the Error field set to null and 
        /// Cancel flag set to false. It indicates there is no error occured and progress was 
        /// not canceled. Use this constructor when you want to indicate that the
        /// asynchronous operation completed successfully.
        public AsyncCompletedEventArgs()
        {
            // empty by design
        }

        /// <summary>
        /// Checks the Error object for certain exceptions that are transported 
        /// using this architecture and rethrows them at user agent. 
        /// </summary>
        /// <exception cref="System.Exception">
        /// Returned when error occured in a asynchronous operation code and execution 
        /// is ready to be transfered to the user agent, when such a condition was reported 
        /// along with AsyncCompletedEventArgs instance through RunWorkerCompleted event methods.
        /// This method wraps Error into a new exception of its type and unwraps nested
        /// System.Reflection.TargetInvocationException objects, which are thrown around the
        /// original exception by .NET framework implementation. Thus proper exception from 
        /// worker code was gone through the .NET framework code exception transfer mechanism
        /// to be rethrown at agent caller side.
        /// </exception>
        public void rethrowAsyncException()
        {
            // When Error is null this method does nothing, so calling it after success is
            // harmless.
            if (Error != null) {
                Exception processingException;
                try
                {
                    // Creates a new exception of Error's own type through its (string, Exception)
                    // constructor, with the original as inner exception, so the stack trace from
                    // the worker thread is kept.
                    processingException =
                        (Exception)Error.GetType().InvokeMember("",
                            BindingFlags.CreateInstance,
                            null, null, new object[] { Error.Message, Error });
                }
                catch (Exception)
                {
                    // unable to construct in specific class, catch it in base class
                    processingException = null;
                }

                // Types without a (string, Exception) constructor fall back to rethrowing the
                // original object, which replaces its stack trace.
                if (null==processingException)
                    throw Error;

                // go through nested exceptions
                while (processingException.GetType() == typeof(System.Reflection.TargetInvocationException) &&
                       processingException.InnerException != null)
                {
                    // Unwraps only while an inner exception exists, so this loop always ends on a
                    // non-null exception.
                    processingException = processingException.InnerException;
                }
                throw processingException;
            }
        }
    }

    /// <summary>
    /// Provides information when user request operation cancellation.
    /// </summary>
    /// <remarks>
    /// This class is similar as and to be interchanged with 
    /// System::ComponentModel::CancelEventArgs class
    /// </remarks>
    /// <seealso cref="System.ComponentModel.CancelEventArgs"/>
    public class CancelEventArgs : EventArgs 
    {
        public bool Cancel
        {
            get { return m_cancel; }
            set { m_cancel = value; }
        }
        private bool m_cancel = false;
    }

    /// <summary>
    /// Provides information for the DoWork event that occurs when the AsyncWorker 
    /// starts execution.
    /// </summary>
    /// <remarks>
    /// Handle these events to perform your background work. You can process the work that
    /// needs to occur on a separate thread so that your UI remains 
    /// responsive. The AsyncWorker raises the RunWorkerCompleted when the work 
    /// is finished. You should provide handlers of type RunWorkerCompletedEventHandler 
    /// to respond to the RunWorkerCompleted event.
    /// Because this class is derived from the CancelEventArgs class, you can 
    /// use the CancelEventArgs::Cancel property at the DoWork event handler 
    /// to report cancellation.  
    /// This class is similar as and to be interchanged with 
    /// System::ComponentModel::DoWorkEventArgs class.
    /// </remarks>
    /// <seealso cref="System.ComponentModel.DoWorkEventArgs"/>
    public class DoWorkEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="objArgument">Argument provided by the AsyncWorker.RunWorkerAsync() method.</param>
        public DoWorkEventArgs(object objArgument)
        {
            Argument = objArgument;
        }

        /// <summary>
        /// Gets the stored argument for the asynchronous operation.
        /// </summary>
        /// <remarks>
        /// This is the argument value supplied as a parameter to the RunWorkerAsync 
        /// method. If the RunWorkerAsync was not called with an argument, it is null.
        /// </remarks>
        public readonly object Argument;

        /// <summary>
        /// Gets or sets a reserved value that should not be used in this 
        /// asynchronous operation implementation.
        /// </summary>
        /// <remarks>
        /// The value is always false and setting it has no effect.
        /// </remarks>
        public bool Result
        {
            // DoWork has no way to pass a result back; RunWorkerCompletedEventArgs.Result is
            // always boxed false.
            get{ return false; }
            set{}
        }
    }

    /// <summary>
    /// Provides information to event handler about cross thread asynchronous operation progress.
    /// </summary>
    /// <remarks>
    /// Instances of this class are passed to the ProgressChanged event handlers on the
    /// UI thread when AsyncWorker::ReportProgress is called. This class is similar as and 
    /// to be interchanged with System::ComponentModel::ProgressChangedEventArgs class.
    /// </remarks>
    /// <seealso cref="System.ComponentModel.ProgressChangedEventArgs"/>
    public class ProgressChangedEventArgs : EventArgs 
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="intProgressPercentage">The percentage of the background task that has been completed.</param>
        public ProgressChangedEventArgs(int intProgressPercentage)
        {
            // Not range-checked; values outside 0 to 100 reach the handler unchanged.
            ProgressPercentage = intProgressPercentage;
        }

        /// <summary>
        /// Gets a percentage value representing the progress of the 
        /// asynchronous operation that has been completed so far.
        /// </summary>
        public readonly int ProgressPercentage;
    }

    /// <summary>
    /// Provides information for the RunWorkerCompleted event.
    /// </summary>
    /// <remarks>
    /// These events communicate errors,  
    /// cancellation, and condition "all-done" conditions to the user agent.
    /// A delegate of type **RunWorkerCompletedEventHandler** should be used to respond
    /// to RunWorkerCompletedEventArgs occurrence.
    /// This class is similar as and to be interchanged with 
    /// System::ComponentModel::RunWorkerCompletedEventArgs class specification.
    /// </remarks>
    /// <seealso cref="System.ComponentModel.RunWorkerCompletedEventArgs"/>
    public class RunWorkerCompletedEventArgs : AsyncCompletedEventArgs 
    {
        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="objResult">The result value of the asynchronous operation.</param>
        /// <param name="exException">Any exceptions that occurred during the operation. 
        /// null if the operation completed successfully.</param>
        /// <param name="bCancel">Indicates whether the operation was canceled.</param>
        public RunWorkerCompletedEventArgs( object objResult, Exception exException, bool bCancel) : base(bCancel, exException)
        {
            // For jobs run by AsyncWorker, this is always the boxed false from
            // DoWorkEventArgs.Result.
            Result = objResult;
        }

        /// <summary>
        /// Gets the result value of the asynchronous operation.
        /// </summary>
        public readonly object Result;
    }
}
