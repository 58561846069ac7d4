using System;
using System.Drawing;

namespace Dratalin.HMI
{
  public class ReadOnlyDisplay : ViComponent
  {
    #region Member Variables

    protected bool m_bVisible; // Flag to set if the display is visible or not.
    protected Color m_color; // Value color is the default value
    protected Font m_font; // The font used to display the value.
    protected int m_precision; // Precision of the displayed value.
    protected Rectangle m_rectangle; // Area of the drawing window.
    internal Rectangle Rectangle; // The outer rectangle of the Readonlybox
    #endregion

    #region Construction

		/// <summary>
		/// Starts hidden with precision 0.
		/// </summary>
		public ReadOnlyDisplay()
		{
      m_bVisible = false;
			m_font = new Font("Arial", 8.0f, FontStyle.Regular);
			m_color = Color.Black;
      Rectangle = Rectangle.Empty;
		}

    /// <summary>
    /// Precision is stored here without the 0..5 clamp the setter applies. The font reference is
    /// kept as given.
    /// </summary>
    public ReadOnlyDisplay(bool visible, Font font, Color color, int precision)
    {
      m_bVisible = visible;
      m_font = font;
      m_color = color;
      m_precision = precision;
      Rectangle = Rectangle.Empty;
    }

    #endregion Construction

    # region Properties

    /// <summary>
    /// Flag to set if the display is visible or not.
    /// </summary>
    public bool Visible
    {
      // Each setter calls NotifyControl so the owning control can react to the change.
      set { m_bVisible = value; NotifyControl(); }
      get { return m_bVisible; }
    }

    /// <summary>
    /// Gets/sets the value base color.
    /// </summary>
    public Color Color
    {
      get { return m_color; }
      set { m_color = value; NotifyControl(); }
    }
    /// <summary>
    /// Gets/sets the font base font used for drawing the value.
    /// </summary>
    public Font Font
    {
      get { return m_font; }
      set { m_font = value; NotifyControl(); }
    }
     /// <summary>
    /// Gets or sets the float precision in decimals. Values range from 0 to 5 digits many.
    /// </summary>
    public virtual int Precision
    {
      // Clamped to 0..5, so 7 becomes 5 and -2 becomes 0. It notifies even when the value is
      // unchanged.
      set
      {
        m_precision = value;
        if (m_precision < 0)
          m_precision = 0;
        else if (m_precision > 5)
          m_precision = 5;

        NotifyControl();
      }
      get { return m_precision; }
    }

    # endregion Properties

    # region Implementation

    internal virtual void Draw(Graphics g, Rectangle textRectangle, string text)
    {
      // Draws nothing when hidden or for an empty string. A new brush is made and disposed on each
      // call.
      if (m_bVisible && (text != String.Empty))
      {
        SolidBrush brush = new SolidBrush(m_color);
        GraphicsHelper.DrawStringCenter(g, brush, textRectangle, text, m_font);
        brush.Dispose();
      }
    }
    #endregion  Implementation
  }
}
