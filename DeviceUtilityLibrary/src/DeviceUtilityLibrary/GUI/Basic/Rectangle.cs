using System.Drawing;        // Graphics
using System.Windows.Forms;  // Control
using System;

namespace DeviceUtilityLibrary.GUI.Basic
{
  /// <summary>
  /// A simple Windows.Forms control to display a rectangle
  /// The rectangle takes all space of the control (except border).
  /// </summary>
  public class Rectangle : Control {
    /// <summary>
    /// Pen width in pixels used for the outline; zero or less draws no outline at all.
    /// </summary>
    public int BorderWidth { get {return a_iBorderWidth;} set {a_iBorderWidth = value;}}
    protected int a_iBorderWidth = 1;
    
    // Constructor
    public Rectangle() {}
    protected override void Dispose(bool disposing) {
      base.Dispose(disposing);
    }
    
    // Events
    protected override void OnResize(System.EventArgs e) {
    }
    protected override void OnPaintBackground(PaintEventArgs e) {
      e.Graphics.Clear(BackColor);
    }
    /// <summary>
    /// The outline runs from 0,0 to Width-1,Height-1 so the right and bottom edges stay inside the
    /// client area.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e) {
      if (a_iBorderWidth > 0) {
        Pen pen = new Pen(ForeColor, a_iBorderWidth);
        e.Graphics.DrawRectangle(pen, 0, 0, Width-1, Height-1);
        pen.Dispose();
      }
    }
  }
}
