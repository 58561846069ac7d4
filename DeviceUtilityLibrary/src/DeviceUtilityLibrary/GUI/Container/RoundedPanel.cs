/*
 * Paints a container control by clearing it to BackColor and then drawing a rounded rectangle in
 * ForeColor through GraphicsTools.drawRoundedRectangle, with a separate rounding for each corner.
 * Each rounding value becomes both the width and the height of its corner's size. Setting a
 * rounding does not repaint the control, so a new value shows only on the next paint.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.Container
{
	/// <summary>
	/// Panel with individually rounded corners.
	/// </summary>
	public class RoundedPanel : ContainerControl
    {
        private int a_iRoundingTopLeft = 1;
        private int a_iRoundingTopRight = 1;
        private int a_iRoundingBottomLeft = 1;
        private int a_iRoundingBottomRight = 1;

        public int RoundingTopLeft
        {
            get { return a_iRoundingTopLeft; }
            set { a_iRoundingTopLeft = value; }
        }
        public int RoundingTopRight
        {
            get { return a_iRoundingTopRight; }
            set { a_iRoundingTopRight = value; }
        }
        public int RoundingBottomLeft
        {
            get { return a_iRoundingBottomLeft; }
            set { a_iRoundingBottomLeft = value; }
        }
        public int RoundingBottomRight
        {
            get { return a_iRoundingBottomRight; }
            set { a_iRoundingBottomRight = value; }
        }

        public RoundedPanel()
        {
        }

        /// <summary>
        /// Left empty so the default background erase is skipped, because OnPaint clears the whole
        /// area to BackColor itself and the area is not painted twice.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            //Suppress functionality.
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Any exception while painting is swallowed, so a failure leaves the panel cleared or
            // partly drawn instead of raising.
            try
            {
                g.Clear(BackColor);
                Pen pen = new Pen(ForeColor, 1);

                // The rectangle stops one pixel short of Width and Height so the right and bottom
                // edges of a one-pixel pen stay inside the control; a 100 by 50 panel is outlined
                // from (0,0) to (99,49).
                GraphicsTools.drawRoundedRectangle(g, pen, ForeColor,
                    new Rectangle(0, 0, this.Width - 1, this.Height - 1),
                    new Size(a_iRoundingTopLeft, a_iRoundingTopLeft),
                    new Size(a_iRoundingTopRight, a_iRoundingTopRight),
                    new Size(a_iRoundingBottomLeft, a_iRoundingBottomLeft),
                    new Size(a_iRoundingBottomRight, a_iRoundingBottomRight));

                pen.Dispose();
            }
            catch
            {
            }
        }
    }
}
