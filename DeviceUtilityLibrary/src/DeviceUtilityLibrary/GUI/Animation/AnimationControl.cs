/*
 * Plays a horizontal strip of equally wide frames, stored in one bitmap, as an animation.
 * StartAnimation derives the frame count from the bitmap width, sizes the control to one frame and
 * enables a WinForms timer. Each tick calls DrawFrame, which repaints synchronously and then
 * advances the frame index, counting a loop whenever the index wraps to frame zero. OnPaint stores
 * the paint Graphics in a field, and Draw copies the current frame's slice through it, so Draw
 * only works during a paint. The Bitmap property must be set before StartAnimation is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace DeviceUtilityLibrary.GUI.Animation
{
    public class AnimationControl : System.Windows.Forms.Control
    {
        /// <summary>
        /// Number of whole frames in the strip; integer division drops a partial frame at the right
        /// edge.
        /// </summary>
        Int32 a_iFrameCount;
        Int32 a_iFrameWidth;
        Int32 a_iFrameHeight;
        Graphics a_oGraphics;
        System.Windows.Forms.Timer a_oTimer;

        public Bitmap Bitmap { get { return this.a_oBitmap; } set { this.a_oBitmap = value; } }

        private Bitmap a_oBitmap = null;
        private Int32 a_iCurrentFrame = 0;
        private Int32 a_iLoopCount = 0;
        private Int32 a_iLoopCounter = 0;

        public AnimationControl()
        {
            this.a_oTimer = new System.Windows.Forms.Timer();
            this.a_oTimer.Enabled = false;
            this.a_oTimer.Tick += new EventHandler(timer_Tick);
        }

        protected override void Dispose(bool disposing)
        {
            // The timer would otherwise keep ticking and keep the control alive.
            if (disposing)
                this.a_oTimer.Dispose();
            base.Dispose(disposing);
        }

        private void timer_Tick(object sender, System.EventArgs e)
        {
            // A loop count of -1 runs forever. Otherwise frames keep drawing until the number of
            // completed wraps equals the requested count: with a count of 2, the timer stops on
            // the tick after the second wrap back to frame 0, and with a count of 0 it stops on
            // the first tick without drawing.
            if (this.a_iLoopCount == -1) // unlimited 
                this.DrawFrame();
            else if (this.a_iLoopCount == this.a_iLoopCounter) // end of correct amount of loops is reached stop Timer
                this.a_oTimer.Enabled = false;
            else // draw next frame
                this.DrawFrame();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (this.a_oBitmap != null)
            {
                // This Graphics is valid only for the current paint call, and Draw reads it from
                // the field.
                this.a_oGraphics = e.Graphics;

                this.Draw(a_iCurrentFrame);

                base.OnPaint(e);
            }
        }

        // Start running an animation
        public void StartAnimation(Int32 p_iFrameWidth, Int32 p_iDelayInterval, Int32 p_iLoopCount)
        {
            this.a_iFrameWidth = p_iFrameWidth;
            this.a_iLoopCount = p_iLoopCount;
            this.a_iLoopCounter = 0;

            // calc amount of frames dependant on frame width
            this.a_iFrameCount = a_oBitmap.Width / a_iFrameWidth;

            // record the bitmap's height so we can convert things later
            a_iFrameHeight = a_oBitmap.Height;

            // resize control to be same as bitmap
            this.Size = new Size(a_iFrameWidth, a_iFrameHeight);

            this.a_oTimer.Interval = p_iDelayInterval; // in millisecs
            this.a_oTimer.Enabled = true;
        }

        // Stop it if it's running
        public void StopAnimation()
        {
            this.a_oTimer.Enabled = false;
        }

        private void DrawFrame()
        {
            // Invalidate followed by Refresh paints right away, before the index moves on, so each
            // tick shows the frame that was current before the increment.
            this.Invalidate();
            this.Refresh();

            if (this.a_iCurrentFrame < this.a_iFrameCount - 1)
            {
                this.a_iCurrentFrame++;
            }
            else
            {
                this.a_iLoopCounter++;
                this.a_iCurrentFrame = 0;
            }
        }

        private void Draw(Int32 p_iFrame)
        {
            // Example: with 32-pixel frames, frame 3 is cut from x = 96 to 128 at the full bitmap
            // height and drawn at the control's origin.
            Int32 iStartOfFrame = p_iFrame * this.a_iFrameWidth;
            Rectangle frameArea = new Rectangle(iStartOfFrame, 0, this.a_iFrameWidth, this.a_iFrameHeight);
            this.a_oGraphics.DrawImage(this.a_oBitmap, 0, 0, frameArea, GraphicsUnit.Pixel);
        }
    }
}
