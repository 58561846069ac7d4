/*
 * Scale that extends LinearScale with low and high alarm settings: an enable flag, a threshold
 * value and a colour for each end, readable and writable through properties and listed by
 * GetNames. It replaces the left and top drawing routines. Each draws minor ticks at every minor
 * position, including those under a major tick, then draws the major ticks over them, and, when
 * labels are shown, the major labels taken from m_labels.
 */
using System;
using System.Drawing;

namespace Dratalin.HMI
{

	//-----------------------------------------------------------------------------
	public class AlarmedLinearScale : LinearScale
	{

		//-----------------------------------------------------------------------------
		// variables for scale

		private bool m_bLowAlarmEnable;
		private bool m_bHighAlarmEnable;
		/// <summary>
		/// The default thresholds of 2.5 and 7.5 fall at a quarter and three quarters of the base
		/// default range of 0 to 10.
		/// </summary>
		private double m_lowAlarmValue;
		private double m_highAlarmValue;
		private Color m_lowAlarmColor;
		private Color m_highAlarmColor;

		//-----------------------------------------------------------------------------
		// construct/destruct

        //-----------------------------------------------------------------------------
		public AlarmedLinearScale()
		{
			// The implicit base constructor has already run SetDefaultValues. These lines then set
			// the tick colours and alarm defaults, with a lime low-alarm colour here and blue in
			// the placement constructor.
			m_minorTickColor = Color.Black;
			m_majorTickColor = Color.Red;
			m_lowAlarmColor = Color.Lime;
			m_highAlarmColor = Color.Red;
			m_bLowAlarmEnable = false;
			m_bHighAlarmEnable = false;
			m_lowAlarmValue = 2.5;
			m_highAlarmValue = 7.5;
		}

		/// <summary>
		/// The base constructor sets the placement; the alarm settings start disabled, with the
		/// same thresholds as the parameterless constructor.
		/// </summary>
		public AlarmedLinearScale( AxisPlacement placement ) 
			: base( placement )
		{
			m_minorTickColor = Color.Black;
			m_majorTickColor = Color.Red;
			m_lowAlarmColor = Color.Blue;
			m_highAlarmColor = Color.Red;
			m_bLowAlarmEnable = false;
			m_bHighAlarmEnable = false;
			m_lowAlarmValue = 2.5;
			m_highAlarmValue = 7.5;
		}

		/// <summary>
		/// The base constructor takes the tick and label settings and builds the labels from them,
		/// so only the alarm settings are stored here; placement keeps its field default.
		/// </summary>
		public AlarmedLinearScale(
			decimal minValue,
			decimal maxValue,
			int majTickCount,
			int minTickCount,
			Color majTickColor,
			Color minTickColor,
			Color tickLabelColor,
			Font font,
			int labelPrecision,
			bool lowAlarmEnable,
			bool highAlarmEnable,
			double lowAlarmValue,
			double highAlarmValue,
			Color lowAlarmColor,
			Color highAlarmColor
			)
				: base ( minValue, maxValue, majTickCount, minTickCount, majTickColor, minTickColor, tickLabelColor, font, labelPrecision )
		{
			m_bLowAlarmEnable = lowAlarmEnable;
			m_bHighAlarmEnable = highAlarmEnable;
			m_lowAlarmValue = lowAlarmValue;
			m_highAlarmValue = highAlarmValue;
			m_lowAlarmColor = lowAlarmColor;
			m_highAlarmColor = highAlarmColor;
		}

		//-----------------------------------------------------------------------------
		// assumes axis is vertical oriented on left of chart

		//-----------------------------------------------------------------------------
		protected override void DrawLeft( 
			Graphics g, Rectangle rc )
		{
			// With four major and four minor ticks, majTkCnt is 5 and finalTkCnt is 5 × 5 = 25
			// intervals, so the loops visit 26 minor positions and 6 major positions.
			int majTkCnt = m_majorTickCount + 1;
			int minTkCnt = m_minorTickCount + 1;
			int finalTkCnt = ( minTkCnt ) * ( majTkCnt );
			int index;
			float maxWid = GetMaxLabelSize( g );

			// determine the height of a label
			// this is based on the height of 1 label
			int labelHeight;
			SizeF sf;
			
			// The height of the first label sizes both the tick lengths and the label boxes, so
			// m_labels must hold at least one TickLabel; the label loop then reads majTkCnt + 1 of
			// them.
			sf = GraphicsHelper.GetLabelSize( g, (( TickLabel ) m_labels[ 0 ] ).Label, m_font );

			labelHeight = ( int ) sf.Height;

			float y = rc.Top;
			float yInc = ( float ) ( rc.Bottom - rc.Top ) / finalTkCnt;

			float xTkRight = rc.Right;
			// labelHeight / 4 is integer division: a 14-pixel label gives 3, so minor ticks run
			// from the right edge two pixels inwards.
			float xTkLeft = xTkRight - ( labelHeight / 4 ) + 1;

			Pen penMin = new Pen( m_minorTickColor );
			m_minorTickYValues  = new float[ finalTkCnt + 1 ];

			// Unlike the base version, no index is skipped here, so minor ticks are also drawn
			// where major ticks fall, and the major ticks are drawn over them afterwards.
			for ( index = 0; index <= finalTkCnt; index++ ) 
			{
				m_minorTickYValues[ index ] = y;
				g.DrawLine( penMin, ( int ) xTkRight, ( int ) y, ( int ) xTkLeft, ( int ) y );
				y += yInc;
			}

			yInc = (float) (rc.Bottom - rc.Top) / majTkCnt ;
			y = rc.Top;

			xTkRight = rc.Right ;
			// Major ticks reach further left: with a 14-pixel label, 14 / 2 = 7, so they span five
			// pixels.
			xTkLeft = xTkRight - ( labelHeight / 2 ) + 2;
			
			Pen penMaj = new Pen( m_majorTickColor ); 
			m_majorTickYValues = new float[ majTkCnt + 1 ];

			for ( index = 0; index <= majTkCnt ; index++ ) 
			{
				m_majorTickYValues[ index ] = y;
				g.DrawLine( penMaj, ( int ) xTkRight, ( int ) y, ( int ) xTkLeft, ( int ) y ); 
				y += yInc;
			}

			// draw text
			if ( m_bShowLabels )
			{
				// Labels go from the bottom upwards because m_labels[0] holds MinValue. Starting
				// half a label height above the bottom centres each label on its major tick's y
				// position.
				y = rc.Bottom - labelHeight / 2;
				float x = rc.Left ;

				SolidBrush br = new SolidBrush( m_tickLabelColor );

				for( index = 0 ; index <= majTkCnt ; index++ )
				{ 

					TickLabel l = ( TickLabel ) m_labels[ index ];
					String s = l.Label;
					Rectangle rcPos = new Rectangle( ( int ) x, ( int ) y, (int) maxWid, labelHeight );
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
		protected override void DrawTop(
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

			// position ticks relative to rectangle
			float x = rc.Left;
			float yBottom = rc.Bottom;
			// Ticks rise from the bottom edge, and their lengths use the same integer division as
			// DrawLeft.
			float yTop = yBottom - ( labelHeight / 4 ) + 1;
			float xInc = ( float ) (rc.Right - rc.Left) / finalTkCnt;

			m_minorTickXValues = new float[ finalTkCnt + 1 ];

			Pen penMin = new Pen( m_minorTickColor );

			// Each x position is recorded in a freshly allocated m_minorTickXValues before its
			// tick is drawn, so the array always matches the last draw.
			for ( index = 0 ; index <= finalTkCnt; index++ ) 
			{
				m_minorTickXValues[ index ] = x;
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

			// draw text
			if ( m_bShowLabels )
			{
				// Starting half the widest label to the left centres each label box on its major
				// tick, so the first and last labels extend past the rectangle's sides.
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
		internal override string[] GetNames()
		{
			// These are the base class's nine names plus the six alarm properties, fifteen in all,
			// with LabelFont and LabelPrecision moved to the end.
			return new string[]
				{
					"MinValue",
					"MaxValue",
					"MajorTickCount",
					"MinorTickCount",
					"MajorTickColor",
					"MinorTickColor",
					"TickLabelColor",
					"LowAlarmEnable",
					"LowAlarmValue",
					"LowAlarmColor",
					"HighAlarmEnable",
					"HighAlarmValue",
					"HighAlarmColor",
					"LabelFont",
					"LabelPrecision"
				};
		}

		//-----------------------------------------------------------------------------
		public bool LowAlarmEnable 
		{
			// These are plain accessors; changing an alarm setting rebuilds no labels and triggers
			// no redraw.
			get { return m_bLowAlarmEnable; }
			set { m_bLowAlarmEnable = value; }
		}

		public bool HighAlarmEnable 
		{
			get { return m_bHighAlarmEnable; }
			set { m_bHighAlarmEnable = value; }
		}

		public double LowAlarmValue 
		{
			get { return m_lowAlarmValue; }
			set { m_lowAlarmValue = value; }
		}

		public double HighAlarmValue 
		{
			get { return m_highAlarmValue; }
			set { m_highAlarmValue = value; }
		}

		public Color LowAlarmColor 
		{
			get { return m_lowAlarmColor; }
			set { m_lowAlarmColor = value; }
		}

		public Color HighAlarmColor 
		{
			get { return m_highAlarmColor; }
			set { m_highAlarmColor = value; }
		}
	}
}	
