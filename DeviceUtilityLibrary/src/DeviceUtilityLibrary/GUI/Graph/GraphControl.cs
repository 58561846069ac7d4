/*
 * Draws a plot of data lines inside a WinForms control and lets the user zoom it with the mouse or
 * through method calls. One list of DataLine objects is shared with the grid and the legend, so
 * lines added through addDataLine show up in both without further calls. Each paint works out the
 * layout from the border fields, the title, the legend, the zoom buttons and every Y axis, then
 * paints the X axis, the Y axes, the legend and the grid into a double buffer. A mouse drag inside
 * the grid area draws a rectangle and, on release, zooms the X axis and every Y axis to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Dratalin.HMI;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.Graph
{
	/// <summary>
	/// Summary description for GraphControl.
	/// </summary>
	public class GraphControl : System.Windows.Forms.Control
	{
		#region Constants
		/// <summary>
		/// Title height is multiplied by this before the plot starts below it, so a 20 px title
		/// moves the top edge down by 22 px.
		/// </summary>
		public const float TEXT_SPACING = 1.1F;
		#endregion
		protected ZoomButtons a_oZoomButtons;
		#region Constants
		/// <summary>
		/// Gap in pixels kept between the zoom buttons and the top, right and bottom edges of the
		/// control.
		/// </summary>
		protected const int ZOOM_BUTTONS_BORDER = 2;
		#endregion

		#region Member Variables
		/// <summary>
		/// Drag state: a_bInZoom is set only between a mouse down in the grid and the next mouse
		/// up, and an a_oZoomLast.X of -1 means no rectangle has been drawn during this drag.
		/// </summary>
		protected bool a_bMouseZoomEnabled = true;
		protected bool a_bInZoom = false;
		protected Point a_oZoomOrigin = new Point();
		protected Point a_oZoomLast = new Point();

		/// <summary>
		/// Starting margins in pixels; OnPaint copies them and grows the copies, so these keep
		/// their values from one paint to the next.
		/// </summary>
		private int    a_iTopBorder = 5;
		private int    a_iLeftBorder = 10;
		private int    a_iRightBorder = 15;
		private int    a_iBottomBorder = 35;
		private int    a_iZoomButtonsWidth = 40;
		/// <summary>
		/// Pixels by which every axis is moved away from the grid: left Y axes further left, right
		/// Y axes further right and the X axis further down.
		/// </summary>
		private int    a_iAxisGap = 0;

		/// <summary>
		/// Created on mouse down and disposed on mouse up, so it exists only during a drag.
		/// </summary>
		private ReversibleDrawer a_oReversibleDrawer;
		#endregion 
		private GraphGrid        a_oGrid;
		private Legend           a_oLegend;
		/// <summary>
		/// This same list instance is handed to the grid and the legend in the constructor, so it
		/// is changed in place and never replaced.
		/// </summary>
		List<DataLine> a_oDataSets = new List<DataLine>();
		#region Properties
		/// <summary>
		/// Controls whether the mouse is used to zoom (default=true)
		/// </summary>
		public bool MouseZoom
		{
			get
			{
				return a_bMouseZoomEnabled;
			}
			set
			{
				a_bMouseZoomEnabled = value;
			}
		}
		/// <summary>
		/// Gets / Sets the width of the zoom buttons
		/// </summary>
		public int ZoomButtonsWidth
		{
			get
			{
				return a_iZoomButtonsWidth;
			}
			set
			{
				a_iZoomButtonsWidth = value;
			}
		}
		/// <summary>
		/// Provides access to Legend
		/// </summary>
		public Legend Legend
		{
			get
			{
				return a_oLegend;
			}
		}
		/// <summary>
		/// Provides access to XAxis
		/// </summary>
		public Axis XAxis
		{
			get
			{
				return a_oGrid.XAxis;
			}
		}
		/// <summary>
		/// Reads from the X axis but writes to the X axis, the legend and the Y axis of each line
		/// added so far; addDataLine gives lines added later the same font.
		/// </summary>
		public Font AxisFont
		{
			get
			{
				return a_oGrid.XAxis.Font;
			}
			set
			{
				a_oGrid.XAxis.Font = value;
				a_oLegend.Font = value;
				foreach (DataLine line in a_oDataSets)
				{
					line.YAxis.Font  = value;
				}
			}
		}
		/// <summary>
		/// Draws the two axis close to the grid if AxisGap Is larger than 0. 
		/// A radar type plot would have its axis close to the grid.
		/// </summary>
		public int AxisGap
		{
			get
			{
				return a_iAxisGap;
			}
			set
			{
				a_iAxisGap = value;
			}
		}


		#endregion

		#region Constructor / Destructor
		/// <summary>
		/// Internal, so only classes in this assembly, such as DataGraph, choose the graph mode.
		/// AxisFont is set only after the grid and legend exist because its setter writes to both.
		/// </summary>
		internal GraphControl( GraphMode p_enGraphMode)  :base()
		{
			this.InitializeComponent();
			a_oGrid = new GraphGrid( p_enGraphMode, a_oDataSets);
			a_oLegend = new Legend(a_oDataSets);
			// The axes and the legend draw with the control's own font until another is set.
			AxisFont = this.Font;

			a_oZoomButtons = new ZoomButtons( this);
			a_oZoomButtons.Visible = false;
			this.Controls.Add( a_oZoomButtons);
		}
		#endregion
		#region Public Methods

		public void updateData()
		{
			this.Refresh();
		}

		/// <summary>
		/// Adds a data set to the plot, creates a plot line with default setting
		/// </summary>
		/// <param name="p_oDataSet">data to plot</param>
		public DataLine addDataLine(IXYData p_oDataSet)
		{
			DataLine line = new DataLine(p_oDataSet);
			a_oDataSets.Add(line);
			line.YAxis.Font = this.AxisFont;
			// When the X axis shows data, that data always comes from the first line added; later
			// lines share this X axis and leave it unchanged.
			if (a_oGrid.XAxis is AxisData)
			{
				(a_oGrid.XAxis as AxisData).Data = a_oDataSets[0].Data;
			}
			return line;
		}

		/// <summary>
		/// Both zoom methods scale the range by 1 minus or plus the fraction, so 0.2 shows 0.8 of it
		/// in and 1.2 out, applied to X and every Y axis alike.
		/// </summary>
		public void zoomIn(float p_fPercentage)
		{
			a_oGrid.XAxis.zoom(1 - p_fPercentage);
			foreach (DataLine dl in a_oDataSets)
			{
				dl.YAxis.zoom(1 - p_fPercentage);
			}
			this.Refresh();
		}
		public void zoomOut(float p_fPercentage)
		{
			a_oGrid.XAxis.zoom(1 + p_fPercentage);
			foreach (DataLine dl in a_oDataSets)
			{
				dl.YAxis.zoom(1 + p_fPercentage);
			}
			this.Refresh();
		}
		public void unZoom()
		{
			// Returns each axis to its unzoomed range but leaves AutomaticAutoScale as a mouse
			// zoom left it.
			a_oGrid.XAxis.unZoom();
			foreach (DataLine dl in a_oDataSets)
			{
				dl.YAxis.unZoom();
			}
			this.Refresh();
		}
		#endregion

		#region Private Methods

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
		#region Windows / Form functionality
		protected override void OnResize(EventArgs e)
		{
			// Refresh repaints at once, so the layout in OnPaint is worked out again for the new
			// size.
			base.OnResize(e);
			this.Refresh();
		}
		/// <summary>
		/// Overrides the painting of the background to use the double buffering painting
		/// </summary>
		/// <param name="pevent"></param>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
		}
		/// <summary>
		/// Paints the graph through a double buffer
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// All drawing goes to this buffer and reaches the screen only through the Flush at the
			// end, which runs even when the layout throws.
			PaintBuffer buffer = new PaintBuffer(e, this.ClientRectangle);
			Graphics g = buffer.Graphics;
			g.Clear(this.BackColor);

			Pen borderPen = new Pen(this.ForeColor, 1);
			g.DrawRectangle(borderPen,0,0,Width - 1 , Height - 1);
			borderPen.Dispose();

			// Layout works inward: the four margins start from the border fields and grow with
			// each part placed along an edge, and the area left over becomes the grid.
			try
			{
				int l_iLeft = a_iLeftBorder;
				int l_iTop = a_iTopBorder;
				int l_iRight = a_iRightBorder;
				int l_iBottom = a_iBottomBorder;

				SolidBrush fontBrush = new SolidBrush(this.ForeColor);

				if (!Text.Equals(""))
				{
					// The title is measured with the font ratio of GraphicsStringHelper, the same
					// ratio used when drawing it.
					int height = (int)GraphicsStringHelper.GetLabelSize( g, this.Text, this.Font).Height;
					GraphicsStringHelper.DrawStringCenter( g, fontBrush, new Rectangle(a_iLeftBorder, l_iTop, Width-a_iLeftBorder-a_iRightBorder, height), this.Text, this.Font);
					l_iTop += (int)(height * TEXT_SPACING );
				}
				fontBrush.Dispose();
				if (a_oLegend.Visible)
				{
					a_oLegend.setPosition( (Width - a_oLegend.Width)/2, Height - 10, g);
					// The legend height is added to the bottom margin so the X axis and grid sit
					// above it.
					l_iBottom += a_oLegend.Height;
				}
				if (a_oGrid.XAxis.Zoomed)
				{
					this.a_oZoomButtons.ReSize( this.Width - a_iZoomButtonsWidth - ZOOM_BUTTONS_BORDER, ZOOM_BUTTONS_BORDER, 
						a_iZoomButtonsWidth, Height - 2* ZOOM_BUTTONS_BORDER);
					a_oZoomButtons.Visible = true;
					// The zoom buttons show only while the X axis is zoomed. The right margin
					// grows by the button width less half the current margin: with 15 and 40 it
					// becomes 15 + 40 - 7 = 48.
					l_iRight += a_oZoomButtons.Width - (l_iRight/2);
				}
				else
				{
					a_oZoomButtons.Visible = false;
				}
				System.Collections.Generic.IEnumerator<DataLine> enu = a_oDataSets.GetEnumerator();
				while (enu.MoveNext())
				{
					DataLine line = enu.Current;
					// Lines with automatic scaling get their Y range recomputed on every paint,
					// before their axis is placed; a mouse zoom turns this off.
					if (line.AutomaticAutoScale)
					{
						line.autoScaleYAxis();
					}
					// Y axes are stacked outward in list order: each visible left axis widens the
					// left margin by its width and each visible right axis the right margin.
					// Hidden axes are still placed but take no room, and an axis with any other
					// position is not placed.
					if ( line.YAxis.Position == AxisPosition.LEFT)
					{
						line.YAxis.setPosition( l_iLeft - a_iAxisGap + 1, l_iTop, Height - (l_iBottom+l_iTop), g);
						if (line.YAxis.Visible)
							l_iLeft += line.YAxis.Width;
					}
					else if ( line.YAxis.Position == AxisPosition.RIGHT)
					{
						line.YAxis.setPosition( Width - l_iRight + a_iAxisGap -1, l_iTop, Height - (l_iBottom+l_iTop), g);
						if (line.YAxis.Visible)
							l_iRight += line.YAxis.Width;
					}
				}

				// The X axis is placed after all Y axes because its left edge and width depend on
				// the margins they built up.
				a_oGrid.XAxis.setPosition( l_iLeft, Height - 1 - l_iBottom + a_iAxisGap, Width - (l_iLeft+l_iRight), g);
				a_oGrid.reshape( l_iLeft, l_iTop, Width - (l_iLeft+l_iRight), Height - (l_iTop+l_iBottom) );
				if (a_oGrid.XAxis.Visible)
					a_oGrid.XAxis.Paint(g);
				enu = a_oDataSets.GetEnumerator();
				while (enu.MoveNext())
				{
					DataLine line = enu.Current;
					if (line.YAxis.Visible)
						line.YAxis.Paint(g);
				}
				if (a_oLegend.Visible)
					a_oLegend.Paint(g);

				// Paint the grid with bufering.
				PaintBuffer graphBuffer = new PaintBuffer(g, new Rectangle(a_oGrid.Left, a_oGrid.Top, a_oGrid.Width, a_oGrid.Height));
				// The grid gets its own buffer over its rectangle, which is flushed into the outer
				// buffer before that one is flushed to the screen.
				a_oGrid.Paint( graphBuffer.Graphics);
				graphBuffer.Flush();
			}
			catch
			{
				// Any exception during layout or painting blanks the whole control to the back
				// color instead of leaving a partly drawn graph.
				g.Clear(this.BackColor);
			}
			buffer.Flush();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Rectangle rect = a_oGrid.GridArea;
			// A drag starts only inside the grid area and only while MouseZoom is on; capturing
			// the mouse keeps move and up events coming when the pointer leaves the control.
			if (rect.Contains( e.X, e.Y) &&  a_bMouseZoomEnabled )
			{
				this.Capture = true;
				a_oReversibleDrawer = new ReversibleDrawer( Color.DarkGray);
				a_bInZoom = true;
				a_oZoomOrigin.X = e.X;
				a_oZoomOrigin.Y = e.Y;
				a_oZoomLast.X = -1;
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (a_bInZoom)
			{
				// Nothing is drawn until the pointer is more than 10 px from the origin in both X
				// and Y; smaller moves keep the last rectangle.
				if ((Math.Abs(e.X - a_oZoomOrigin.X) > 10) && (Math.Abs(e.Y - a_oZoomOrigin.Y) > 10))
				{
					// The previous rectangle is drawn again before the new one, and the last one
					// once more on mouse up, so every rectangle is drawn twice in all.
					if (a_oZoomLast.X != -1)
					{
						this.a_oReversibleDrawer.DrawRectangle( a_oZoomOrigin, a_oZoomLast);
					}
					Rectangle rect = a_oGrid.GridArea;
					a_oZoomLast.X = e.X;
					a_oZoomLast.Y = e.Y;
					// The end point is clamped into the grid area: with a grid at X 50 and width
					// 300, a pointer at 400 gives 349.
					if (a_oZoomLast.X < rect.X)
						a_oZoomLast.X = rect.X;
					else if (a_oZoomLast.X >= rect.X + rect.Width)
						a_oZoomLast.X = rect.X + rect.Width - 1;
					if (a_oZoomLast.Y < rect.Y)
						a_oZoomLast.Y = rect.Y;
					else if (a_oZoomLast.Y >= rect.Y + rect.Height)
						a_oZoomLast.Y = rect.Y + rect.Height - 1;
					this.a_oReversibleDrawer.DrawRectangle( a_oZoomOrigin, a_oZoomLast);
				}
			}
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (a_bInZoom)
			{
				if (a_oZoomLast.X != -1)
				{
					this.a_oReversibleDrawer.DrawRectangle( a_oZoomOrigin, a_oZoomLast);
				}
				this.Capture = false;
				a_bInZoom = false;
				a_oReversibleDrawer.Dispose();
				a_oReversibleDrawer = null;
				// A drag that never passed the 10 px threshold ends without zooming. Pixel
				// positions are made relative to the grid's top left corner before zooming, and
				// every line loses automatic scaling so the next paint keeps the zoomed Y range.
				if (a_oZoomLast.X != -1)
				{
					a_oGrid.XAxis.zoom( a_oZoomOrigin.X - a_oGrid.Left, a_oZoomLast.X - a_oGrid.Left);
					foreach(DataLine line in a_oDataSets)
					{
						line.YAxis.zoom( a_oZoomOrigin.Y - a_oGrid.Top, a_oZoomLast.Y - a_oGrid.Top);
						line.AutomaticAutoScale = false;
					}
					this.Refresh();
				}
			}
			base.OnMouseUp(e);
		}


		#endregion
	}
	/// <summary>
	/// Graphical Control for the plotting the results of a simulation (data)
	/// </summary>
	public class DataGraph : GraphControl
	{
		public DataGraph() : base( GraphMode.DATA)
		{
		}
		/// <summary>
		/// Hides the base property to return the X axis as AxisData; the result is null if the
		/// grid's X axis is of another type.
		/// </summary>
		public new AxisData XAxis
		{
			get
			{
				return base.XAxis as AxisData;
			}
		}
	}
}
