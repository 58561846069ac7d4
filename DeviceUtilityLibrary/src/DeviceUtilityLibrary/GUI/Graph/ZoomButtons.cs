/*
 * A vertical strip of three buttons that forward to a GraphControl: the top one unzooms, the
 * middle zooms in and the bottom zooms out, each by 0.1. ReSize places the control and stacks the
 * buttons inside a border, giving unzoom one fifth of the usable height and each zoom button two
 * fifths. The handlers use the GraphControl given to the second constructor; the parameterless
 * constructor leaves it null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DeviceUtilityLibrary.GUI.StringResource;

namespace DeviceUtilityLibrary.GUI.Graph {
  /// <summary>
  /// Graphic control to zoom a diagram with 3 buttons (IN/OUT/OFF)
  /// </summary>
  public class ZoomButtons : System.Windows.Forms.UserControl {
    #region Windows-designer Code
    #region Variables
    private System.Windows.Forms.Button guiB_ZoomIn;
    private System.Windows.Forms.Button guiB_ZoomOut;
    private System.Windows.Forms.Button guiB_UnZoom;
    #endregion

    #region Dispose
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Initialize
    private void InitializeComponent() {
      this.guiB_ZoomIn = new System.Windows.Forms.Button();
      this.guiB_ZoomOut = new System.Windows.Forms.Button();
      this.guiB_UnZoom = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // guiB_ZoomIn
      // 
      this.guiB_ZoomIn.BackColor = System.Drawing.Color.Silver;
      this.guiB_ZoomIn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
      this.guiB_ZoomIn.Location = new System.Drawing.Point(12, 82);
      this.guiB_ZoomIn.Name = "guiB_ZoomIn";
      this.guiB_ZoomIn.Size = new System.Drawing.Size(22, 70);
      this.guiB_ZoomIn.TabIndex = 16;
      this.guiB_ZoomIn.Text = "+";
      this.guiB_ZoomIn.Click += new System.EventHandler(this.guiB_ZoomIn_Click);
      // 
      // guiB_ZoomOut
      // 
      this.guiB_ZoomOut.BackColor = System.Drawing.Color.Silver;
      this.guiB_ZoomOut.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
      this.guiB_ZoomOut.Location = new System.Drawing.Point(12, 160);
      this.guiB_ZoomOut.Name = "guiB_ZoomOut";
      this.guiB_ZoomOut.Size = new System.Drawing.Size(22, 70);
      this.guiB_ZoomOut.TabIndex = 15;
      this.guiB_ZoomOut.Text = "-";
      this.guiB_ZoomOut.Click += new System.EventHandler(this.guiB_ZoomOut_Click);
      // 
      // guiB_UnZoom
      // 
      this.guiB_UnZoom.BackColor = System.Drawing.Color.Silver;
      this.guiB_UnZoom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
      this.guiB_UnZoom.Location = new System.Drawing.Point(12, 5);
      this.guiB_UnZoom.Name = "guiB_UnZoom";
      this.guiB_UnZoom.Size = new System.Drawing.Size(22, 70);
      this.guiB_UnZoom.TabIndex = 14;
      this.guiB_UnZoom.Text = "x";
      this.guiB_UnZoom.Click += new System.EventHandler(this.guiB_UnZoom_Click);
      // 
      // ZoomButtons
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.guiB_ZoomIn);
      this.Controls.Add(this.guiB_ZoomOut);
      this.Controls.Add(this.guiB_UnZoom);
      this.Name = "ZoomButtons";
      this.Size = new System.Drawing.Size(45, 243);
      this.ResumeLayout(false);
    }
    #endregion

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components=null;
    #endregion

    #region Fields
    private GraphControl a_oGraphControl;
    private int a_iBorder = 3;
    private int a_iSpace = 10;
    #endregion
    #region Constructors
    public ZoomButtons() {
      this.InitializeComponent();
    }

    public ZoomButtons(GraphControl p_oGraphControl) {
      this.InitializeComponent();
      a_oGraphControl = p_oGraphControl;
    }
    #endregion

    #region Methods
    /// <summary>
    /// resize the Y Axis Zoom with the values set (place & size in pixelimensions)
    /// </summary>
    /// <param name="p_iLeft"></param>
    /// <param name="p_iTop"></param>
    /// <param name="p_iWidth"></param>
    /// <param name="p_iHeight"></param>
    public void ReSize(int p_iLeft, int p_iTop, int p_iWidth, int p_iHeight) {
      this.Left = p_iLeft;
      this.Top = p_iTop;
      this.Width = p_iWidth;
      this.Height = p_iHeight;

      // Usable height removes two borders and the two gaps between buttons, for example 243 - 3 -
      // 3 - 10 - 10 = 217, so unzoom gets 217 / 5 = 43 pixels and each zoom button 43 * 2 = 86.
      int iUsableHeight = this.Height - a_iBorder - a_iBorder - a_iSpace - a_iSpace;
      guiB_UnZoom.Top = a_iBorder;
      guiB_UnZoom.Left = a_iBorder;
      guiB_UnZoom.Width = p_iWidth - a_iBorder - a_iBorder;
      guiB_UnZoom.Height = iUsableHeight / 5;

      // Each Top is taken from the previous button's Bottom plus the gap, so the buttons must be
      // placed in the order unzoom, zoom in, zoom out.
      guiB_ZoomIn.Top = a_iSpace + guiB_UnZoom.Bottom;
      guiB_ZoomIn.Left = a_iBorder;
      guiB_ZoomIn.Width = guiB_UnZoom.Width;
      guiB_ZoomIn.Height = (iUsableHeight / 5) * 2;

      guiB_ZoomOut.Top = a_iSpace + guiB_ZoomIn.Bottom;
      guiB_ZoomOut.Left = a_iBorder;
      guiB_ZoomOut.Width = guiB_UnZoom.Width;
      guiB_ZoomOut.Height = (iUsableHeight / 5) * 2;
    }
    #endregion

    #region Events
    private void guiB_UnZoom_Click(object sender, System.EventArgs e) {
      a_oGraphControl.unZoom();
    }

    private void guiB_ZoomIn_Click(object sender, System.EventArgs e) {
      a_oGraphControl.zoomIn(0.1f);
    }

    private void guiB_ZoomOut_Click(object sender, System.EventArgs e) {
      a_oGraphControl.zoomOut(0.1f);
    }
    #endregion
  }
}
