/*
 * Lets code on other threads run delegates on the thread of a WinForms control through the
 * marshaling interfaces, reaching the control only through the base class's weak reference. Each
 * member is an explicit interface implementation, reachable only through an
 * IAsyncMarshalingInvoker or IMarshalingInvoker reference. Once the control has been collected,
 * the calls return null or false and run nothing.
 */
using System;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.Processes
{
    /// <summary>
    /// A background worker thread wrapper for a Windows.Forms.Control derived class.
    /// </summary>
    public class WindowsControlAsyncInvoker : WindowsControlInvoker, IAsyncMarshalingInvoker, IMarshalingInvoker
    {
        #region Public Constructors

        public WindowsControlAsyncInvoker(Control p_oControl) :
            base(p_oControl)
        {
        }

        #endregion

        #region IAsyncMarshalingInvoker Implementation

        /// <summary>
        /// Null means the control is gone and the delegate was not queued.
        /// </summary>
        IAsyncResult IAsyncMarshalingInvoker.BeginInvoke(Delegate method, object[] args)
        {
            Control oControl = this.SynchronizeControl;
            if (oControl != null)
			{
                return (oControl.BeginInvoke(method, args));
			}
			else
			{
			    return (null);
			}
        }

        object IAsyncMarshalingInvoker.EndInvoke(IAsyncResult result)
        {
            Control oControl = this.SynchronizeControl;
            if (oControl != null)
			{
                return (oControl.EndInvoke(result));
			}
			else
			{
			    return (null);
			}
        }

        #endregion

        #region IMarshalingInvoker Implementation

        /// <summary>
        /// Reads the flag that the base class keeps in step with the creation and destruction of
        /// the control's handle.
        /// </summary>
        bool IMarshalingInvoker.InvokeAllowed
        {
            get
            {
                return (this.IsInvokeAllowedNow);
            }
        }

        bool IMarshalingInvoker.InvokeRequired
        {
            get
            {
                Control oControl = this.SynchronizeControl;
                // False both when the control has been collected and when the caller is already on
                // the control's thread.
                return (oControl != null ? oControl.InvokeRequired : false); 
            }
        }

        object IMarshalingInvoker.Invoke(Delegate method, object[] args)
        {
            // Null comes back when the control is gone or disposed, the same as from a delegate
            // that itself returns null.
            Control oControl = this.SynchronizeControl;
            if (oControl != null)
            {
                try
                {
                    return (oControl.Invoke(method, args));
                }
                catch (ObjectDisposedException)
                {
                    // Control is not valid, just ignore invoke.
                    return (null);
                }
            }
            else
            {
                return (null);
            }
        }

        #endregion
    }
}
