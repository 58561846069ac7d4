/*
 * Runs a caller-supplied delegate on a background thread while an embedded dialog is shown over a
 * parent control, with a message, a cycling progress bar and an optional Cancel button. showDialog
 * starts the thread and blocks in show. Afterwards it aborts and joins the thread, disposes the
 * dialog and rethrows any exception the delegate raised. The worker sets the result to OK on
 * success, or to CANCEL with the stored exception on failure. Cancel aborts the thread and sets
 * CANCEL. The thread lives in a static field, so only one worker is tracked across all instances
 * at a time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace DeviceUtilityLibrary.GUI.EmbeddedDialog
{
    public class WorkingDialog : EmbeddedDialog
	{
        /// <summary>
        /// Shared by all instances: starting a new worker first aborts whichever thread is still
        /// recorded here.
        /// </summary>
        static Thread as_oWorkingThread;

        public string Message
        { get { return this.guiL_Message.Text; } set { this.guiL_Message.Text = value; } }
        /// <summary>
        /// The bar cycles rather than reporting real progress, so this only sets how many
        /// one-second ticks one sweep takes.
        /// </summary>
        public int ProgressCount
        { get { return this.guiPB_Progress.Maximum; } set { this.guiPB_Progress.Maximum = value; } }
        public bool CancelEnabled
        { get { return this.guiB_Cancel.Enabled; } set { this.guiB_Cancel.Enabled = value; } }
        public Exception WorkingException { get { return this.a_oWorkingException; } }

        public delegate void WorkerDelegate();
        private WorkerDelegate a_oWorkerDelegate;

        private Exception a_oWorkingException = null;

        private System.Windows.Forms.Button guiB_Cancel;
        private System.Windows.Forms.Label guiL_Message;
        private System.Windows.Forms.ProgressBar guiPB_Progress;
        private System.Windows.Forms.Timer guiP_ProgressTimer;
        private System.ComponentModel.IContainer components = null;

        public WorkingDialog()
		{
            InitializeComponent();
            this.adjustSize();
        }

        public static EmbeddedDialogReturn showDialog(Control p_oParent, string p_osCaption, string p_osMessage, WorkerDelegate p_oWorkerDelegate, bool p_bCancelEnabled)
        {
            EmbeddedDialogReturn enReturn;
            WorkingDialog oDialog = new WorkingDialog();
            oDialog.Caption = p_osCaption;
            oDialog.Message = p_osMessage;

            oDialog.CancelEnabled = p_bCancelEnabled;
            oDialog.startWorkingThread(p_oWorkerDelegate);
            enReturn = oDialog.show(p_oParent);
            // Runs even after normal completion. Aborting a thread that has already finished has
            // no effect, and any exception here is swallowed inside stopWorkingThread.
            oDialog.stopWorkingThread();
            // Disposing the dialog stops its progress timer.
            oDialog.Dispose();

            // The delegate's exception reaches the caller here, after the dialog is gone, instead
            // of staying on the worker thread.
            if (oDialog.a_oWorkingException != null)
                throw oDialog.WorkingException;

            return enReturn;
        }
        public static EmbeddedDialogReturn showDialog(Control p_oParent, string p_osCaption, string p_osMessage, WorkerDelegate p_oWorkerDelegate)
        {
            return showDialog(p_oParent, p_osCaption, p_osMessage, p_oWorkerDelegate, true);
        }

        private void startWorkingThread(WorkerDelegate p_oWorkerDelegate)
        {
            if(as_oWorkingThread != null)
                this.stopWorkingThread();

            this.a_oWorkerDelegate = p_oWorkerDelegate;
            WorkingDialog.as_oWorkingThread = new Thread (new ThreadStart (this.workingFunction));
            WorkingDialog.as_oWorkingThread.Start ();
        }

        private void stopWorkingThread()
        {
            try
            {
                WorkingDialog.as_oWorkingThread.Abort();
                // Join waits until the aborted thread has actually ended before the field is
                // cleared.
                WorkingDialog.as_oWorkingThread.Join();
            }
            catch (Exception) {}

            WorkingDialog.as_oWorkingThread = null;
        }

        private void workingFunction()
        {
            try
            {
                // An abort from Cancel or from stopWorkingThread leaves the result untouched, so
                // the CANCEL set by Cancel stands. Any other exception becomes CANCEL plus the
                // stored exception.
                this.a_oWorkerDelegate.Invoke();
                this.a_enReturn = EmbeddedDialogReturn.OK;
            }
            catch (ThreadAbortException) {}
            catch (Exception e)
            {
                this.a_oWorkingException = e;
                this.a_enReturn = EmbeddedDialogReturn.CANCEL;
            }
        }

        private void guiB_Cancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                WorkingDialog.as_oWorkingThread.Abort();
            }
            catch(Exception) {}

            this.a_enReturn = EmbeddedDialogReturn.CANCEL;
        }

        private void guiP_ProgressTimer_Tick(object sender, System.EventArgs e)
        {
            try
            {
                // Wraps to 0 once Maximum is reached. With the designer Maximum of 10 and the 1000
                // ms interval, the bar fills over ten seconds and then restarts; exceptions from
                // the bar are ignored.
                if (guiPB_Progress.Value >= guiPB_Progress.Maximum)
                    guiPB_Progress.Value = 0;
                else guiPB_Progress.Value++;
            }
            catch (Exception)
            { }
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkingDialog));
            this.guiB_Cancel = new System.Windows.Forms.Button();
            this.guiL_Message = new System.Windows.Forms.Label();
            this.guiPB_Progress = new System.Windows.Forms.ProgressBar();
            this.guiP_ProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();

            resources.ApplyResources(this.guiB_Cancel, "guiB_Cancel");
            this.guiB_Cancel.Name = "guiB_Cancel";
            this.guiB_Cancel.Click += new System.EventHandler(this.guiB_Cancel_Click);

            resources.ApplyResources(this.guiL_Message, "guiL_Message");
            this.guiL_Message.Name = "guiL_Message";

            resources.ApplyResources(this.guiPB_Progress, "guiPB_Progress");
            this.guiPB_Progress.Maximum = 10;
            this.guiPB_Progress.Name = "guiPB_Progress";

            this.guiP_ProgressTimer.Enabled = true;
            this.guiP_ProgressTimer.Interval = 1000;
            this.guiP_ProgressTimer.Tick += new System.EventHandler(this.guiP_ProgressTimer_Tick);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.guiPB_Progress);
            this.Controls.Add(this.guiL_Message);
            this.Controls.Add(this.guiB_Cancel);
            this.Name = "WorkingDialog";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion
    }
}
