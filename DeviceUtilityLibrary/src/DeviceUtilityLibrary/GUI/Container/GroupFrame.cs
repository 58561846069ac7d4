/*
 * Draws a framed group box for child controls. The client area is filled with the back color, and
 * a one-pixel frame is drawn whose top edge starts halfway down the label height. A non-empty Text
 * is then written at x = 5 over a back-colored patch that covers the frame line. Drawing goes into
 * a PaintBuffer that is flushed at the end, and an exception while drawing leaves only a plain
 * filled area.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace DeviceUtilityLibrary.GUI.Container {
	/// <summary>
	/// Container for controls
	/// </summary>                                                         
  public class GroupFrame : ContainerControl {
    #region EVENTS
    /// <summary>
    /// Left empty because OnPaint fills the whole client area itself.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs pevent) {
    }

    protected override void OnPaint(PaintEventArgs e) {
      PaintBuffer l_oPaintBuffer = new PaintBuffer(e, this.ClientRectangle);
      Graphics l_oGraphics = l_oPaintBuffer.Graphics;
      SolidBrush brush;
      try {
        brush = new SolidBrush(this.BackColor);
        l_oGraphics.FillRectangle(brush, this.ClientRectangle);
        brush.Dispose();
      
        SizeF l_oLabelSize = GraphicsStringHelper.GetLabelSize(l_oGraphics, this.Text, this.Font);
        Pen pen = new Pen(this.ForeColor, 1);
        // The top edge sits at half the label height so the line runs through the label's middle,
        // for example y = 7 for a label 14 pixels high.
        l_oGraphics.DrawRectangle(pen,this.ClientRectangle.X,(int)(l_oLabelSize.Height/2),this.ClientRectangle.Width-1,this.ClientRectangle.Height-(int)(l_oLabelSize.Height/2)-1);
        pen.Dispose();

        Rectangle l_oLabelRect;
        if (! this.Text.Equals("")) {
          l_oLabelRect = new Rectangle(5,0,(int)l_oLabelSize.Width,(int)l_oLabelSize.Height);
          brush = new SolidBrush(this.BackColor);
          l_oGraphics.FillRectangle(brush,l_oLabelRect);
          brush.Dispose();

          brush = new SolidBrush(this.ForeColor);
          GraphicsStringHelper.DrawStringLeft(l_oGraphics, brush, l_oLabelRect, this.Text, this.Font);
          brush.Dispose();
        }
      } catch {
        brush = new SolidBrush(this.BackColor);
        l_oGraphics.FillRectangle(brush, this.ClientRectangle);
        brush.Dispose();
      }
      l_oPaintBuffer.Flush();
    }
    #endregion
  }
}
