/*
 * Decides whether a delegate runs directly or is marshalled through an invoker, and lets
 * subclasses choose synchronous or asynchronous execution. Invoke runs the delegate in place when
 * neither the invoker nor the thread check asks for marshalling. Otherwise it hands the delegate
 * off only if the invoker allows it, and does nothing when it does not. The synchronous subclass
 * uses Invoke or SyncInvokeDelegate. The asynchronous one uses BeginInvoke or AsyncInvokeDelegate.
 */
using System;

namespace DeviceUtilityLibrary.Processes
{
    public abstract class MarshalingInvokeSynchronizer : DelegateInvoker, IInvokeSynchronizer
    {	
        protected IMarshalingInvoker a_oMarshalingInvoker;
        private IThreadDiscriminator a_oThreadDiscriminator;

        public MarshalingInvokeSynchronizer(IMarshalingInvoker p_oMarshalingInvoker) 
        {
            this.a_oMarshalingInvoker = p_oMarshalingInvoker;
            this.a_oThreadDiscriminator = new ManagedThreadDiscriminator();
        }

        #region IInvokeSynchronizer Members

        protected bool InvokeRequired
        {
            get
            {
                // Marshalling is needed when the invoker reports it, or when the current thread is
                // not the discriminator's start thread.
                return this.a_oMarshalingInvoker.InvokeRequired
                        || (!this.a_oThreadDiscriminator.IsStartThread);
            }
        }

        protected bool InvokeAllowed
        {
            get
            {
                // Returns false for a null invoker.
                if (this.a_oMarshalingInvoker != null)
                    return this.a_oMarshalingInvoker.InvokeAllowed;
                else
                    return false;
            }
        }

        //IInvokeSynchronizer Member
        void IInvokeSynchronizer.Invoke(Delegate p_oDelegate, params object[] p_aoArgs)
        {
            // Three outcomes: run in place, marshal, or silently skip the call when marshalling is
            // needed but not allowed. The caller gets no signal for the last case.
            if (!this.InvokeRequired)
            {
                this.doInvoke(false, p_oDelegate, p_aoArgs);
            }
            else if (this.InvokeAllowed)
            {
                try
                {                   
                    this.doInvoke(true, p_oDelegate, p_aoArgs);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        protected abstract void doInvoke(bool p_bmarshalInvoke, Delegate p_oDelegate, params object[] p_aoArgs);

        #endregion
    }


    // ----------------------------------------------------------------
    // MarshalingSyncInvokeSyncronizer
    // ----------------------------------------------------------------
    public class MarshalingSyncInvokeSyncronizer : MarshalingInvokeSynchronizer
    {
        public MarshalingSyncInvokeSyncronizer(IMarshalingInvoker p_oMarshalingInvoker)
            : base(p_oMarshalingInvoker)
        {
        }

        /// <summary>
        /// Direct calls run on the current thread through SyncInvokeDelegate. Marshalled calls go
        /// through the invoker's Invoke, and its return value is discarded.
        /// </summary>
        protected override void doInvoke(bool p_bmarshalInvoke, Delegate del, params object[] args)
        {
            if (p_bmarshalInvoke)
            {
                this.a_oMarshalingInvoker.Invoke(del, args);
            }
            else
            {
                DelegateInvoker.SyncInvokeDelegate(del, args);
            }
        }
    }

    // ----------------------------------------------------------------
    // MarshalingAsyncInvokeSyncronizer
    // ----------------------------------------------------------------
    public class MarshalingAsyncInvokeSyncronizer : MarshalingInvokeSynchronizer
    {
        public MarshalingAsyncInvokeSyncronizer(IAsyncMarshalingInvoker p_oMarshalingInvoker)
            : base(p_oMarshalingInvoker)
        {
        }

        protected override void doInvoke(bool p_bmarshalInvoke, Delegate del, params object[] args)
        {
            // The marshalled path passes the arguments unchanged; only the direct path below needs
            // the two extra slots.
            if (p_bmarshalInvoke)
            {
                ((IAsyncMarshalingInvoker)this.a_oMarshalingInvoker).BeginInvoke(del, args);
            }
            else
            {
                // BeginInvoke takes the arguments followed by a callback and a state, both null.
                object[] aoBeginInvokeArgs = new object[args.Length + 2];
                args.CopyTo(aoBeginInvokeArgs, 0);
                DelegateInvoker.AsyncInvokeDelegate(del, aoBeginInvokeArgs);
            }
        }
    }
}
