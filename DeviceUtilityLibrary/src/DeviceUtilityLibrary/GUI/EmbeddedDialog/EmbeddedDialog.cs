/*
 * Shows a captioned panel as a modal dialog inside an existing window rather than as a separate
 * form. show() walks up from the given control to find a host container and disables the branch
 * under it. It then centres the dialog on that host and pumps messages until a_enReturn is no
 * longer NOTHING. Subclasses end the dialog by setting that field, and TextAlign changes reach
 * them through the virtual doAdjustTextAlign hook.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.EmbeddedDialog
{
	/// <summary>
	/// Summary description for EmbeddedDialog.
	/// </summary>
	public class EmbeddedDialog : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Result of the current show() call. It is reset to NOTHING on entry and polled by the
		/// wait loop, so a subclass closes the dialog by assigning any other value.
		/// </summary>
		protected EmbeddedDialogReturn a_enReturn;
		private System.Windows.Forms.Label guiL_Caption;
		private System.Drawing.ContentAlignment a_enTextAlign = ContentAlignment.TopLeft;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public EmbeddedDialog()
        {
            InitializeComponent();
        }

        public ContentAlignment TextAlign
        {
            get
            {
                return this.a_enTextAlign;
            }
            set
            {
                // The hook runs only on a real change, and anything it throws is swallowed, so the
                // new value is kept either way.
                if (this.a_enTextAlign != value)
                {
                    this.a_enTextAlign = value;
                    try
                    {
                        doAdjustTextAlign();
                    }
                    catch
                    {
                    }
                }
            }
        }
		public string Caption
		{
			set
			{
				this.guiL_Caption.Text = value;
			}
            get
            {
                return this.guiL_Caption.Text;
            }
		}
		public EmbeddedDialogReturn show(Control p_oParent)
		{
			Control		oHost	= null;

			this.a_enReturn = EmbeddedDialogReturn.NOTHING;
			
			// Walks up to the child just beneath the outermost container. That container (oHost)
			// hosts the dialog, and the child (p_oParent) is disabled while the dialog is shown.
			while ((p_oParent.Parent != null) && (oHost == null))
			{
				// Example: for a button in a panel on a form, the loop moves to the panel and
				// stops with the form as host, so the panel is disabled. A control with no parent
				// becomes its own host and stays enabled.
				if (p_oParent.Parent.Parent != null)
                    p_oParent = p_oParent.Parent;
				else 
                    oHost = p_oParent.Parent;
			}
			bool bParentEnabled = p_oParent.Enabled;
			if (oHost == null) 
            {
                oHost = p_oParent;
            }
			else 
            {
                p_oParent.Enabled = false;
            }

			oHost.Controls.Add(this);
			// Centres the dialog in the host's client area. A 320x240 client and the default
			// 298x148 size give (11, 46); integer division drops odd half pixels.
			this.Location =  new Point(
			
                (oHost.ClientSize.Width  - this.Width) / 2,
				(oHost.ClientSize.Height - this.Height) / 2);			
			this.BringToFront();

			try
			{
                // Polls every 200 ms while pumping messages, so the caller blocks here while the
                // UI keeps running. The loop also ends once the disabled control no longer has a
                // top-level control, unless it is the host itself.
                while(this.a_enReturn == EmbeddedDialogReturn.NOTHING && ((p_oParent == oHost) || (p_oParent.TopLevelControl != null)))
                {
                    System.Threading.Thread.Sleep(200);
                    Application.DoEvents();
                }
			}
			catch(Exception)
			{
			}
			
            try 
            {
                // Restores the state captured before the dialog rather than forcing true.
                p_oParent.Enabled = bParentEnabled;

            } 
            catch(Exception) 
            {
            }

            oHost.Controls.Remove(this);
			oHost.Invalidate();
            oHost.Refresh();
	
            return this.a_enReturn;      
		}

        protected void adjustSize()
        {
            this.guiL_Caption.Width	= this.Width;
        }
		protected virtual void doAdjustTextAlign()
		{
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.guiL_Caption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // guiL_Caption
            //
            this.guiL_Caption.BackColor = System.Drawing.Color.MidnightBlue;
            this.guiL_Caption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.guiL_Caption.ForeColor = System.Drawing.Color.White;
            this.guiL_Caption.Location = new System.Drawing.Point(0, 0);
            this.guiL_Caption.Name = "guiL_Caption";
            this.guiL_Caption.Size = new System.Drawing.Size(298, 20);
            this.guiL_Caption.Text = "Caption";
            this.guiL_Caption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // EmbeddedDialog
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.guiL_Caption);
            this.Name = "EmbeddedDialog";
            this.Size = new System.Drawing.Size(298, 148);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
