/*
 * Draws a Windows Forms bar meter: a linear scale beside a bar whose length shows a value, with an
 * optional caption, a numeric readout and low and high alarm colours. Assigning Value converts the
 * input to a double, averages one-dimensional arrays, clamps the result to the scale range and
 * then invalidates. Each paint fills the background and border, then takes the caption, readout
 * and scale-plus-bar areas in turn from a shrinking rectangle, and picks a vertical or horizontal
 * layout from the shape that is left. The layout methods store the scale and bar rectangles in
 * fields that CalculateBarPosition reads, so the bar-drawing methods only get correct pixel
 * positions when called after those fields are set in the same paint. Quick draw mode paints solid
 * blocks; otherwise the bar is a stripe pattern.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Dratalin.HMI 
{
	/// <summary>
	/// Summary description for BarMeter.
	/// </summary>
	public class BarMeter : System.Windows.Forms.Control
	{
		/// <summary>
		/// Last value assigned through Value, already clamped to the scale range when conversion
		/// succeeded; the bar length is drawn from it.
		/// </summary>
		protected double				m_value;
		/// <summary>
		/// Copied from m_value at the end of every non-null Value assignment; the readout text is
		/// formatted from this copy.
		/// </summary>
		protected double				m_internalValue;
		protected Caption				m_caption;
        protected ReadOnlyDisplay       m_displayValue;
		/// <summary>
		/// Supplies MinValue, MaxValue and the alarm settings, which feed both the clamping in
		/// Value and the bar geometry.
		/// </summary>
		protected AlarmedLinearScale	m_scale;

		/// <summary>
		/// Recomputed by DrawVerticalBar or DrawHorizontalBar on each paint and read back by
		/// CalculateBarPosition, so both must be set before any bar position is computed.
		/// </summary>
		protected Rectangle				m_scaleRectangle;
		protected Rectangle				m_barRectangle;
		/// <summary>
		/// Set by OnResize from the control's aspect; OnPaint uses it only to choose how far to
		/// shrink the inner area, while the bar direction comes from that area's own shape.
		/// </summary>
		protected Orientation			m_orientation;
		/// <summary>
		/// End point of the bar from the most recent bar draw.
		/// </summary>
		protected Point					m_barPosition;
		protected Color					m_barColor;
		/// <summary>
		/// Fills the bar rectangle before the bar is drawn, so it shows through the gaps between
		/// stripes and past the bar's end.
		/// </summary>
		protected Color					m_barBackColor = Color.Silver;

		protected Region m_updateRgn = null;

		/// <summary>
		/// Fixed3D draws the bottom and right edges in m_BorderShadowColor; any other style except
		/// None draws all four edges in m_BorderColor.
		/// </summary>
		protected BorderStyle			m_BorderStyle   = BorderStyle.Fixed3D;
		protected Color					m_BorderColor   = Color.Black;
		protected Color					m_BorderShadowColor = Color.LightGray;
		/// <summary>
		/// Edge thickness in pixels; OnPaint also shrinks the drawing area by this much on each
		/// side.
		/// </summary>
		protected short					m_BorderSize	= 1;

		/// <summary>
		/// When true the bar is painted as solid blocks by DrawQuickBarV or DrawQuickBarH instead
		/// of stripes.
		/// </summary>
		protected bool					m_QuickDrawMode	= false;
		/// <summary>
		/// Stays false until the control gets a size other than 200 x 200 or is painted once; the
		/// first paint while false forces 60 x 200.
		/// </summary>
		protected bool					m_sizeInit		= false;
		private System.ComponentModel.Container components = null;

		#region Public Enums
		protected enum Orientation :int {Horizontal=0, Veritcal};
		#endregion
		
		/// <summary>
		/// Builds the caption, readout and scale with their starting colours, label font and
		/// precision, then starts the value at the scale's MinValue so the bar begins at the low
		/// end.
		/// </summary>
		public BarMeter()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			m_caption			= new Caption();

			m_displayValue			            = new ReadOnlyDisplay();
            m_displayValue.Visible              = true;
			m_scale				                = new AlarmedLinearScale(AxisPlacement.Left);
			m_scale.LabelsVisible				= true;
			m_scale.LabelPrecision				= 0;
			m_scale.LabelFont					= new Font("Arial",8f, FontStyle.Regular);
			m_scale.LowAlarmColor				= Color.Lime;
			m_scale.HighAlarmColor				= Color.Red;
			m_orientation						= Orientation.Veritcal;
			m_barColor							= Color.Aqua;
			m_value = m_internalValue			= (double) m_scale.MinValue;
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

		private void InitializeComponent()
		{
			// 
			// BarMeter
			// 
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Keeps the control at least 20 x 20, picks the orientation from whichever side is longer,
		/// and repaints.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			// the control must be at least 20 pixels on a side
			//
			Height	= Math.Max(Height,20);
			// Raising Height or Width here raises another resize; that pass finds both at least 20
			// and leaves them alone.
			Width	= Math.Max(Width,20);

			// determine the orientation for the bar meter
			if (Height > Width)
				m_orientation = Orientation.Veritcal;
			else
				m_orientation = Orientation.Horizontal;

			// if the control is resized we have effectively initialized it
			if (!(Height == 200 && Width == 200))
				m_sizeInit = true;

			// The 200 x 200 test above does not count that size as sized, so the first paint can
			// still apply its 60 x 200 default. Refresh paints synchronously, so the new
			// orientation is used at once.
			Refresh();
		}

		/// <summary>
		/// Left empty because OnPaint fills the whole client area with BackColor itself as its
		/// first step.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// this is a kill attempt at removing flicker
			// this function can't trigger a refresh!
		}

		/// <summary>
		/// Draws in a fixed order: background, border, caption, readout sizing, scale and bar, then
		/// readout text, so the text lands on top. Each step removes its strip from
		/// drawingRectangle before the next. Any exception in these steps is swallowed and the
		/// whole client area is painted with BackColor.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (!m_sizeInit)   // if we haven't sized this control yet, make it look nice!
			{
				// Changing Size here runs OnResize, which keeps m_sizeInit true and selects the
				// vertical orientation for this taller-than-wide shape.
				this.Size = new Size(60,200);	// make it 60 wide x 200 tall...typical use
				m_sizeInit = true;
			}
			
			Rectangle				clientRectangle = ClientRectangle;
			// All drawing goes to pb.Graphics; pb.Flush runs once after the try and catch, so the
			// fallback fill is flushed too.
			PaintBuffer				pb				= new PaintBuffer(e, clientRectangle);
			Graphics				g			= pb.Graphics;
			// fillBrush is replaced several times below; each replacement disposes the previous
			// brush first, and the last one is disposed after the catch.
			SolidBrush				fillBrush		= new SolidBrush(this.BackColor);

			try
			{
				// fill in the background
				g.FillRectangle (fillBrush, clientRectangle);

				// draw the border last because the border stype might let the background fill over it
				Rectangle borderRectangle = clientRectangle;
				// drawingRectangle is the area that shrinks for caption, readout, scale and bar;
				// borderRectangle keeps the full client area.
				Rectangle drawingRectangle = clientRectangle;

				// paint the border
				if (m_BorderStyle != BorderStyle.None)
				{
					fillBrush.Dispose();
					fillBrush = new SolidBrush(m_BorderColor);
					// Top and left edges always use m_BorderColor.
					g.FillRectangle (fillBrush, borderRectangle.Left, borderRectangle.Top, borderRectangle.Width, m_BorderSize);	// top
					g.FillRectangle (fillBrush, borderRectangle.Left, borderRectangle.Top, m_BorderSize, borderRectangle.Height);	// left
					// Only Fixed3D swaps to the shadow colour, so FixedSingle draws all four edges
					// in the border colour.
					if (m_BorderStyle == BorderStyle.Fixed3D)
					{
						fillBrush.Dispose();
						fillBrush = new SolidBrush(m_BorderShadowColor);
					}
					g.FillRectangle (fillBrush, borderRectangle.Left, borderRectangle.Bottom - m_BorderSize, borderRectangle.Width, m_BorderSize);	// botton
					g.FillRectangle (fillBrush, borderRectangle.Right - m_BorderSize, borderRectangle.Top + m_BorderSize, m_BorderSize, borderRectangle.Height - m_BorderSize);	// right
					// Example: a 60 x 200 client area with BorderSize 1 leaves 58 x 198 starting
					// at (1, 1).
					drawingRectangle.Inflate(-m_BorderSize, -m_BorderSize);
				}

				// paint the caption
				if (m_caption.Visible)
				{
					// The caption takes a full-width strip at the top or bottom of the area inside
					// the border.
					m_caption.Rectangle = CalculateCaptionRectangle(g, drawingRectangle);
					m_caption.Draw(g, m_caption.Rectangle);
					// adjust the drawing rectangle
					drawingRectangle.Height -= m_caption.Rectangle.Height;
					// A top caption also moves the area down by its height; a bottom caption only
					// shortens it.
					if (m_caption.Placement == CaptionPlacement.Top)
						drawingRectangle.Offset(0, m_caption.Rectangle.Height);
				}

				// paint the value
				string valString = GetDisplayValue(m_internalValue);
				if (m_displayValue.Visible)
				{
					// The readout strip comes from the bottom of what is left, so the scale and
					// bar sit above it. The rest is then shrunk by 6 pixels per side, or 12 left
					// and right when m_orientation is Horizontal, and whichever of its height and
					// width is larger picks DrawVerticalBar or DrawHorizontalBar.
					m_displayValue.Rectangle = CalculateValueRectangle(g, drawingRectangle, m_caption.Rectangle, valString);
					m_displayValue.Rectangle.Offset(0,-2);
					// adjust the drawing rectangle
					drawingRectangle.Height -= m_displayValue.Rectangle.Height;
				}

				// adjust the drawing rectangle so the scale has the proper appearance
				if (m_orientation == Orientation.Veritcal)
					drawingRectangle.Inflate(-6,-6);
				else
					drawingRectangle.Inflate(-12,-6);

				// paint the scale and the bar
				if (drawingRectangle.Height > drawingRectangle.Width)
					DrawVerticalBar(g, drawingRectangle);
				else
					DrawHorizontalBar(g, drawingRectangle);

				// paint the value
				if (m_displayValue.Visible)
				{
					// An empty readout rectangle skips the text draw.
					if (m_displayValue.Rectangle != Rectangle.Empty)
					{
						m_displayValue.Draw(g, m_displayValue.Rectangle, valString);
					}
				}
			}
			catch
			{
				// somehow we had an exception...just fill in the client area:
				fillBrush.Dispose();
				// The fallback covers the whole ClientRectangle, hiding anything partly drawn
				// before the exception.
				fillBrush = new SolidBrush (this.BackColor);
				g.FillRectangle (fillBrush, ClientRectangle);
			}
			
			// dispose of resources:
			fillBrush.Dispose();
			pb.Flush();
		}

		#region Properties:
		/// <summary>
		/// This changes the value that the bar meter will display.
		/// This control property should support reads and assignments from any data application.
		/// </summary>
		public object Value
		{
			// Returns the stored double boxed as an object.
			get
			{
				return m_value;
			}
			set
			{
				// A null assignment changes nothing and does not repaint.
				if (value != null)
				{
					Type t = value.GetType();
					if (t.IsArray) // if its an array, we should derive the value
					{
						Array aValue	= value as Array;
						int rank		= aValue.Rank;
						if (rank == 1)
						{
							// The average divides by the full length n even when summing stopped
							// early, so an object array {10, "x", 30} gives 10 / 3, about 3.33.
							int n= aValue.Length;
							double total = 0.0;
							// Only one-dimensional arrays are averaged, and the average is clamped
							// to the scale like single values. An empty array keeps the previous
							// value.
							for (int i=0; i<n; i++) // loop around the array and sum all the values
							{
								// you can't have exceptions thrown in the window handler code so you have to do this
								// heirarchy of try/catch blocks...
								try
								{
									total += (double) System.Convert.ChangeType(aValue.GetValue(i), TypeCode.Double);
								}
								catch
								{
									// stop summing at the first value that is not convertible
									break;
								}
							}
							// The clamp bounds are the smaller and larger of MinValue and
							// MaxValue, so on a reversed scale running from 100 down to 0 an
							// average of 150 becomes 100.
							if (n > 0)
								m_value = Math.Min(Math.Max(total / n, (double) Math.Min(m_scale.MinValue, m_scale.MaxValue)),
									(double) Math.Max(m_scale.MinValue, m_scale.MaxValue));
						}
						else
						{
							// we can derive multi-dimensional array information eventually, but not now

						}
					}
					else 
					{
						// this is not an array, so we should just convert it to the right type and move on
						try
						{
							// When ChangeType throws, m_value keeps its old value, yet the steps
							// after this block still copy it and repaint.
							m_value = (double) System.Convert.ChangeType(value, TypeCode.Double);
							// P is 1 for a rising scale and -1 for a falling one; multiplying both
							// sides by P makes one pair of tests clamp either way. With MinValue
							// 100 and MaxValue 0, P is -1: 150 gives -150 < -100 and becomes 100,
							// and -5 gives 5 > 0 and becomes 0.
							decimal P = (m_scale.MinValue < m_scale.MaxValue)?1:-1;
							if (((float)P*m_value) < (double) (P * m_scale.MinValue))
								m_value = (double) m_scale.MinValue;
							if (((float)P*m_value) > (double) (P * m_scale.MaxValue))
								m_value = (double) m_scale.MaxValue;
						}
						catch
						{
							// the value is not convertible, so the previous value is kept
						}
					}
					
					// Reached also after a failed conversion or a multi-dimensional array, so
					// those still repaint with the unchanged value.
					m_internalValue = m_value;
					// The whole control is repainted, because the readout is sized to the new text
					// and may be wider than the areas of the last paint.
					Invalidate ();
				}
			}
		}

		public BorderStyle BorderStyle
		{
			get {return m_BorderStyle;}
			set 
			{
				m_BorderStyle = value;
				Refresh();
			}
		}
		public Color BorderColor
		{
			get {return m_BorderColor;}
			set
			{
				m_BorderColor = value;
				Refresh();
			}
		}
		public Color BorderShadowColor
		{
			get {return m_BorderShadowColor;}
			set 
			{
				m_BorderShadowColor = value;
				Refresh();
			}
		}
		/// <summary>
		/// The same value sets edge thickness and how far OnPaint shrinks the drawing area, so
		/// changing it moves the whole layout.
		/// </summary>
		public short BorderSize
		{
			get {return m_BorderSize;}
			set
			{
				m_BorderSize = value;
				Refresh();
			}
		}

		public override Font Font
		{
			get {return base.Font;}
			set
			{
				base.Font = value;
                // Passes the new size relative to 9 points to GraphicsHelper; a 13.5 point font
                // gives 1.5.
                GraphicsHelper.SetFontRatio(base.Font.Size / 9d);
			}
		}

		public Color CaptionColor
		{
			get {return m_caption.Color;}
			set 
			{
				m_caption.Color = value;
				Refresh();
			}
		}

		public Font CaptionFont
		{
			get {return m_caption.Font;}
			set 
			{
				m_caption.Font = value;
				Refresh();
			}
		}
        
		public CaptionPlacement CaptionPlacement
		{
			get {return m_caption.Placement;}
			set 
			{
				m_caption.Placement = value;
				Refresh();
			}
		}

		public string CaptionText
		{
			get {return m_caption.Text;}
			set 
			{
				m_caption.Text = value;
				Refresh();
			}
		}

		public bool CaptionVisible
		{
			get {return m_caption.Visible;}
			set 
			{
				m_caption.Visible = value;
				Refresh();
			}
		}

		public Color DisplayValueColor
		{
			get {return m_displayValue.Color;}
			set 
			{
				m_displayValue.Color = value;
				Refresh();
			}
		}

		public Font DisplayValueFont
		{
			get {return m_displayValue.Font;}
			set 
			{
				m_displayValue.Font = value;
				Refresh();
			}
		}
        
		/// <summary>
		/// Number of decimals in the readout; GetDisplayValue turns 2 into the format {0:f2}.
		/// </summary>
		public int DisplayValuePrecision
		{
			get {return m_displayValue.Precision;}
			set 
			{
				m_displayValue.Precision = value;
				Refresh();
			}
		}

		public bool DisplayValueVisible
		{
			get {return m_displayValue.Visible;}
			set 
			{
				m_displayValue.Visible = value;
				Refresh();
			}
		}
        
		/// <summary>
		/// Changing the range repaints but does not clamp the stored value again, so a value
		/// outside the new range is drawn from its unclamped position.
		/// </summary>
		public decimal MaxValue
		{
			get {return m_scale.MaxValue;}
			set 
			{
				m_scale.MaxValue = value;
				Refresh();
			}
		}

		public decimal MinValue
		{
			get {return m_scale.MinValue;}
			set 
			{
				m_scale.MinValue = value;
				Refresh();
			}
		}

		public bool QuickDrawMode
		{
			get {return m_QuickDrawMode;}
			set 
			{
				m_QuickDrawMode = value;
				Refresh();
			}
		}

		public Font LabelFont
		{
			get {return m_scale.LabelFont;}
			set 
			{
				m_scale.LabelFont = value;
				Refresh();
			}
		}

		public int LabelPrecision
		{
			get {return m_scale.LabelPrecision;}
			set 
			{
				m_scale.LabelPrecision = value;
				Refresh();
			}
		}

		public Color TickLabelColor
		{
			get {return m_scale.TickLabelColor;}
			set 
			{
				m_scale.TickLabelColor = value;
				Refresh();
			}
		}

		public int MajorTickCount
		{
			get {return m_scale.MajorTickCount;}
			set 
			{
				m_scale.MajorTickCount = value;
				Refresh();
			}
		}

		public int MinorTickCount
		{
			get {return m_scale.MinorTickCount;}
			set 
			{
				m_scale.MinorTickCount = value;
				Refresh();
			}
		}

		public Color MajorTickColor
		{
			get {return m_scale.MajorTickColor;}
			set 
			{
				m_scale.MajorTickColor = value;
				Refresh();
			}
		}

		public Color MinorTickColor
		{
			get {return m_scale.MinorTickColor;}
			set 
			{
				m_scale.MinorTickColor = value;
				Refresh();
			}
		}

		public Color BarColor
		{
			get {return m_barColor;}
			set 
			{
				m_barColor = value;
				Refresh();
			}
		}

		public Color BarBackColor
		{
			get {return m_barBackColor;}
			set 
			{
				m_barBackColor = value;
				Refresh();
			}
		}

		public bool LowAlarmEnable
		{
			get {return m_scale.LowAlarmEnable;}
			set 
			{
				m_scale.LowAlarmEnable = value;
				Refresh();
			}
		}

		public bool HighAlarmEnable
		{
			get {return m_scale.HighAlarmEnable;}
			set 
			{
				m_scale.HighAlarmEnable = value;
				Refresh();
			}
		}

		/// <summary>
		/// Alarm values are in scale units; CalculateBarPosition turns them into the pixel levels
		/// where the bar colour changes.
		/// </summary>
		public double LowAlarmValue
		{
			get {return m_scale.LowAlarmValue;}
			set 
			{
				m_scale.LowAlarmValue = value;
				Refresh();
			}
		}
        
		public double HighAlarmValue
		{
			get {return m_scale.HighAlarmValue;}
			set 
			{
				m_scale.HighAlarmValue = value;
				Refresh();
			}
		}
        
		public Color LowAlarmColor
		{
			get {return m_scale.LowAlarmColor;}
			set
			{
				m_scale.LowAlarmColor = value;
				Refresh();
			}
		}

		public Color HighAlarmColor
		{
			get {return m_scale.HighAlarmColor;}
			set
			{
				m_scale.HighAlarmColor = value;
				Refresh();
			}
		}
		
		/// <summary>
		/// Replacing the scale drops the settings the constructor gave the old one; later paints
		/// use the new scale's range and alarms.
		/// </summary>
		internal AlarmedLinearScale LinearScale
		{
			get {return m_scale;}
			set {m_scale = value;}
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// Height is the caption text height plus 2. Example: text 13 pixels high in a 58 x 198
		/// area at (1, 1) with bottom placement gives height 15 and Y = 199 - 15 - 1 = 183; top
		/// placement gives Y = 2.
		/// </summary>
		protected Rectangle CalculateCaptionRectangle(Graphics g, Rectangle clientRectangle)
		{
			SizeF	sizef = GraphicsHelper.GetLabelSize(g, m_caption.Text, m_caption.Font);

			int		barHeight = (int) sizef.Height + 2;
			Rectangle rv = Rectangle.Empty;

			rv.X		= clientRectangle.X;
			rv.Y		= clientRectangle.Y;
			rv.Width	= clientRectangle.Width;
            
			if (m_caption.Placement == CaptionPlacement.Top)
			{
				rv.Offset(0,1);
			}
			else
			{
				rv.Y = clientRectangle.Bottom - barHeight;
				rv.Offset(0,-1);
			}

			rv.Height	= barHeight;

			return rv;
		}

		/// <summary>
		/// Builds a composite format from the readout precision; precision 2 gives {0:f2}, so
		/// 3.14159 becomes "3.14", and precision 0 gives "3".
		/// </summary>
		protected string GetDisplayValue(double value)
		{
			string format	= string.Format("0:f{0}", m_displayValue.Precision);
			string format2  = "{" + format + "}";
			return string.Format(format2, value);
		}

		/// <summary>
		/// Sets the scale to Left placement before drawing, which is what makes
		/// CalculateBarPosition map values along the height. The scale strip takes the left side
		/// and the bar fills the rest, two pixels to its right.
		/// </summary>
		protected void DrawVerticalBar(Graphics g, Rectangle drawingRectangle)
		{
			//initialize and draw the linear scale
			m_scale.Placement = AxisPlacement.Left;
			m_scaleRectangle = drawingRectangle;
			float scaleWidth;
			SizeF size = m_scale.GetMaxLabelSizeF(g);
			if (m_scale.LabelsVisible)
				scaleWidth = 1.1f * size.Width; // allow 10% of a percent of space
			else
				scaleWidth = 2;

			// Width is 1.1 times the widest label plus half a label height; labels 20 wide and 12
			// high give 22 + 6 = 28 pixels.
			m_scaleRectangle.Width = (int) (scaleWidth + 0.5 * size.Height);
			// The scale loses 7 pixels top and bottom and the bar below loses 5; the bar methods
			// take 2 more, so the bar's drawn span lines up with the scale's.
			m_scaleRectangle.Inflate(0,-7);
			m_scale.Draw(g, m_scaleRectangle);

			// initialize and draw the bar
			// left value is at the right of the scale rectangle + 2
			// width is a weird calculation from the total width minus the scale width + 2
			m_barRectangle		 = drawingRectangle;
			m_barRectangle.X	 = m_scaleRectangle.Right + 2; 
			m_barRectangle.Width = drawingRectangle.Width - m_scaleRectangle.Width - 2;
			m_barRectangle.Inflate(0,-5);

			SolidBrush brush = new SolidBrush(m_barBackColor);
			
			// draw 3d border
			g.FillRectangle(brush, m_barRectangle);
			// Top and left bar edges use the border colour and bottom and right use the shadow
			// colour, giving a sunken look whatever m_BorderStyle is.
			Pen borderPen = new Pen (m_BorderColor);
			g.DrawLine (borderPen, m_barRectangle.Left,  m_barRectangle.Top,	m_barRectangle.Right, m_barRectangle.Top);
			g.DrawLine (borderPen, m_barRectangle.Left,  m_barRectangle.Top,	m_barRectangle.Left,  m_barRectangle.Bottom);
			borderPen.Dispose();
			borderPen = new Pen (m_BorderShadowColor);
			g.DrawLine (borderPen, m_barRectangle.Left,  m_barRectangle.Bottom,	m_barRectangle.Right, m_barRectangle.Bottom);
			g.DrawLine (borderPen, m_barRectangle.Right, m_barRectangle.Top,	m_barRectangle.Right, m_barRectangle.Bottom);

			if (m_QuickDrawMode)
				DrawQuickBarV(g, m_barRectangle, m_value, m_scale.LowAlarmColor, m_scale.HighAlarmColor, m_barColor);
			else
				DrawBarV(g, m_barRectangle, m_value, m_scale.LowAlarmColor, m_scale.HighAlarmColor, m_barColor);

			brush.Dispose();
			borderPen.Dispose();
		}

		/// <summary>
		/// Draws the bar as horizontal stripes from the bar bottom up to the value's level, each
		/// stripe coloured by the alarm zone it is in.
		/// </summary>
		protected void DrawBarV(Graphics g, Rectangle barRectangle, double value, Color lowColor, Color highColor, Color normalColor)
		{
			// adjust the height so the bar draws nicely:
			barRectangle.Inflate(0,-2);
			//calculate bar position with height parameter
			m_barPosition			= CalculateBarPosition(value);
			// Alarm values outside the scale map above or below the scale rectangle, which is why
			// the level lines below are drawn only when inside the bar.
			int lowBarLevel			= CalculateBarPosition(m_scale.LowAlarmValue).Y;
			int highBarLevel		= CalculateBarPosition(m_scale.HighAlarmValue).Y;
            
			Point					rc				= Point.Empty;
			Point					rc2				= Point.Empty;

			rc.X					= barRectangle.Left + 2;
			rc.Y					= barRectangle.Bottom;
			rc2.X					= barRectangle.Right - 2;
			rc2.Y					= rc.Y;

			Pen blackPen				= new Pen (Color.Black);
			Pen normalPen				= new Pen (normalColor);
			Pen lowPen					= new Pen (lowColor);
			Pen highPen					= new Pen (highColor);

			if (m_scale.LowAlarmEnable && lowBarLevel < rc.Y)
			{
				g.DrawLine(lowPen, rc.X, lowBarLevel, rc2.X, lowBarLevel);
			}
			if (m_scale.HighAlarmEnable && highBarLevel > barRectangle.Top)
			{
				g.DrawLine(highPen, rc.X, highBarLevel, rc2.X, highBarLevel);
			}

			// Each pass draws a coloured line, a black line one pixel above it and then leaves a
			// two-pixel gap, a period of 3. Example: from bottom 190 to a bar level of 100 the
			// coloured lines fall at 190, 187 and so on to 100, 31 in all.
			while (rc.Y >= m_barPosition.Y)
			{
				// The low test comes first, so where the low and high zones overlap the stripe is
				// low colour.
				if (m_scale.LowAlarmEnable && rc.Y >= lowBarLevel) // then this is a low alarm
				{
					g.DrawLine(lowPen, rc.X, rc.Y, rc2.X, rc2.Y);
					rc.Y--;
					rc2.Y--;
					g.DrawLine(blackPen, rc.X, rc.Y, rc2.X, rc2.Y);
					rc.Y -= 2;
					rc2.Y -= 2;
				}
				else if (m_scale.HighAlarmEnable && rc.Y <= highBarLevel) // then this is a high alarm
				{
					g.DrawLine(highPen, rc.X, rc.Y, rc2.X, rc2.Y);
					rc.Y--;
					rc2.Y--;
					g.DrawLine(blackPen, rc.X, rc.Y, rc2.X, rc2.Y);
					rc.Y -= 2;
					rc2.Y -= 2;
				}
				else // this is normal
				{
					g.DrawLine(normalPen, rc.X, rc.Y, rc2.X, rc2.Y);
					rc.Y--;
					rc2.Y--;
					g.DrawLine(blackPen, rc.X, rc.Y, rc2.X, rc2.Y);
					rc.Y -= 2;
					rc2.Y -= 2;
				}
			}

			blackPen.Dispose();
			normalPen.Dispose();
			lowPen.Dispose();
			highPen.Dispose();
		}

		/// <summary>
		/// Same colour zones as DrawBarV, painted as at most three solid rectangles stacked from
		/// the bottom: low colour below the low level, normal colour up to the high level, high
		/// colour above it.
		/// </summary>
		protected void DrawQuickBarV(Graphics g, Rectangle barRectangle, double value, Color lowColor, Color highColor, Color normalColor)
		{
			// adjust the height so the bar draws nicely:
			barRectangle.Inflate(0,-2);
			//calculate bar position with height parameter
			m_barPosition			= CalculateBarPosition(value);

			int barY				= m_barPosition.Y;
			int lowBarLevel			= CalculateBarPosition(m_scale.LowAlarmValue).Y;
			int highBarLevel		= CalculateBarPosition(m_scale.HighAlarmValue).Y;

			int barX				= barRectangle.Left + 2;
			int barWidth			= barRectangle.Right - barX;
			int barBottom			= barRectangle.Bottom;

			SolidBrush normalBrush = null;
            
			// With no alarms enabled the whole bar, bottom to value, is one normal-colour block.
			if ((!m_scale.LowAlarmEnable) && (!m_scale.HighAlarmEnable))
			{
				normalBrush = new SolidBrush(normalColor);
				g.FillRectangle(normalBrush, barX, barY, barWidth, barBottom - barY);
			}
			else
			{
				if (m_scale.LowAlarmEnable)
				{
					// At or above the low alarm the zone under the low level is always low colour,
					// and the part above it is split further if the value passes the high alarm.
					if (value >= m_scale.LowAlarmValue)
					{
						SolidBrush lowBrush = new SolidBrush(lowColor);
						g.FillRectangle(lowBrush, barX, lowBarLevel, barWidth, barBottom - lowBarLevel);
						lowBrush.Dispose();

						// Past the high alarm with only the low alarm enabled, everything above
						// the low level stays normal colour.
						if (value > m_scale.HighAlarmValue)
						{
                            if (m_scale.HighAlarmEnable)
							{
								normalBrush = new SolidBrush(normalColor);
								g.FillRectangle(normalBrush, barX, highBarLevel, barWidth, lowBarLevel-highBarLevel);
								normalBrush.Dispose();
								normalBrush = new SolidBrush(highColor);
								g.FillRectangle(normalBrush, barX, barY, barWidth, highBarLevel-barY);
							}
							else
							{
								normalBrush = new SolidBrush(normalColor);
								g.FillRectangle(normalBrush, barX, barY, barWidth, lowBarLevel - barY);
							}
						}
						else
						{
							normalBrush = new SolidBrush(normalColor);
							g.FillRectangle(normalBrush, barX, barY, barWidth, lowBarLevel - barY);
						}
					}
					else
					{
						// Below the low alarm the whole bar is low colour.
						normalBrush = new SolidBrush(lowColor);
						g.FillRectangle(normalBrush, barX, barY, barWidth, barBottom - barY);
					}
				}
				else
				{
					// there is no low alarm at all
					// just draw a high alarm
					if (value > m_scale.HighAlarmValue)
					{
						// Only the high alarm is enabled here, so there is no low zone and the bar
						// is normal colour up to the high level.
						normalBrush = new SolidBrush(normalColor);
						g.FillRectangle(normalBrush, barX, highBarLevel, barWidth, barBottom - highBarLevel);
						normalBrush.Dispose();
						normalBrush = new SolidBrush(highColor);
						g.FillRectangle(normalBrush, barX, barY, barWidth, highBarLevel-barY);
					}
					else // just normal
					{
						normalBrush = new SolidBrush(normalColor);
						g.FillRectangle(normalBrush, barX, barY, barWidth, barBottom - barY);
					}
				}

				// draw the alarm levels
				// draw the low alarm level:
				if (m_scale.LowAlarmEnable && lowBarLevel < barBottom)
				{
					// Level lines are drawn after the fills so they show on top, and only when
					// they fall inside the bar.
					using (Pen alarmPen = new Pen(lowColor))
						g.DrawLine(alarmPen, barX, lowBarLevel, barRectangle.Right - 2, lowBarLevel);
				}

				if (m_scale.HighAlarmEnable && highBarLevel > barRectangle.Top)
				{
					using (Pen alarmPen = new Pen(highColor))
						g.DrawLine(alarmPen, barX, highBarLevel, barRectangle.Right - 2, highBarLevel);
				}
			}

			// Every branch above leaves a brush in normalBrush, which this disposes; a new branch
			// must do the same.
			normalBrush.Dispose();
		}

		/// <summary>
		/// Sets the scale to Top placement so CalculateBarPosition maps values along the width; the
		/// scale strip runs across the top and the bar fills the rest, two pixels below it.
		/// </summary>
		protected void DrawHorizontalBar(Graphics g, Rectangle drawingRectangle)
		{
			//initialize and draw the linear scale
			m_scale.Placement = AxisPlacement.Top;
			m_scaleRectangle = drawingRectangle;
			int scaleHeight;
			SizeF size = m_scale.GetMaxLabelSizeF(g);
			if (m_scale.LabelsVisible)
				scaleHeight = (int) (1.5*size.Height); // cover space for a constant height multiple
			else
				scaleHeight = (int) (0.5*size.Height); // cover space for a constant height multiple

			// Scale height is 1.5 label heights with labels, 0.5 without; labels 12 high give 18
			// or 6 pixels.
			m_scaleRectangle.Height = scaleHeight;
			// As in the vertical layout, 7 pixels come off the scale's ends and 5 plus 2 off the
			// bar's, so the two spans line up.
			m_scaleRectangle.Inflate(-7,0);
			m_scale.Draw(g, m_scaleRectangle);

			// initialize and draw the bar
			m_barRectangle			 = drawingRectangle;
			m_barRectangle.Y		 = m_scaleRectangle.Bottom + 2; 
			m_barRectangle.Height	 = drawingRectangle.Height - m_scaleRectangle.Height - 2;
			m_barRectangle.Inflate(-5,0);

			SolidBrush brush = new SolidBrush(m_barBackColor);
			
			// draw 3d border
			g.FillRectangle(brush, m_barRectangle);
			Pen borderPen = new Pen (m_BorderColor);
			g.DrawLine (borderPen, m_barRectangle.Left,  m_barRectangle.Top,	m_barRectangle.Right, m_barRectangle.Top);
			g.DrawLine (borderPen, m_barRectangle.Left,  m_barRectangle.Top,	m_barRectangle.Left,  m_barRectangle.Bottom);
			borderPen.Dispose();
			borderPen = new Pen (m_BorderShadowColor);
			g.DrawLine (borderPen, m_barRectangle.Left,  m_barRectangle.Bottom,	m_barRectangle.Right, m_barRectangle.Bottom);
			g.DrawLine (borderPen, m_barRectangle.Right, m_barRectangle.Top,	m_barRectangle.Right, m_barRectangle.Bottom);

			if (m_QuickDrawMode)
				DrawQuickBarH(g, m_barRectangle, m_value, m_scale.LowAlarmColor, m_scale.HighAlarmColor, m_barColor);
			else
				DrawBarH(g, m_barRectangle, m_value, m_scale.LowAlarmColor, m_scale.HighAlarmColor, m_barColor);

			borderPen.Dispose();
			brush.Dispose();
		}

		/// <summary>
		/// Horizontal twin of DrawBarV: vertical stripes from the left edge rightward to the
		/// value's X, low colour at or left of the low level and high colour at or right of the
		/// high level.
		/// </summary>
		protected void DrawBarH(Graphics g, Rectangle barRectangle, double value, Color lowColor, Color highColor, Color normalColor)
		{
			// adjust the height so the bar draws nicely:
			barRectangle.Inflate(-2,0);
			//calculate bar position with height parameter
			m_barPosition			= CalculateBarPosition(value);
			int lowBarLevel			= CalculateBarPosition(m_scale.LowAlarmValue).X;
			int highBarLevel		= CalculateBarPosition(m_scale.HighAlarmValue).X;
            
			Point					rc				= Point.Empty;
			Point					rc2				= Point.Empty;

			rc.X					= barRectangle.Left;
			rc.Y					= barRectangle.Top + 2;
			rc2.X					= rc.X;
			rc2.Y					= barRectangle.Bottom - 2;

			Pen blackPen				= new Pen (Color.Black);
			Pen normalPen				= new Pen (normalColor);
			Pen lowPen					= new Pen (lowColor);
			Pen highPen					= new Pen (highColor);

			if (m_scale.LowAlarmEnable && lowBarLevel > rc.X)
			{
				g.DrawLine(lowPen, lowBarLevel, rc.Y, lowBarLevel, rc2.Y);
			}
			if (m_scale.HighAlarmEnable && highBarLevel < barRectangle.Right)
			{
				g.DrawLine(highPen, highBarLevel, rc.Y, highBarLevel, rc2.Y);
			}

			// Same period of 3 as the vertical stripes: coloured line, black line one pixel right,
			// two-pixel gap.
			while (rc.X <= m_barPosition.X)
			{
				if (m_scale.LowAlarmEnable && rc.X <= lowBarLevel) // then this is a low alarm
				{
					g.DrawLine(lowPen, rc.X, rc.Y, rc2.X, rc2.Y);
					rc.X++;
					rc2.X++;
					g.DrawLine(blackPen, rc.X, rc.Y, rc2.X, rc2.Y);
					rc.X += 2;
					rc2.X += 2;
				}
				else if (m_scale.HighAlarmEnable && rc.X >= highBarLevel) // then this is a high alarm
				{
						g.DrawLine(highPen, rc.X, rc.Y, rc2.X, rc2.Y);
						rc.X++;
						rc2.X++;
						g.DrawLine(blackPen, rc.X, rc.Y, rc2.X, rc2.Y);
						rc.X += 2;
						rc2.X += 2;
				}
				else // this is normal
				{
					g.DrawLine(normalPen, rc.X, rc.Y, rc2.X, rc2.Y);
					rc.X++;
					rc2.X++;
					g.DrawLine(blackPen, rc.X, rc.Y, rc2.X, rc2.Y);
					rc.X += 2;
					rc2.X += 2;
				}
			}

			blackPen.Dispose();
			normalPen.Dispose();
			lowPen.Dispose();
			highPen.Dispose();
		}

		/// <summary>
		/// Horizontal twin of DrawQuickBarV, with the zones laid left to right: low colour left of
		/// the low level, then normal, then high colour past the high level.
		/// </summary>
		protected void DrawQuickBarH(Graphics g, Rectangle barRectangle, double value, Color lowColor, Color highColor, Color normalColor)
		{
			// adjust the height so the bar draws nicely:
			barRectangle.Inflate(-2,0);
			//calculate bar position with height parameter
			m_barPosition			= CalculateBarPosition(value);

			int barX				= m_barPosition.X;
			int lowBarLevel			= CalculateBarPosition(m_scale.LowAlarmValue).X;
			int highBarLevel		= CalculateBarPosition(m_scale.HighAlarmValue).X;

			int barY				= barRectangle.Top + 2;

			int barHeight			= barRectangle.Bottom - barY;
			int barLeft				= barRectangle.Left;

			SolidBrush normalBrush = null;
            
			if ((!m_scale.LowAlarmEnable) && (!m_scale.HighAlarmEnable))
			{
				normalBrush = new SolidBrush(normalColor);
				g.FillRectangle(normalBrush, barLeft, barY, barX-barLeft, barHeight);
			}
			else
			{
				if (m_scale.LowAlarmEnable)
				{
					if (value >= m_scale.LowAlarmValue)
					{
						SolidBrush lowBrush = new SolidBrush(lowColor);
						g.FillRectangle(lowBrush, barLeft, barY, lowBarLevel-barLeft, barHeight);
						lowBrush.Dispose();

						if (value > m_scale.HighAlarmValue)
						{
							if (m_scale.HighAlarmEnable)
							{
								normalBrush = new SolidBrush(normalColor);
								g.FillRectangle(normalBrush, lowBarLevel, barY, highBarLevel-lowBarLevel, barHeight);
								normalBrush.Dispose();
								normalBrush = new SolidBrush(highColor);
								g.FillRectangle(normalBrush, highBarLevel, barY, barX-highBarLevel, barHeight);
							}
							else
							{
								normalBrush = new SolidBrush(normalColor);
								g.FillRectangle(normalBrush, lowBarLevel, barY, barX-lowBarLevel, barHeight);
							}
						}
						else
						{
							normalBrush = new SolidBrush(normalColor);
							g.FillRectangle(normalBrush, lowBarLevel, barY, barX-lowBarLevel, barHeight);
						}
					}
					else
					{
						normalBrush = new SolidBrush(lowColor);
						g.FillRectangle(normalBrush, barLeft, barY, barX-barLeft, barHeight);
					}
				}
				else
				{
					// there is no low alarm at all
					// just draw a high alarm
					if (value > m_scale.HighAlarmValue)
					{
						normalBrush = new SolidBrush(normalColor);
						g.FillRectangle(normalBrush, barLeft, barY, highBarLevel-barLeft, barHeight);
						normalBrush.Dispose();
						normalBrush = new SolidBrush(highColor);
						g.FillRectangle(normalBrush, highBarLevel, barY, barX-highBarLevel, barHeight);
					}
					else // just normal
					{
						normalBrush = new SolidBrush(normalColor);
						g.FillRectangle(normalBrush, barLeft, barY, barX-barLeft, barHeight);
					}
				}

				// draw the alarm levels
				// draw the low alarm level:
				if (m_scale.LowAlarmEnable && lowBarLevel > barLeft)
				{
					using (Pen alarmPen = new Pen(lowColor))
						g.DrawLine(alarmPen, lowBarLevel, barY, lowBarLevel, barRectangle.Bottom - 2);
				}

				if (m_scale.HighAlarmEnable && highBarLevel < barRectangle.Right)
				{
					using (Pen alarmPen = new Pen(highColor))
						g.DrawLine(alarmPen, highBarLevel, barY, highBarLevel, barRectangle.Bottom - 2);
				}
			}

			// As in DrawQuickBarV, each branch must leave a brush in normalBrush for this call.
			normalBrush.Dispose();
		}

		protected void DrawDisplayValue(Graphics g, Rectangle rc)
		{
		}

		/// <summary>
		/// Height is the text height plus 2. With a visible bottom caption the readout sits right
		/// above the caption; otherwise it sits at the bottom of the given area, which OnPaint has
		/// already cleared of a top caption.
		/// </summary>
		protected Rectangle CalculateValueRectangle(Graphics g, Rectangle clientRectangle, Rectangle captionRectangle, string value)
		{
			Rectangle rectangle			= Rectangle.Empty;
			SizeF size					= GraphicsHelper.GetLabelSize(g, value, m_displayValue.Font);
			int height					= (int) (size.Height) + 2;
			if (m_caption.Visible && captionRectangle != Rectangle.Empty)
			{
				if (m_caption.Placement == CaptionPlacement.Bottom)
				{
					rectangle.X		= captionRectangle.X;
					rectangle.Y		= captionRectangle.Top - height;
					rectangle.Width	= clientRectangle.Width;
					rectangle.Height= height;
					float overload	= 1.5f * GraphicsHelper.GetLabelSize(g, value, m_displayValue.Font).Width;
					// The width is cut to 1.5 times the text width and centred: a 58-pixel strip
					// with text 20 wide gives 30 and shrinks by 14 on each side.
					rectangle.Inflate(-(rectangle.Width-(int)overload)/2, 0);
					return rectangle;
				}
			}
			rectangle.X		= clientRectangle.X;
			rectangle.Y		= clientRectangle.Bottom - height;
			rectangle.Width	= clientRectangle.Width;
			rectangle.Height= height;
			float overload2	= 1.5f * GraphicsHelper.GetLabelSize(g, value, m_displayValue.Font).Width;
			rectangle.Inflate(-(rectangle.Width-(int)overload2)/2, 0);
			return rectangle;
		}

		/// <summary>
		/// Maps a scale value to a pixel point on the bar's centre line, measured along the scale
		/// rectangle, not the bar rectangle.
		/// </summary>
		protected Point CalculateBarPosition(double barValue)
		{
			double minVal = (double) m_scale.MinValue;
			double maxVal = (double) m_scale.MaxValue;
			// MinValue and MaxValue are converted to double first, so equal bounds give a division
			// by zero that yields infinity or NaN instead of an exception.
			double fraction = (barValue-minVal)/(maxVal-minVal);
			double position;
			// The choice follows the scale placement of the bar drawn last, which OnPaint picks from
			// the inner rectangle's shape.
			if (m_scale.Placement == AxisPlacement.Left) //vertical, rely on height
			{
				// Example: range 0 to 100, scale rectangle from Y 20 to 180, value 25: fraction
				// 0.25 gives 180 - 0.25 * 160 = 140.
				position				= m_scaleRectangle.Bottom - fraction * (m_scaleRectangle.Bottom - m_scaleRectangle.Top);
				Point positionPoint		= Point.Empty;
				positionPoint.X			= (m_barRectangle.Left + m_barRectangle.Right)/2;
				positionPoint.Y			= (int) position;
				return positionPoint;
			}

			// horizontal, rely on width
			position				= m_scaleRectangle.Left + fraction * (m_scaleRectangle.Right - m_scaleRectangle.Left);
			// Example: range 0 to 100, scale rectangle from X 10 to 210, value 25 gives 10 + 0.25
			// * 200 = 60.
			Point positionPoint2	= Point.Empty;
			positionPoint2.Y		= (m_barRectangle.Top + m_barRectangle.Bottom)/2;
			positionPoint2.X		= (int) position;
			return positionPoint2;
		}
		#endregion
	}
}
