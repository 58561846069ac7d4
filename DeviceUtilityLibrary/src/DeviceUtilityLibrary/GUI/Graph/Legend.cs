/*
 * Draws a one-row legend box for a graph: a filled, outlined rectangle that holds a colored square
 * and the description for each visible data line. setPosition must run before Paint. It derives
 * the box height from the font's line height and places the box so its bottom edge sits at the
 * given y. Paint first measures all visible descriptions to center the row within the box width,
 * then lays out the entries from left to right. All drawing goes through helpers that shift
 * legend-local coordinates by the stored left and top.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.Graph
{
    public class Legend
    {
        private System.Drawing.Font a_oFont;
        public int Height { get { return this.a_iHeight; } set { this.a_iHeight = value; } }
        public int Width { get { return this.a_iWidth; } set { this.a_iWidth = value; } }
        public System.Drawing.Color BackColor { get { return this.a_oBackColor; } set { this.a_oBackColor = value; } }
        public bool Visible { get { return this.a_bVisible; } set { this.a_bVisible = value; } }
        public System.Drawing.Font Font { get { return this.a_oFont; } set { this.a_oFont = value; } }

        /// <summary>
        /// Holds the caller's list reference, so visibility changes to the lines show up on the
        /// next Paint.
        /// </summary>
        private List<DataLine> a_oDataLines = null;
        private Color a_oBackColor = System.Drawing.Color.LightGray;
        private bool a_bVisible = false;
        private int a_iBorder = 5;

        protected int a_iLeft = 0;
        protected int a_iTop = 0;
        private int a_iWidth = 200;
        private int a_iHeight = 0;

        public Legend(List<DataLine> p_oDataLines)
        {
            this.a_oDataLines = p_oDataLines;
        }

        public void setPosition(int p_iLeft, int p_iBottom, Graphics p_oGraphics)
        {
            // Height is one text line plus a border above and below; a 13-pixel line with the
            // 5-pixel border gives 23.
            this.a_iHeight = (int)GraphicsStringHelper.GetLabelSize(p_oGraphics, " ", this.Font).Height + this.a_iBorder + this.a_iBorder;
            this.a_iLeft = p_iLeft;
            this.a_iTop = p_iBottom - this.a_iHeight;
        }

        /// <summary>Paints the legend.</summary>
        /// <param name="p_oGraphics">GDI Paint object.</param>
        internal void Paint(Graphics p_oGraphics)
        {
            Pen axisPen = new Pen(Color.Black, 1);
            Brush axisStringBrush = new SolidBrush(Color.Black);

            using (SolidBrush oBackBrush = new SolidBrush(a_oBackColor))
                FillRectangle(p_oGraphics, oBackBrush, 0, 0, this.a_iWidth, this.a_iHeight);
            DrawRectangle(p_oGraphics, axisPen, 0, 0, this.a_iWidth, this.a_iHeight);

            int iLineHeight = (int)GraphicsStringHelper.GetLabelSize(p_oGraphics, " ", this.Font).Height;
            int iLegendLength = 0;
            int iDescriptionLength = 0;
            int iDataLines = 0;

            foreach (DataLine oDataLine in this.a_oDataLines)
            {
                if (oDataLine.Visible)
                {
                    iDescriptionLength = Math.Max(iDescriptionLength, (int)GraphicsStringHelper.GetLabelSize(p_oGraphics, oDataLine.Description, this.Font).Width);
                    // For each visible entry, adds the square's width plus three borders. The
                    // descriptions are added afterwards, each at the widest width, so every slot
                    // has the same size.
                    iLegendLength += iLineHeight + 3 * this.a_iBorder;
                    iDataLines++;
                }
            }
            // Example: two visible lines, line height 13 and widest text 60 give 2 × (13 + 15) + 2
            // × 60 = 176.
            iLegendLength += iDescriptionLength * iDataLines;

            // Centers the row: with a width of 200 and a length of 176, the first square starts at
            // 12. When the entries are wider than the box, this value goes negative and the row
            // starts left of the box.
            int iCurrentPosition = (this.a_iWidth - iLegendLength) / 2;

            foreach (DataLine oDataLine in this.a_oDataLines)
            {
                if (oDataLine.Visible)
                {
                    // The helpers take corner coordinates, not sizes. The square spans iLineHeight
                    // - 2 pixels in each direction, starting 2 pixels below the top border, so it
                    // is slightly smaller than a text line.
                    using (SolidBrush oLineBrush = new SolidBrush(oDataLine.Color))
                        FillRectangle(p_oGraphics, oLineBrush, iCurrentPosition, this.a_iBorder + 2, iCurrentPosition + iLineHeight - 2, this.a_iBorder + iLineHeight);
                    DrawRectangle(p_oGraphics, axisPen, iCurrentPosition, this.a_iBorder + 2, iCurrentPosition + iLineHeight - 2, this.a_iBorder + iLineHeight);
                    // Steps past the square plus one border on each side of it, to where the text
                    // begins.
                    iCurrentPosition += this.a_iBorder + iLineHeight + this.a_iBorder;

                    // The text rectangle runs to the box's right edge, so only the box width
                    // limits a long description.
                    DrawStringLeft(p_oGraphics, axisStringBrush, new Rectangle(iCurrentPosition, this.a_iBorder, this.a_iWidth - iCurrentPosition, this.a_iBorder + iLineHeight), oDataLine.Description, this.a_oFont);
                    // Advance by the shared description width, not this text's width, keeping the
                    // slots evenly spaced; with the two borders above, each entry takes the three
                    // borders that were measured.
                    iCurrentPosition += iDescriptionLength + this.a_iBorder;
                }
            }
            axisPen.Dispose();
            axisStringBrush.Dispose();
        }

        protected void DrawLine(Graphics g, Pen p_oPen, int x1, int y1, int x2, int y2)
        {
            // Converts legend-local coordinates to graphics coordinates by adding the stored left
            // and top offsets.
            g.DrawLine(p_oPen, x1 + this.a_iLeft, y1 + this.a_iTop, x2 + this.a_iLeft, y2 + this.a_iTop);
        }

        protected void DrawRectangle(Graphics g, Pen p_oPen, int x1, int y1, int x2, int y2)
        {
            // x2 and y2 are corner positions, turned into a width and a height here.
            g.DrawRectangle(p_oPen, x1 + this.a_iLeft, y1 + this.a_iTop, x2 - x1, y2 - y1);
        }

        protected void FillRectangle(Graphics g, Brush p_oBrush, int x1, int y1, int x2, int y2)
        {
            g.FillRectangle(p_oBrush, x1 + this.a_iLeft, y1 + this.a_iTop, x2 - x1, y2 - y1);
        }

        /// <summary>Draws a text centered in a given rectangle.</summary>
        /// <param name="g">Graphins.</param>
        /// <param name="p_oBrush">Brush.</param>
        /// <param name="p_oRectangle">Rectangle.</param>
        /// <param name="p_osText">Text.</param>
        /// <param name="p_oFont">Font.</param>
        protected void DrawStringCenter(Graphics g, Brush p_oBrush, Rectangle p_oRectangle, string p_osText, Font p_oFont)
        {
            // Rectangle is a struct passed by value, so Offset changes only this method's copy,
            // not the caller's rectangle.
            p_oRectangle.Offset(this.a_iLeft, this.a_iTop);
            GraphicsStringHelper.DrawStringCenter(g, p_oBrush, p_oRectangle, p_osText, p_oFont);
        }

        /// <summary>Draws a text right aligned in a given rectangle.</summary>
        /// <param name="g">Graphics.</param>
        /// <param name="p_oBrush">Brush.</param>
        /// <param name="p_oRectangle">Rectangle.</param>
        /// <param name="p_osText">Text.</param>
        /// <param name="p_oFont">Font.</param>
        protected void DrawStringRight(Graphics g, Brush p_oBrush, Rectangle p_oRectangle, string p_osText, Font p_oFont)
        {
            p_oRectangle.Offset(this.a_iLeft, this.a_iTop);
            GraphicsStringHelper.DrawStringRight(g, p_oBrush, p_oRectangle, p_osText, p_oFont);
        }

        /// <summary>Draws a text left aligned in a given rectangle.</summary>
        /// <param name="g">Graphics.</param>
        /// <param name="p_oBrush">Brush.</param>
        /// <param name="p_oRectangle">Rectangle.</param>
        /// <param name="p_osText">Text.</param>
        /// <param name="p_oFont">Font.</param>
        protected void DrawStringLeft(Graphics g, Brush p_oBrush, Rectangle p_oRectangle, string p_osText, Font p_oFont)
        {
            p_oRectangle.Offset(this.a_iLeft, this.a_iTop);
            GraphicsStringHelper.DrawStringLeft(g, p_oBrush, p_oRectangle, p_osText, p_oFont);
        }
    }
}
