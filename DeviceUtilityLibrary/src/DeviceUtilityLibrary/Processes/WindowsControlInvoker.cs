/*
 * Keeps a weak link to a WinForms control and a lock-guarded flag saying whether delegates may be
 * marshaled to it now. The flag follows the control's handle: it is set when the handle is created
 * and cleared when it is destroyed, with a short pause after clearing on the thread that destroys
 * it. Derived classes read the control through SynchronizeControl and the flag through
 * IsInvokeAllowedNow.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.Processes
{
    /// <summary>
    /// A background worker thread wrapper for a Windows.Forms.Control derived class.
    /// </summary>
    public abstract class WindowsControlInvoker
    {
        #region Private Fields

        private const int a_iYieldPause = 50;
        /// <summary>
        /// Weak, so the invoker does not keep the control alive; SynchronizeControl returns null
        /// once the control is collected.
        /// </summary>
        private WeakReference a_oControlReference = new WeakReference(null);
        private bool a_bInvokeAllowed = false;
        private object a_oLockInvokeAllowed = new object();
        #endregion

        #region Public Constructors

        public WindowsControlInvoker(Control p_oControl)
        {
            this.a_oControlReference.Target = p_oControl;
            // Handlers are attached before Handle is read; reading Handle creates the handle if it
            // does not exist yet, and setInvokeAllowed then also covers a control whose handle
            // already existed.
            p_oControl.HandleCreated += this.handleCreatedHandler;
            p_oControl.HandleDestroyed += this.handleDestroyedHandler;
            IntPtr handle = p_oControl.Handle;
			setInvokeAllowed(true);
        }

        #endregion

        #region Protected Properties

        protected Control SynchronizeControl
        {
            get
            {
                return (this.a_oControlReference.Target as Control);
            }
        }

        protected bool IsInvokeAllowedNow
        {
            get
            {
                lock (this.a_oLockInvokeAllowed)
                {
                    return (this.a_bInvokeAllowed);
                }
            }
        }
        #endregion

        #region Private Methods

        private void handleCreatedHandler(object p_oSender, EventArgs p_oArgs)
        {
            this.changeInvokeAllowed(true);
        }

        private void handleDestroyedHandler(object p_oSender, EventArgs p_oArgs)
        {
            this.changeInvokeAllowed(false);
        }

        private void setInvokeAllowed(bool p_bValue)
        {
			lock (a_oLockInvokeAllowed)
			{
				a_bInvokeAllowed = p_bValue;
			}
		}

        private void changeInvokeAllowed(bool p_bNewValue)
        {
            // Only a real change sets the flag, so the pause is taken once per destruction and not
            // on repeated events.
            if (p_bNewValue != this.a_bInvokeAllowed)
            {
                this.setInvokeAllowed(p_bNewValue);
                // The 50 ms sleep runs on the thread raising HandleDestroyed, holding it up after
                // the flag is cleared.
                if (!p_bNewValue)
                {
                    // Give the background worker time to yield.
                    Thread.Sleep(a_iYieldPause);
                }
            }
        }
        #endregion
    }
}
