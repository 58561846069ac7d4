/*
 * Draws a straight diagonal line across the control, from its top-left to its bottom-right pixel,
 * in ForeColor and LineWidth pixels thick.
 */
using System;
using System.Windows.Forms;
using System.Timers;

using System.Drawing;

namespace DeviceUtilityLibrary.GUI.Basic
{
    public class Line : Control
    {
        private int a_iLineWidth = 1;

        public int LineWidth
        {
            get
            {
                return a_iLineWidth;
            }
            set
            {
                a_iLineWidth = value;
            }
        }

        public Line()
        {
        }

        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

        protected override void OnResize( EventArgs e )
        {
            base.OnResize( e );
            // Repaints after every resize because the line's end point depends on the current
            // Width and Height.
            Invalidate();
        }

        /// <summary>
        /// Left empty so no background is painted beneath the line.
        /// </summary>
        protected override void OnPaintBackground( PaintEventArgs e )
        {
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            using ( Pen oPen = new Pen( this.ForeColor, a_iLineWidth ) )
                e.Graphics.DrawLine( oPen, 0, 0, this.Width - 1, this.Height - 1 );
        }
    }
}
