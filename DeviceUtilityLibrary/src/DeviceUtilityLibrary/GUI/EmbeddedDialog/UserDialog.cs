using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.EmbeddedDialog
{
	/// <summary>
	/// Generic Dialog frame, with an OK button
	/// </summary>
	public class UserDialog : EmbeddedDialog
	{
		/// <summary>
		/// Content is hosted inside the content frame panel; the parameterless constructor leaves
		/// it null.
		/// </summary>
		protected UserControl a_oContent;
		private System.Windows.Forms.Button guiB_OK;
		private System.Windows.Forms.Panel guiP_ContentFrame;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public UserDialog() : base()
		{
			// This call is required by the Windows Form Designer.
			this.InitializeComponent();
			// Size is adjusted only after the content is added, so the frame can account for it.
			adjustSize();
		}

		public UserDialog( UserControl p_oContent) : base()
		{
			// This call is required by the Windows Form Designer.
			this.InitializeComponent();
			this.a_oContent = p_oContent;
			
			this.guiP_ContentFrame.Controls.Add(a_oContent);
			adjustSize();
		}

		public UserControl Content { get { return (a_oContent); } }

		private void guiB_OK_Click(object sender, EventArgs e)
		{
			// Only records the result; closing is left to the base dialog.
			a_enReturn = EmbeddedDialogReturn.OK;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDialog));
            this.guiB_OK = new System.Windows.Forms.Button();
            this.guiP_ContentFrame = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // guiB_OK
            // 
            resources.ApplyResources(this.guiB_OK, "guiB_OK");
            this.guiB_OK.Name = "guiB_OK";
            this.guiB_OK.Click += new System.EventHandler(this.guiB_OK_Click);
            // 
            // guiP_ContentFrame
            // 
            resources.ApplyResources(this.guiP_ContentFrame, "guiP_ContentFrame");
            this.guiP_ContentFrame.Name = "guiP_ContentFrame";
            // 
            // UserDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.guiP_ContentFrame);
            this.Controls.Add(this.guiB_OK);
            this.Name = "UserDialog";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

		}
	}
}
