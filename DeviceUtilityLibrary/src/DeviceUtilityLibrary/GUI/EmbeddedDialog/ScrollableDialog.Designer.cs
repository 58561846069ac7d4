namespace DeviceUtilityLibrary.GUI.EmbeddedDialog
{
    partial class ScrollableDialog
    {
        private System.Windows.Forms.Button guiB_Cancel;
        private System.Windows.Forms.Button guiB_OK;
        private System.Windows.Forms.CheckBox guiCB_DontShowAgain;
        private System.Windows.Forms.TextBox guiTB_DontShowAgainLabel;
        private System.Windows.Forms.TextBox guiTB_MessageText;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.guiB_Cancel = new System.Windows.Forms.Button();
            this.guiB_OK = new System.Windows.Forms.Button();
            this.guiCB_DontShowAgain = new System.Windows.Forms.CheckBox();
            this.guiTB_DontShowAgainLabel = new System.Windows.Forms.TextBox();
            this.guiTB_MessageText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // guiB_Cancel
            //
            this.guiB_Cancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.guiB_Cancel.Location = new System.Drawing.Point(4, 200);
            this.guiB_Cancel.Name = "guiB_Cancel";
            this.guiB_Cancel.Size = new System.Drawing.Size(92, 28);
            this.guiB_Cancel.TabIndex = 0;
            this.guiB_Cancel.Text = "Abbrechen";
            this.guiB_Cancel.Click += new System.EventHandler(this.guiB_Cancel_Click);
            //
            // guiB_OK
            //
            this.guiB_OK.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.guiB_OK.Location = new System.Drawing.Point(100, 200);
            this.guiB_OK.Name = "guiB_OK";
            this.guiB_OK.Size = new System.Drawing.Size(48, 28);
            this.guiB_OK.TabIndex = 1;
            this.guiB_OK.Text = "OK";
            this.guiB_OK.Click += new System.EventHandler(this.guiB_OK_Click);
            //
            // guiCB_DontShowAgain
            //
            this.guiCB_DontShowAgain.Location = new System.Drawing.Point(158, 202);
            this.guiCB_DontShowAgain.Name = "guiCB_DontShowAgain";
            this.guiCB_DontShowAgain.Size = new System.Drawing.Size(24, 24);
            this.guiCB_DontShowAgain.TabIndex = 2;
            //
            // guiTB_DontShowAgainLabel
            //
            this.guiTB_DontShowAgainLabel.BackColor = System.Drawing.SystemColors.Control;
            this.guiTB_DontShowAgainLabel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.guiTB_DontShowAgainLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.guiTB_DontShowAgainLabel.Location = new System.Drawing.Point(186, 200);
            this.guiTB_DontShowAgainLabel.Multiline = true;
            this.guiTB_DontShowAgainLabel.Name = "guiTB_DontShowAgainLabel";
            this.guiTB_DontShowAgainLabel.Size = new System.Drawing.Size(119, 30);
            this.guiTB_DontShowAgainLabel.TabIndex = 3;
            this.guiTB_DontShowAgainLabel.Text = "Do not show this dialog again";
            //
            // guiTB_MessageText
            //
            this.guiTB_MessageText.Location = new System.Drawing.Point(2, 26);
            this.guiTB_MessageText.Multiline = true;
            this.guiTB_MessageText.Name = "guiTB_MessageText";
            this.guiTB_MessageText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.guiTB_MessageText.Size = new System.Drawing.Size(304, 168);
            this.guiTB_MessageText.TabIndex = 4;
            //
            // ScrollableDialog
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.guiTB_MessageText);
            this.Controls.Add(this.guiTB_DontShowAgainLabel);
            this.Controls.Add(this.guiCB_DontShowAgain);
            this.Controls.Add(this.guiB_OK);
            this.Controls.Add(this.guiB_Cancel);
            this.Name = "ScrollableDialog";
            this.Size = new System.Drawing.Size(308, 232);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
