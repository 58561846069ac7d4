/*
 * An Exception subclass with no members of its own. Its three constructors pass nothing, a
 * message, or a message and inner exception to Exception.
 */
using System;

namespace DeviceUtilityLibrary.Processes.AsyncWorker
{
    public class AsyncWorkerInvokeException : Exception
    {
        public AsyncWorkerInvokeException()
            : base()
        {
        }

        public AsyncWorkerInvokeException( string message )
            : base( message )
        {
        }

        public AsyncWorkerInvokeException( string message, Exception inner )
            : base( message, inner )
        {
        }
    }
}
