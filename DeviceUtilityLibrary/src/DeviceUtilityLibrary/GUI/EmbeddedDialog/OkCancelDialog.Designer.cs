namespace DeviceUtilityLibrary.GUI.EmbeddedDialog {
    partial class OkCancelDialog {
        private System.Windows.Forms.Button guiB_Cancel;
        private System.Windows.Forms.Button guiB_OK;
        private System.Windows.Forms.Label guiL_Message;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OkCancelDialog));
            this.guiB_Cancel = new System.Windows.Forms.Button();
            this.guiB_OK = new System.Windows.Forms.Button();
            this.guiL_Message = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // guiB_Cancel
            //
            resources.ApplyResources(this.guiB_Cancel, "guiB_Cancel");
            this.guiB_Cancel.Name = "guiB_Cancel";
            this.guiB_Cancel.Click += new System.EventHandler(this.guiB_Cancel_Click);
            //
            // guiB_OK
            //
            resources.ApplyResources(this.guiB_OK, "guiB_OK");
            this.guiB_OK.Name = "guiB_OK";
            this.guiB_OK.Click += new System.EventHandler(this.guiB_OK_Click);
            //
            // guiL_Message
            //
            resources.ApplyResources(this.guiL_Message, "guiL_Message");
            this.guiL_Message.Name = "guiL_Message";
            //
            // OkCancelDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.guiL_Message);
            this.Controls.Add(this.guiB_Cancel);
            this.Controls.Add(this.guiB_OK);
            this.Name = "OkCancelDialog";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
        #endregion
    }
}
