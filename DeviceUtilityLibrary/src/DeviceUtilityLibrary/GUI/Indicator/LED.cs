using System.Drawing;       // Color, ...
using System.Windows.Forms; // Control
using DeviceUtilityLibrary.GUI.Basic;   // Rectangle

namespace DeviceUtilityLibrary.GUI.Indicator {
	/// <summary>
	/// Graphic control to show a light emission diode
	/// if Active is true, ActiveColor is the color of the control
	/// else BackColor
	/// Use toggle() to change the state
	/// </summary>
	public class LED : DeviceUtilityLibrary.GUI.Basic.Rectangle {
    #region Properties
    private bool a_bActive = false;
    /// <summary>
    /// Setting Active repaints at once, because the lamp colour is chosen in OnPaintBackground.
    /// </summary>
    public bool Active  { get {return a_bActive;} set {a_bActive = value; Invalidate();} }
    
    private Color a_oActiveColor;
    /// <summary>
    /// Changing ActiveColor does not repaint; the new colour shows on the next paint.
    /// </summary>
    public Color ActiveColor { get {return a_oActiveColor;} set {a_oActiveColor = value;} }
    /// <summary>
    /// The inactive colour is the control's BackColor, so setting one changes the other.
    /// </summary>
    public Color InactiveColor { get {return BackColor;} set {BackColor = value;} }
    #endregion
    
    #region Methods
    public LED() {}
    
    public void toggle() {Active = a_bActive?false:true;}
    #endregion
    
    #region Events
    protected override void Dispose(bool disposing) {
      base.Dispose(disposing);
    }
    
    /// <summary>
    /// Fills the whole control with the colour for the current state; the inherited OnPaint then
    /// draws the border over it.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e) {
      if (a_bActive)
        e.Graphics.Clear(a_oActiveColor);
      else
        e.Graphics.Clear(BackColor);
    }
    #endregion
	}
}
