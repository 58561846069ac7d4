/*
 * Draws a bordered text field. OnPaint fills BackColor, centres Text in ForeColor and, when
 * BorderWidth is positive, outlines the control with a pen of that width. All of this goes into a
 * PaintBuffer that is flushed at the end.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.Indicator
{
    /// <summary>
    /// Summary description for Field.
    /// </summary>
    public class Field : System.Windows.Forms.Control
    {
        #region properties
        public int BorderWidth
        {
            get
            {
                return a_iBorderWidth;
            }
            set
            {
                // Stored only; the new width shows at the next paint.
                this.a_iBorderWidth = value;
            }
        }
        #endregion properties
        
        #region fields
        protected int a_iBorderWidth = 1;
        #endregion fields

        public Field()
        {
        }

        #region graphics
        /// <summary>
        /// Left empty so the only background fill is the g.Clear that OnPaint does inside the
        /// buffer.
        /// </summary>
        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            PaintBuffer paintbuffer = new PaintBuffer(e, ClientRectangle);
            Graphics    g           = paintbuffer.Graphics;

            // clear background
            g.Clear(BackColor);

            SolidBrush ForeBrush = new SolidBrush(ForeColor);
            GraphicsStringHelper.DrawStringCenter(g, ForeBrush, ClientRectangle, Text, Font);
            ForeBrush.Dispose();

            // paint border
            if (this.a_iBorderWidth > 0)
            {
                Pen FormBorderPen = new Pen(ForeColor, a_iBorderWidth);
                // Width-1 and Height-1 keep the right and bottom edges inside the control, since
                // DrawRectangle covers one pixel more than the given size.
                g.DrawRectangle(FormBorderPen, 0, 0, this.Width - 1, this.Height - 1);
                FormBorderPen.Dispose();
            }
            paintbuffer.Flush();
        }
        #endregion graphics
    }
}
