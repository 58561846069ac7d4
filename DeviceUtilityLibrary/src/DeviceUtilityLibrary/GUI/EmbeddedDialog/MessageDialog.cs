/*
 * Shows a caption and a message with a single OK button inside a parent control, built on the
 * EmbeddedDialog base. The static showMessage helpers create the dialog, fill in the caption and
 * message, can override the text alignment, and return whatever show reports. Clicking OK stores
 * OK as that result. The base's TextAlign is kept in step with the message label through
 * doAdjustTextAlign.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.EmbeddedDialog
{
    public class MessageDialog : EmbeddedDialog
	{
        private System.Windows.Forms.Button guiB_OK;
        protected System.Windows.Forms.Label guiL_Message;
        private System.ComponentModel.IContainer components = null;

        public string Message
        { get { return this.guiL_Message.Text; } set { this.guiL_Message.Text = value; } }

        public MessageDialog()
		{
            InitializeComponent();
            this.adjustSize();
            // Seeds the dialog-level alignment from the alignment the designer gave the label, so
            // both start out equal.
            this.TextAlign = this.guiL_Message.TextAlign;
        }

        public static EmbeddedDialogReturn showMessage(Control p_oParent, string p_osCaption, string p_osMessage)
        {
            MessageDialog oDialog = new MessageDialog();
            oDialog.Caption = p_osCaption;
            oDialog.Message = p_osMessage;
            return (oDialog.show(p_oParent));
        }

        public static EmbeddedDialogReturn showMessage(Control p_oParent, string p_osCaption, string p_osMessage, ContentAlignment p_enTextAlign)
        {
            MessageDialog oDialog = new MessageDialog();
            oDialog.Caption = p_osCaption;
            oDialog.Message = p_osMessage;
            oDialog.TextAlign = p_enTextAlign;
            return (oDialog.show(p_oParent));
        }

        protected override void doAdjustTextAlign()
        {
            // Copies the dialog-level alignment onto the message label, which is the only text
            // control here, and writes only when the value differs.
            if (this.guiL_Message.TextAlign != this.TextAlign)
            {
                this.guiL_Message.TextAlign = this.TextAlign;
            }
        }

        private void guiB_OK_Click(object sender, System.EventArgs e)
        {
            // Stores OK in the inherited result field; nothing else in this class ends the dialog.
            this.a_enReturn = EmbeddedDialogReturn.OK;
        }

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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageDialog));
            this.guiB_OK = new System.Windows.Forms.Button();
            this.guiL_Message = new System.Windows.Forms.Label();
            this.SuspendLayout();

            resources.ApplyResources(this.guiB_OK, "guiB_OK");
            this.guiB_OK.Name = "guiB_OK";
            this.guiB_OK.Click += new System.EventHandler(this.guiB_OK_Click);

            resources.ApplyResources(this.guiL_Message, "guiL_Message");
            this.guiL_Message.Name = "guiL_Message";

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.guiL_Message);
            this.Controls.Add(this.guiB_OK);
            this.Name = "MessageDialog";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
        #endregion
    }
}
