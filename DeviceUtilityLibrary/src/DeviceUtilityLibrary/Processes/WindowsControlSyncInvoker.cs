/*
 * Adapts a Windows Forms control into the marshalling invoker the synchronizers use. It reports
 * whether the control's thread must be used, and runs delegates on that thread with
 * Control.Invoke. With no control, no marshalling is required, and an invoke on a missing or
 * disposed control returns null instead of throwing.
 */
using System;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.Processes
{
    public class WindowsControlSyncInvoker : WindowsControlInvoker, IMarshalingInvoker
    {
        public WindowsControlSyncInvoker(Control p_oControl)
            : base(p_oControl)
        {
        }

        #region IMarshalingInvoker Members
        bool IMarshalingInvoker.InvokeAllowed
        {
            get
            {
                return this.IsInvokeAllowedNow;
            }
        }

        bool IMarshalingInvoker.InvokeRequired
        {
            get
            {
                Control oControl = this.SynchronizeControl;
                if (oControl != null)
                    return oControl.InvokeRequired;
                else
                    return false;
            }
        }

        object IMarshalingInvoker.Invoke(Delegate method, object[] args)
        {
            Control oControl = this.SynchronizeControl;
            if (oControl != null)
            {
                try
                {
                    // Control.Invoke blocks until the delegate has run on the control's thread,
                    // then returns the delegate's result.
                    return oControl.Invoke(method, args);
                }
                catch (ObjectDisposedException)
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
