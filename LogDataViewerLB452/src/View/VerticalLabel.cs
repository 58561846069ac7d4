/*
 * A Windows Forms control that paints its Text rotated so it reads from bottom to top. Setting
 * Text or TextAlign, or resizing, invalidates the control. OnPaint then fills the background with
 * BackColor and draws the string with ForeColor in a rotated coordinate frame. Only the horizontal
 * part of TextAlign matters, choosing where along the control's height the text sits. Across the
 * width the text is always centred.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace LogDataViewerLB452.View
{
    /// <summary>
    /// Vertical Label Class
    /// Show vertically oriented text
    /// </summary>
    public class VerticalLabel : System.Windows.Forms.Control
    {
        private string labelText;					// Контейнер с текстом заголовка
        private ContentAlignment labelTextAlign;	// Выравнивание заголовка
        private System.ComponentModel.Container components = null;

        // Constructor for VerticalLabel

        public VerticalLabel()
        {
            InitializeComponent();
        }
        

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.Size = new System.Drawing.Size(24,100);
        }
        #endregion

        /// <summary>
        /// Rotate the Graphics context of the OnPaint and call
        /// drawstring to display the label vertically.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
       {
            float labelWidth, labelHeight;
            float orgx, orgy;		
            float xpos, ypos;
            SizeF labelSize;
            Color backColor;
            backColor = this.BackColor;
            // Width 0 makes GDI+ draw a one-pixel outline regardless of transforms.
            Pen backPen = new Pen(backColor, 0);
            SolidBrush backBrush = new SolidBrush(backColor);
            SolidBrush foreBrush = new SolidBrush(this.ForeColor);

            base.OnPaint (e);

            labelWidth = this.Size.Width;
            labelHeight = this.Size.Height;

            e.Graphics.DrawRectangle( backPen, 0, 0, labelWidth, labelHeight );
            e.Graphics.FillRectangle( backBrush, 0, 0, labelWidth, labelHeight );

            orgx = 0;
            // The origin moves to the bottom-left corner. After the 270-degree rotation, a point
            // (x, y) lands at screen (y, Height - x): x runs upward along the height and y runs
            // rightward across the width.
            orgy = labelHeight;

            e.Graphics.TranslateTransform(orgx,orgy);
            e.Graphics.RotateTransform(270);
            xpos = 0;
            ypos = 0;

            labelSize = e.Graphics.MeasureString( labelText, this.Font );
            // This centres the text across the control's width. For example, width 24 and text
            // height 14 give ypos 5.
            ypos = (Size.Width - labelSize.Height) / 2;

            if(labelTextAlign == ContentAlignment.BottomCenter ||
                labelTextAlign == ContentAlignment.MiddleCenter ||
                labelTextAlign == ContentAlignment.TopCenter)
            {
                // This centres the text along the height. With height 100 and text width 60, xpos
                // is 20, so the text spans from 80 to 20 pixels below the top.
                xpos = (Size.Height - labelSize.Width) / 2;
            }

            if(labelTextAlign == ContentAlignment.BottomRight ||
                labelTextAlign == ContentAlignment.MiddleRight ||
                labelTextAlign == ContentAlignment.TopRight)
            {
                // Right alignments end the text at the top edge: with height 100 and width 60,
                // xpos 40 puts it between 60 and 0 pixels below the top. Left alignments keep xpos
                // 0 and start at the bottom edge.
                xpos = Size.Height - labelSize.Width;
            }

            e.Graphics.DrawString( labelText, this.Font, foreBrush, xpos, ypos );
            backPen.Dispose();
            backBrush.Dispose();
            foreBrush.Dispose();
        }

        /// <summary>
        /// OnResize is called when the control is resized, override it to call an Invalidate()
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(System.EventArgs e)
        {
            // The text position depends on both dimensions, so the whole control must repaint
            // after a size change.
            Invalidate();
            base.OnResize (e);
        }


        [Category("Verticallabel"), Description ("Text is displayed vertiaclly in container")]
        public override string Text
        {
            get
            {
                return labelText;
            }

            set
            {
                labelText = value;
                // Invalidate queues a repaint so the new text appears.
                Invalidate();
            }
        }



        [Category("Verticallabel"), Description("Text Alignment")]
        public ContentAlignment TextAlign {

            get { return labelTextAlign;}
            set	
            { 	
                labelTextAlign = value;
                // A repaint is needed because alignment only takes effect inside OnPaint.
                Invalidate();
            }
        }


    }
}
