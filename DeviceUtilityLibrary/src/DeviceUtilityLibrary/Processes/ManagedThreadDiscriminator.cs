/*
 * Tells whether the calling thread is the one recorded as the start thread by comparing managed
 * thread ids. The parameterless constructor records the thread that builds the object. When built
 * with false, setStartThread must be called on the intended thread before IsStartThread is read,
 * or the read throws InvalidOperationException.
 */
using System;
using System.Threading;

namespace DeviceUtilityLibrary.Processes
{
    /// <summary>
    /// This class distinguishes the start thread from other (non-starter) thread by
    /// using the managed thread id.
    /// </summary>
    public class ManagedThreadDiscriminator
        : IThreadDiscriminator
    {
        bool a_bStartThreadIsKnown = false;
        private int a_iStartThreadId;

        public ManagedThreadDiscriminator()
            : this(true)
        {
        }

        public ManagedThreadDiscriminator(bool p_bSetStartThreadNow)
        {
            if (p_bSetStartThreadNow)
            {
                ((IThreadDiscriminator)this).setStartThread();
            }
        }

        // explicit I/F
        bool IThreadDiscriminator.IsStartThread
        {
            get 
            {
                if (!a_bStartThreadIsKnown)
                {
                    throw new InvalidOperationException("Thread can not be discriminated because start thread has not been set yet.");
                }

                return (Thread.CurrentThread.ManagedThreadId == a_iStartThreadId);
            }
        }

        void IThreadDiscriminator.setStartThread()
        {
            // A later call replaces the recorded thread, so the last caller becomes the start
            // thread.
            a_iStartThreadId = Thread.CurrentThread.ManagedThreadId;
            a_bStartThreadIsKnown = true;
        }


    }
}
