using System;
using System.Collections.Generic;
using System.Drawing;

namespace DeviceUtilityLibrary.GUI.Graph
{
    /// <summary>
    /// I/F to provide data to a LineXY
    /// </summary>
    public interface IXYData
    {
        /// <summary>
        /// Number of points in this data line.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Returns horizontal scale value of i-th data
        /// </summary>
        /// <param name="p_iIndex">Index i</param>
        /// <returns>i-th horizontal value</returns>
        object getX(int p_iIndex);

        /// <summary>
        /// Returns vertical value i of i-th data
        /// </summary>
        /// <param name="p_iIndex">Index i</param>
        /// <returns>i-th vertical value</returns>
        float getY(int p_iIndex);
    }

    /// <summary>
    /// Selects the horizontal axis type; NUMERIC places points by their X values, DATA places them
    /// by their index.
    /// </summary>
    internal enum GraphMode
    {
        NUMERIC,
        DATA
    }


    /// <summary>
    /// Intern class to maintain a grid. This grid can contain iteams (e.g. curves).
    /// </summary>
    internal class GraphGrid
    {
        private List<DataLine> a_oDataLines = null;
        private Axis a_oXAxis = null;
        private Pen a_oHelpGridPen = new Pen(Color.LightGray);
        private bool a_bYHelpGridVisible = true;
        private bool a_bXHelpGridVisible = true;
        private Color a_oBackColor = Color.White;
        private Color a_oColor = Color.Black;
        protected int a_iLeft;
        private int a_iTop;
        private int a_iWidth;
        private int a_iHeight;

        public int Left
        {
            get { return a_iLeft; }
            set { a_iLeft = value; }
        }
        public int Top
        {
            get { return a_iTop; }
            set { a_iTop = value; }
        }
        public int Width
        {
            get { return a_iWidth; }
            set { a_iWidth = value; }
        }
        public int Height
        {
            get { return a_iHeight; }
            set { a_iHeight = value; }
        }
        public Rectangle GridArea
        {
            get { return new Rectangle(a_iLeft, a_iTop, a_iWidth, a_iHeight); }
        }


        public Color BackColor
        {
            set { a_oBackColor = value; }
            get { return a_oBackColor; }
        }

        public Color Color
        {
            set { a_oColor = value; }
            get { return a_oColor; }
        }

        public bool XHelpGridVisible
        {
            set { a_bXHelpGridVisible = value; }
            get { return a_bXHelpGridVisible; }
        }
        public bool YHelpGridVisible
        {
            set { a_bYHelpGridVisible = value; }
            get { return a_bYHelpGridVisible; }
        }

        /// <summary>
        /// Pen to draw the help lines.
        /// </summary>
        public Pen HelpGridPen
        {
            get { return a_oHelpGridPen; }
        }

        public Axis XAxis
        {
            get { return a_oXAxis; }
        }


        /// <summary>
        /// The data line list is held by reference, not copied, so lines added to it later are
        /// painted too.
        /// </summary>
        public GraphGrid(GraphMode p_enGraphMode, List<DataLine> p_oDataLines)
        {
            if (p_enGraphMode == GraphMode.NUMERIC)
            {
                a_oXAxis = new AxisNumeric(AxisOrientation.HORIZONTAL, AxisPosition.RIGHT);
            }
            else
            {
                a_oXAxis = new AxisData(AxisOrientation.HORIZONTAL, AxisPosition.RIGHT, AxisDataMode.TEXT);
            }

            BackColor = Color.White;
            a_oHelpGridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            a_oDataLines = p_oDataLines;            
        }

        /// <summary>
        /// Only stores the area; the caller must reshape before painting or the frame is drawn with
        /// zero size.
        /// </summary>
        public void reshape(int p_iX, int p_iY, int p_iWidth, int p_iHeight)
        {
            a_iLeft = p_iX;
            a_iTop = p_iY;
            a_iWidth = p_iWidth;
            a_iHeight = p_iHeight;
        }

        /// <summary>
        /// Order matters: clear first, then grid lines, then curves, then the frame, so the frame
        /// stays on top of the curves.
        /// </summary>
        internal void Paint(Graphics p_oGraphics)
        {
            p_oGraphics.Clear(BackColor);

            // Draw the help lines.
            if (a_bXHelpGridVisible == true)
            {
                drawXHelpLines(p_oGraphics);
            }
            if (a_bYHelpGridVisible == true)
            {
                drawYHelpLines(p_oGraphics);
            }

            // Plot the linexy values.
            foreach (DataLine oDataLine in a_oDataLines)
            {
                if (oDataLine.Visible == true)
                {
                    plotCurve(p_oGraphics, oDataLine);
                }
            }

            // Paint rectangle
            Pen oPen = new Pen(a_oColor, 1);
            // One pixel is taken off so the right and bottom edges of the frame stay inside the
            // area.
            p_oGraphics.DrawRectangle(oPen, 0, 0, a_iWidth - 1, a_iHeight - 1);
            oPen.Dispose();
        }


        /// <summary>
        /// Draws vertical grid lines one scale step apart, starting at the first multiple of the
        /// step from the axis minimum.
        /// </summary>
        protected void drawXHelpLines(Graphics p_oGraphics)
        {
            float fDelta = 0;
            float fWidth = 0;
            float fX = 0;
            int iPixelX = 0;

            if (a_oDataLines != null)
            {
                // Get lowest pixel position.
                fDelta = a_oXAxis.MinValue < a_oXAxis.MaxValue ? 1 : -1;
                fWidth = a_oXAxis.getScaleWidth(a_iWidth);
                fX = a_oXAxis.MinValue + fDelta * a_oXAxis.getOffset(a_iWidth);

                // Draw all vertical lines.
                while (fDelta * fX <= fDelta * a_oXAxis.MaxValue)
                {
                    iPixelX = a_oXAxis.transformValue(fX, false);
                    p_oGraphics.DrawLine(a_oHelpGridPen, iPixelX, 0, iPixelX, a_iHeight);
                    fX += fDelta * fWidth;
                }
            }
        }


        /// <summary>
        /// Only the first data line with a visible Y axis draws horizontal lines; lines before it
        /// are skipped.
        /// </summary>
        protected void drawYHelpLines(Graphics p_oGraphics)
        {
            float fDelta = 0;
            float fWidth = 0;
            float fY = 0;
            int iPixelY = 0;

            if (a_oDataLines != null)
            {
                foreach (DataLine oDataLine in a_oDataLines)
                {
                    // Get lowest pixel position.
                    fDelta = oDataLine.YAxis.MinValue < oDataLine.YAxis.MaxValue ? 1 : -1;
                    fWidth = oDataLine.YAxis.getScaleWidth(a_iHeight);
                    fY = oDataLine.YAxis.MinValue + fDelta * oDataLine.YAxis.getOffset(a_iHeight);

                    // Draw all horizontal lines of the first visible axis.
                    if (oDataLine.YAxis.Visible == true)
                    {
                        while (fDelta * fY <= fDelta * oDataLine.YAxis.MaxValue)
                        {
                            iPixelY = oDataLine.YAxis.transformValue(fY, true);
                            p_oGraphics.DrawLine(a_oHelpGridPen, 0, iPixelY, a_iWidth, iPixelY);
                            fY += fDelta * fWidth;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Several samples can fall on the same pixel column. Those are collapsed into one vertical
        /// bar from top to bottom, so a dense series is drawn with one line per pixel column.
        /// </summary>
        protected void plotCurve(Graphics p_oGraphics, DataLine p_oDataLine)
        {
            Pen oPen = new Pen(p_oDataLine.Color, p_oDataLine.LineWidth);
            oPen.DashStyle = p_oDataLine.Style;
            int x = 0, y = 0, x_ = 0, y_ = 0, top = 0, bottom = 0;

            // Initial value of x can be diferent for numeric or data x-axis.
            if (a_oXAxis is AxisNumeric)
            {
                // Needs at least one sample, and in numeric mode getX must return a boxed float or
                // the cast throws.
                x = a_oXAxis.transformValue((float)p_oDataLine.Data.getX(0), false);
            }
            else
            {
                x = a_oXAxis.transformValue(0, false);
            }

            // Inital values for y max and y min of the vertical line.
            y = p_oDataLine.YAxis.transformValue(p_oDataLine.Data.getY(0), true);
            bottom = y;
            top = y;

            for (int i = 0; i < p_oDataLine.Data.Count; i++)
            {
                // Get new position in pixels.
                if (a_oXAxis is AxisNumeric)
                {
                    x_ = a_oXAxis.transformValue((float)p_oDataLine.Data.getX(i), false);
                }
                else
                {
                    // In data mode the X position is the sample's fraction of the last index, as
                    // AxisData labels it. For example, 4 samples give 0, 1/3, 2/3 and 1.
                    x_ = a_oXAxis.transformValue((float)i / Math.Max(1, p_oDataLine.Data.Count - 1), false);
                }


                y_ = p_oDataLine.YAxis.transformValue(p_oDataLine.Data.getY(i), true);

                // If dot reaches beyond vesical line, then draw line.
                if (x_ != x)
                {
                    // The column is done. Its vertical bar is drawn first, then the segment to the
                    // new column.
                    p_oGraphics.DrawLine(oPen, x, top, x, bottom);
                    p_oGraphics.DrawLine(oPen, x, y, x_, y_);

                    // Reset min max values for vertical line.
                    bottom = y_;
                    top = y_;
                    x = x_;
                }

                // Overwrite for last dot.
                y = y_;

                // Assume correct min max values to draw vertical line.
                if (y_ > bottom)
                {
                    bottom = y_;
                }
                else if (y_ < top)
                {
                    top = y_;
                }
            }
            // Draw last dot.
            p_oGraphics.DrawLine(oPen, x, top, x, bottom);
            p_oGraphics.DrawLine(oPen, x, y, x_, y_);
            oPen.Dispose();
        }

        /// <summary>
        /// The finalizer frees the help line pen, because the class is not IDisposable.
        /// </summary>
        ~GraphGrid()
        {
            a_oHelpGridPen.Dispose();
        }
    }
}
