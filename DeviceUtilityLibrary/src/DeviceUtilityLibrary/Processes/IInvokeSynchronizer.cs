/*
 * Declares contracts for running delegates on a particular thread: recognising the start thread,
 * marshaling calls synchronously or asynchronously, and exposing a synchronizer.
 */
using System;

namespace DeviceUtilityLibrary.Processes
{
    public interface IThreadDiscriminator
    {
        bool IsStartThread
        {
            get;
        }
        void setStartThread();
    }
    public interface IMarshalingInvoker
    {
        bool InvokeRequired { get; }
        bool InvokeAllowed { get; }
        Object Invoke(Delegate method, object[] args);
    }

    public interface IInvokeSynchronizer
    {
        /// <summary>
        /// Because of params, callers can pass the delegate's arguments one by one instead of
        /// building an array.
        /// </summary>
        void Invoke(Delegate p_oDelegate, params object[] p_oaArgs);
    }

    /// <summary>
    /// Обеспечивает выполнение синхронных вызовов в режиме Marshaling.
    /// </summary>
    public interface ISynchronousInvoker
    {
        IInvokeSynchronizer Synchronizer
        {
            get;
        }
    }

    public interface IAsyncMarshalingInvoker : IMarshalingInvoker
    {
        /// <summary>
        /// The IAsyncResult returned here is what EndInvoke takes to collect the call's result.
        /// </summary>
        IAsyncResult BeginInvoke(Delegate method,object[] args);
        object EndInvoke(IAsyncResult result);
    }
}
