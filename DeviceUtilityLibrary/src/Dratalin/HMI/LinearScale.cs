/*
 * Numeric axis scale drawn with GDI+. It holds a value range, major and minor tick counts,
 * colours, font and label precision, and turns them into TickLabel entries evenly spaced from
 * MinValue to MaxValue. Draw picks the left, top or bottom routine from the placement. Each
 * routine divides the given rectangle into equal minor and major intervals, draws the ticks,
 * records their pixel positions in the arrays exposed through internal properties, and then draws
 * the major labels from m_labels. Setters that affect label text rebuild the list through
 * UpdateLabels, so the labels stay in step with the range, the major tick count and the precision.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Dratalin.HMI;

namespace Dratalin.HMI
{

	//-----------------------------------------------------------------------------
	public class LinearScale
	{

		//-----------------------------------------------------------------------------
		// variables from scale

		protected decimal m_minValue;
		protected decimal m_maxValue;

		protected int m_majorTickCount;
		protected int m_minorTickCount;

		protected Color m_minorTickColor;
		protected Color m_majorTickColor;
		protected Color m_tickLabelColor;

		/// <summary>
		/// Holds one TickLabel per major position, including both ends, which is MajorTickCount + 2
		/// entries when UpdateLabels builds it; each draw routine reads the entries by index.
		/// </summary>
		protected ArrayList m_labels;
		protected bool m_bShowLabels;
		protected Font m_font;
		protected LabelFormat m_labelFormat;
		protected AxisPlacement m_placement;
		protected int m_labelPrecision;

        protected Rectangle m_rectangle;

		protected string[] m_propNames;

		/// <summary>
		/// Pixel positions of the ticks, reallocated by the matching draw routine on every call and
		/// null until that routine has run; DrawLeft fills the Y arrays, and DrawTop and DrawBottom
		/// fill the X arrays.
		/// </summary>
		protected float[] m_minorTickYValues;
		protected float[] m_majorTickYValues;
		protected float[] m_minorTickXValues;
		protected float[] m_majorTickXValues;

		/// <summary>
		/// When true, the MinValue and MaxValue setters refuse values that would invert the range
		/// and show a message box instead.
		/// </summary>
		protected bool m_bDesignMode;

		//-----------------------------------------------------------------------------
		// construct/destruct

		public LinearScale()
		{
			SetDefaultValues();
		}

		public LinearScale(AxisPlacement placement)
		{
			SetDefaultValues();
			m_placement = placement;
		}

		/// <summary>
		/// Unlike the other constructors, this one does not call SetDefaultValues, so placement
		/// keeps its enum default.
		/// </summary>
		public LinearScale(
			decimal minValue,
			decimal maxValue,
			int majTickCount,
			int minTickCount,
			Color majTickColor,
			Color minTickColor,
			Color tickLabelColor,
			Font font,
			int labelPrecision
			)
		{
			m_minValue = minValue;
			m_maxValue = maxValue;
			m_majorTickCount = majTickCount;
			m_minorTickCount = minTickCount;
			m_majorTickColor = majTickColor;
			m_minorTickColor = minTickColor;
			m_tickLabelColor = tickLabelColor;
			m_font = font;
			m_labelPrecision = labelPrecision;

			m_rectangle = new Rectangle( 0, 0, 10, 10 );
			m_labels = new ArrayList( 6 );
			UpdateLabels();

			m_bShowLabels = true;
			m_labelFormat = LabelFormat.Default;

			m_bDesignMode = false;
		}


		//-----------------------------------------------------------------------------

		public override String ToString()
		{
			return String.Empty;
		}

#region property methods

		public virtual decimal MinValue 
		{
			get { return m_minValue; }
			set 
			{
				// In design mode, a value that is not below MaxValue is refused with a message and
				// the old minimum kept. Outside design mode any value is stored, even one above
				// MaxValue, and UpdateLabels then counts the labels downwards.
				if ( m_bDesignMode )
				{
					if ( value < m_maxValue )
					{
						m_minValue = value;    
					}
					else
					{
						System.Windows.Forms.MessageBox.Show( "MinValue must be less than MaxValue", "Invalid Value");
					}
				}
				else
				{
					m_minValue = value; 
				}
				// The labels are rebuilt even when the new value was refused.
				UpdateLabels(); 
			}
		}

		public virtual decimal MaxValue 
		{
			get { return m_maxValue; }
			set 
			{ 
				if ( m_bDesignMode )
				{
					if ( value > m_minValue )
					{
						m_maxValue = value;    
					}
					else
					{
						System.Windows.Forms.MessageBox.Show( "MaxValue must be greater than MinValue", "Invalid Value");
					}
				}
				else
				{
					m_maxValue = value; 
				}
				UpdateLabels(); 
			}
		}

		public int MajorTickCount 
		{
			get { return m_majorTickCount; }
			set 
			{ 
				// A negative count is clamped to zero, which leaves only the two end labels.
				if ( value < 0 )
					m_majorTickCount = 0; 
				else
					m_majorTickCount = value; 

				UpdateLabels(); 
			}
		}

		public int MinorTickCount 
		{
			get { return m_minorTickCount; }
			set 
			{ 
				// Labels depend only on the major count, so nothing is rebuilt here; the new minor
				// count takes effect at the next draw.
				if ( value < 0 )
					m_minorTickCount = 0; 
				else
					m_minorTickCount = value;            
			}
		}

		public Color MinorTickColor 
		{
			get { return m_minorTickColor; }
			set { m_minorTickColor = value; }
		}

		public Color MajorTickColor 
		{
			get { return m_majorTickColor; }
			set { m_majorTickColor = value; }
		}

		public Color TickLabelColor 
		{
			get { return m_tickLabelColor; }
			set { m_tickLabelColor = value; }
		}

		public Font LabelFont 
		{
			get { return m_font; }
			set { m_font = value; }
		}

		public LabelFormat LabelFormat 
		{
			get { return m_labelFormat; }
			set { m_labelFormat = value; }
		}

		/// <summary>
		/// The setter replaces the whole list. The draw routines cast each entry to TickLabel and
		/// read indexes 0 through MajorTickCount + 1.
		/// </summary>
		public ArrayList Labels 
		{
			get { return m_labels; }
			set { m_labels = value; }
		}

		public int LabelPrecision 
		{
			get { return m_labelPrecision; }
			set 
			{ 
				// Values above 5 are stored as 5; smaller values pass through unchanged.
				m_labelPrecision = Math.Min( value, 5 );
				UpdateLabels();
			}
		}

		public AxisPlacement Placement 
		{
			get { return m_placement; }
			set { m_placement = value; }
		}

		internal float[] MinorTickYValues 
		{
			get { return m_minorTickYValues; }
			set { m_minorTickYValues = value; }
		}

		internal float[] MajorTickYValues 
		{
			get { return m_majorTickYValues; }
			set { m_majorTickYValues = value; }
		}

		internal float[] MinorTickXValues 
		{
			get { return m_minorTickXValues; }
			set { m_minorTickXValues = value; }
		}

		internal float[] MajorTickXValues 
		{
			get { return m_majorTickXValues; }
			set { m_majorTickXValues = value; }
		}

		internal bool LabelsVisible 
		{
			get { return m_bShowLabels; }
			set { m_bShowLabels = value; }
		}

		internal bool DesignMode 
		{
			get { return m_bDesignMode; }
			set { m_bDesignMode = value; }
		}
#endregion

		//-----------------------------------------------------------------------------

		//-----------------------------------------------------------------------------
		internal virtual string[] GetNames()
		{
			return new string[]
				{
					"MinValue",
					"MaxValue",
					"MajorTickCount",
					"MinorTickCount",
					"LabelPrecision",
					"LabelFont",
					"MajorTickColor",
					"MinorTickColor",
					"TickLabelColor"
				};
		}

		//-----------------------------------------------------------------------------
		internal virtual void Draw(
			Graphics g, Rectangle rc)
		{
			// Any placement other than Left, Top or Bottom draws nothing.
			if (m_placement == AxisPlacement.Left)
                DrawLeft(g, rc);
			else if (m_placement == AxisPlacement.Top)
				DrawTop(g, rc);
			else if (m_placement == AxisPlacement.Bottom)
				DrawBottom(g, rc);
		}

		//-----------------------------------------------------------------------------
		// assumes axis is vertical oriented on left of chart

		//-----------------------------------------------------------------------------
		protected virtual void DrawLeft(
			Graphics g, Rectangle rc)
		{
			int majTkCnt = m_majorTickCount + 1;
			int minTkCnt = m_minorTickCount + 1;
			// With four major and four minor ticks, this gives 5 × 5 = 25 minor intervals, so the
			// loops below visit 26 minor positions and 6 major positions.
			int finalTkCnt = ( minTkCnt ) * ( majTkCnt );
			int index;
			float maxWid;

			// determine the height of a label
			//this is based on the height of 1 label
			int labelHeight;
			SizeF sf;
					
			// The first label's height sizes the ticks and label boxes, so the list must not be
			// empty; ArrayList throws on index 0 of an empty list.
			sf = GraphicsHelper.GetLabelSize( g, ( ( TickLabel ) m_labels[ 0 ] ).Label, m_font );

			labelHeight = ( int ) sf.Height;

			//get max width, for right justification
			maxWid = GetMaxLabelSize( g );
			
			float y = rc.Top;
			float yInc = ( float ) ( rc.Bottom - rc.Top ) / finalTkCnt;

			float xTkRight = rc.Right ;
			float xTkLeft = xTkRight - ( labelHeight / 4 ) + 1;

			Pen penMin = new Pen( m_minorTickColor );
			m_minorTickYValues = new float[ finalTkCnt + 1 ];

			for ( index = 0 ; index <= finalTkCnt; index++ ) 
			{
				m_minorTickYValues[ index ] = y;

				// Every (m_minorTickCount + 1)th position coincides with a major tick. With four
				// minor ticks, indexes 0, 5, 10, 15, 20 and 25 are recorded but not drawn, leaving
				// them to the major pass.
				if( index % ( m_minorTickCount + 1 ) != 0 )
                    g.DrawLine( penMin, ( int ) xTkRight, ( int ) y, ( int ) xTkLeft , ( int ) y );

				y += yInc;
			}

			yInc = ( float ) ( rc.Bottom - rc.Top ) / majTkCnt;
			y = rc.Top;

			xTkRight = rc.Right ;
			xTkLeft = xTkRight - ( labelHeight / 2 ) + 2;
			Pen penMaj = new Pen( m_majorTickColor );
			m_majorTickYValues = new float[ majTkCnt + 1 ];

			for( index = 0 ; index <= majTkCnt ; index++ ) 
			{
				m_majorTickYValues[ index ] = y;
				g.DrawLine( penMaj, ( int ) xTkRight, ( int ) y, ( int ) xTkLeft , ( int ) y ); 
				y += yInc;
			}

			// draw text
			if ( m_bShowLabels )
			{
				// Labels run upwards from the bottom because m_labels[0] holds MinValue; the
				// half-height offset centres each label on its major tick.
				y = rc.Bottom - labelHeight / 2;
				float x = rc.Left ;

				SolidBrush br = new SolidBrush( m_tickLabelColor );

				for( index = 0 ; index <= majTkCnt ; index++ ) 
				{ 
					TickLabel l = ( TickLabel ) m_labels[ index ];
					String s = l.Label;
					Rectangle rcPos = new Rectangle( ( int ) x, ( int ) y, ( int ) maxWid, labelHeight );
					GraphicsHelper.DrawStringRight( g, br, rcPos, s, m_font );
					y -= yInc;
				}

				br.Dispose();
				br = null;
			}

			penMin.Dispose();
			penMaj.Dispose();
		}

		//-----------------------------------------------------------------------------
		// assumes axis is horizontal oriented on top of chart

		//-----------------------------------------------------------------------------
		protected virtual void DrawTop(
			Graphics g, Rectangle rc)
		{
			int majTkCnt = m_majorTickCount + 1;
			int minTkCnt = m_minorTickCount + 1;

			int finalTkCnt = ( minTkCnt ) * ( majTkCnt );
			int index;
			float maxWid;

			//determine the height of a label
			//this is based on the height of 1 label
			int labelHeight;
			SizeF sf;
			
			sf = GraphicsHelper.GetLabelSize( g, ( ( TickLabel ) m_labels[ 0 ] ).Label, m_font );
			labelHeight = ( int ) sf.Height;

			//get max width, for right justification
			maxWid = GetMaxLabelSize( g );
			
			float x = rc.Left;
			float yBottom = rc.Bottom ;
			// Ticks rise from the bottom edge. With a 14-pixel label, integer division makes minor
			// ticks 2 pixels long (14 / 4 = 3, minus 1) and major ticks 5 pixels long (14 / 2 = 7,
			// minus 2).
			float yTop = yBottom - ( labelHeight / 4 ) + 1;

			float xInc = ( float ) ( rc.Right - rc.Left ) / finalTkCnt;

			Pen penMin = new Pen( m_minorTickColor );
			m_minorTickXValues = new float[ finalTkCnt + 1 ];

			for ( index = 0 ; index <= finalTkCnt; index++ ) 
			{
				m_minorTickXValues[ index ] = x;

				if( index % ( m_minorTickCount + 1 ) != 0 )
					g.DrawLine( penMin, ( int ) x, ( int ) yBottom, ( int ) x, ( int ) yTop );

				x += xInc;
			}

			xInc = ( float ) ( rc.Right - rc.Left ) / majTkCnt;
			x = rc.Left;

			yBottom = rc.Bottom ;
			yTop = yBottom - ( labelHeight / 2 ) + 2;

			Pen penMaj = new Pen( m_majorTickColor );
			m_majorTickXValues = new float[ majTkCnt + 1 ];

			for( index = 0 ; index <= majTkCnt ; index++ ) 
			{ 
				m_majorTickXValues[ index ] = x;
				g.DrawLine( penMaj, ( int ) x, ( int ) yBottom, ( int ) x, ( int ) yTop ); 
				x += xInc;
			}


			if ( m_bShowLabels )
			{

				// draw text
				x = rc.Left - maxWid / 2;
				float y = rc.Top;

				SolidBrush br = new SolidBrush( m_tickLabelColor );

				for( index = 0 ; index <= majTkCnt ; index++ ) 
				{
					TickLabel l = ( TickLabel )m_labels[ index ];
					String s = l.Label;

					Rectangle rcPos = new Rectangle( ( int ) x, ( int ) y, ( int ) maxWid, labelHeight );
					GraphicsHelper.DrawStringCenter( g, br, rcPos, s, m_font );
					x += xInc;
				}

				br.Dispose();
				br = null;
			}

			penMin.Dispose();
			penMin = null;

			penMaj.Dispose();
			penMaj = null;


		}

		//-----------------------------------------------------------------------------
		protected virtual void DrawBottom(
			Graphics g, Rectangle rc)
		{

			int majTkCnt = m_majorTickCount + 1;
			int minTkCnt = m_minorTickCount + 1;
			int finalTkCnt = ( minTkCnt ) * ( majTkCnt );
			int index;
			float maxWid;

			//determine the height of a label
			//this is based on the height of 1 label
			int labelHeight;
			SizeF sf;
			
			sf = GraphicsHelper.GetLabelSize( g, ( ( TickLabel ) m_labels[ 0 ] ).Label, m_font );
			labelHeight = ( int ) sf.Height;

			//get max width, for right justification
			maxWid = GetMaxLabelSize( g );

			// compute the x increment
			float xInc = ( float ) ( rc.Right - rc.Left ) / finalTkCnt;

			// position ticks relative to rectangle
			float x = rc.X;
			// Minor ticks start one label height below the top and rise a quarter label height,
			// using float division here. With a 14-pixel label they run from 14 to 10.5, which is
			// cast to 10.
			float yTop = rc.Y + labelHeight;
			float yBottom = yTop - ( labelHeight / 4f );// tick height

			//extract values from the scale
			m_minorTickXValues = new float[ finalTkCnt + 1 ];

			Pen penMin = new Pen( m_minorTickColor );
			Pen penMaj = new Pen( m_minorTickColor );

			// draw the tickmarks
			for ( index = 0 ; index <= finalTkCnt; index++ ) 
			{
				m_minorTickXValues[ index ] = x;

				if( index % ( m_minorTickCount + 1 ) != 0 )
                    g.DrawLine( penMin, ( int ) x, ( int ) yTop, ( int ) x , ( int ) yBottom );

				x += xInc;
			}

			x = rc.X;
			// Major ticks run from half a label height down from the top up to one pixel below it,
			// so they sit above the minor ticks.
			yTop = rc.Y + ( ( float ) labelHeight/ 2 );
			yBottom = rc.Y + 1; // tick height

			xInc = ( float ) ( rc.Right - rc.Left ) / majTkCnt;

			m_majorTickXValues = new float[ majTkCnt + 1 ];

			for( index = 0 ; index <= majTkCnt ; index++ ) 
			{ 
				m_majorTickXValues[ index ] = x;
				g.DrawLine( penMaj, ( int ) x, ( int ) yTop, ( int ) x, ( int ) yBottom ); 
				x += xInc;
			}

			// draw the bottom axis
			g.DrawLine( penMin, rc.Left, rc.Top + labelHeight, rc.Right, rc.Top + labelHeight );

			penMin.Dispose();
			penMin = null;

			penMaj.Dispose();
			penMaj = null;

			// Labels sit one label height above the rectangle's bottom. A label with a negative
			// value is skipped, but x still advances so the later labels stay aligned with their
			// ticks.
			if ( m_bShowLabels )
			{
				// draw the labels
				yTop = rc.Bottom - labelHeight;
				x = rc.X - maxWid / 2;

				SolidBrush br = new SolidBrush(m_tickLabelColor);

				for( index = 0 ; index <= majTkCnt ; index++ ) 
				{ 
					TickLabel l = ( TickLabel )m_labels[ index ];
					double d = l.Value;

					if ( d >= 0 )
					{
						String s = l.Label;
						Rectangle rcPos = new Rectangle( ( int ) x, ( int ) yTop, ( int ) maxWid, labelHeight );
						// A label box crossing the rectangle's left or right edge is moved two
						// pixels inwards, whatever the size of the overhang.
						if (rcPos.Left < rc.Left)
							rcPos.Offset(2, 0);
						if (rcPos.Right > rc.Right)
							rcPos.Offset(-2, 0);

						GraphicsHelper.DrawStringCenter( g, br, rcPos, s, m_font );
					}
					x += xInc;
				}

				br.Dispose();
				br = null;
			}
		}

		//-----------------------------------------------------------------------------
		protected void SetDefaultValues()
		{
			// The defaults are a range of 0 to 10 with four major and four minor ticks.
			// UpdateLabels runs only after m_labels and the precision are set, because it clears
			// and fills that list.
			m_minValue = ( decimal ) 0.0;
			m_maxValue = ( decimal ) 10.0;
			m_majorTickCount = 4;
			m_minorTickCount = 4;
			m_majorTickColor = System.Drawing.Color.Red;
			m_minorTickColor = System.Drawing.Color.Black;
			m_tickLabelColor = System.Drawing.Color.Black;
			m_labelPrecision = 1;
			m_rectangle = new Rectangle( 0, 0, 10, 10 );
			m_labels = new ArrayList( 6 );
			m_font = new Font( "Arial", 8, FontStyle.Regular );
			UpdateLabels();
			m_labelFormat = LabelFormat.Default;
			m_placement = AxisPlacement.Bottom;
			m_bDesignMode = false;
		}

		//-----------------------------------------------------------------------------
		protected void UpdateLabels()
		{
			// Labels are rebuilt only for LabelFormat.Default; any other format leaves the list as
			// it is, for example as set through Labels.
			if ( m_labelFormat == LabelFormat.Default )
			{
				// create format string
				string sFormat = string.Format("0:f{0}", m_labelPrecision);
				string sFinalFormat = "{" + sFormat + "}";

				m_labels.Clear();

				// get initial string
				String s = String.Format( sFinalFormat, m_minValue );
				m_labels.Add( new TickLabel( ( double ) m_minValue, s ) );
			
				// compute any middle labels
				decimal range = Math.Abs( m_maxValue - m_minValue );
				float mult = m_minValue < m_maxValue ? 1 : -1;

                for (int i = 1; i <= m_majorTickCount; i++)
                {
                    double dVal;
                    // The step is computed in decimal before the conversion to double. When
                    // MinValue equals MaxValue, the range is 0 and every label shows the same
                    // value.
                    dVal = mult * (double)(i * (range / (m_majorTickCount + 1)));
                    dVal += (double)m_minValue;
                    s = String.Format(sFinalFormat, dVal);
                    m_labels.Add(new TickLabel(dVal, s));
                }

                // get last string
                s = String.Format(sFinalFormat, m_maxValue);
                m_labels.Add(new TickLabel((double)m_maxValue, s));
			}
		}

		//-----------------------------------------------------------------------------
		internal float GetMaxLabelSize( Graphics g )
		{
			// Returns the widest label's width plus 10%, so a widest label of 40 pixels gives 44;
			// with no labels the result is 0.
			float fMaxX = 0;
			float fX = 0;

            foreach (TickLabel l in m_labels)
            {
                fX = GraphicsHelper.GetLabelSize(g, l.Label, m_font).Width;
                if (fX > fMaxX)
                {
                    fMaxX = fX;
                }
            }

			fMaxX *= ( float ) 1.1;

			return fMaxX;
		}

		/// <summary>
		/// Returns the full measured size of the widest label, without the 10% margin. When widths
		/// tie, the first such label wins, and when the list is empty the result is SizeF.Empty.
		/// </summary>
		internal SizeF GetMaxLabelSizeF( Graphics g )
		{
			float fMaxX = 0;
			float fX = 0;
			SizeF szR;
			SizeF szMax = SizeF.Empty;

            foreach (TickLabel l in m_labels)
            {
                szR = GraphicsHelper.GetLabelSize(g, l.Label, m_font);
                fX = szR.Width;
                if (fX > fMaxX)
                {
                    fMaxX = fX;
                    szMax = szR;
                }
            }

			return szMax;
		}
	}

	//-------------------------- End of LinearScale ------------------------

}
