/*
 * Draws up and down arrows and an optional position slider for a MenuControl, and turns clicks on
 * them into single scrollUp or scrollDown steps. It draws nothing until MenuControl.Scrollbar
 * links it, and it starts hidden. The menu shows it only when more items are displayable than fit,
 * and refreshes it on those paints. The slider is computed from the menu's DisplayableItems,
 * VisibleItems and VisibleItemsOffset, all left by the menu's last paint. OnMouseDown picks an
 * action from the press position and OnMouseUp carries it out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace DeviceUtilityLibrary.GUI.Menu
{
    /// <summary>
    /// Summary description for MenuControlScrollbar.
    /// </summary>
    public class MenuControlScrollbar : System.Windows.Forms.Control
    {
        #region constants
        /// <summary>
        /// Divisor of the bar width that gives the thickness of the arrow outlines; a 30 px wide
        /// bar gives 5 px.
        /// </summary>
        private const int TRANGLE_WIDTH = 6;
        /// <summary>
        /// Gap in pixels between each arrow and the track, and between the track lines and the
        /// slider.
        /// </summary>
        private const int TRANGLE_GAP = 6;
        #endregion constants

        private MenuControl     a_oMenuControl = null;
        private System.ComponentModel.Container components = null;
        private bool            a_bPositionIndicator = true;
        /// <summary>
        /// Action chosen at press time, carried out and then cleared at release;
        /// a_iScrollActivityPosition holds the press height for a slide.
        /// </summary>
        private ScrollActivity  a_enScrollActivity = ScrollActivity.NONE;
        private int             a_iScrollActivityPosition = 0; 

        public MenuControlScrollbar()
        {
            InitializeComponent();
            this.Visible = false;
        }
        #region properties

        public bool PositionIndicator
        {
            get
            {
                return this.a_bPositionIndicator;
            }
            set
            {
                this.a_bPositionIndicator = value;
            }
        }
        internal MenuControl MenuControl
        {
            get
            {
                return a_oMenuControl;
            }
            set
            {
                this.a_oMenuControl = value;
            }
        }
        #endregion properties
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #region graphics

        protected override void OnResize(EventArgs e)
        {
            this.Refresh();
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Arrow height is two thirds of the width; a 30 px wide bar gives 20 px.
            int l_iHeight = (int)(this.Width / 1.5);

            if (this.a_oMenuControl != null)
            {
                Rectangle oClipRectangle  = ClientRectangle;

                SolidBrush  ForeBrush = new SolidBrush(this.a_oMenuControl.ForeColor);
                Pen         ForePen = new Pen(this.a_oMenuControl.ForeColor, 1);

                PaintBuffer     paintbuffer = new PaintBuffer(e, oClipRectangle);
                Graphics        g = paintbuffer.Graphics;
                
                try
                {
                    // draw all
                    g.Clear(this.a_oMenuControl.BackColor);

                    int l_iX = this.Width / MenuControlScrollbar.TRANGLE_WIDTH;
                    // up arrow
                    GraphicsTools.drawTriangle(g, this.a_oMenuControl.ForeColor, 0, l_iHeight, this.Width - 1, l_iHeight, TriangleOrientation.UP);
                    // Each arrow is drawn as an outline: a BackColor triangle inset by l_iX covers
                    // the ForeColor one. With width 30 the inner triangle is 30 - 1 - 10 = 19 wide
                    // and 20 - 7 = 13 high.
                    GraphicsTools.drawTriangle(g, this.a_oMenuControl.BackColor, l_iX, l_iHeight, this.Width - 1 - l_iX - l_iX, l_iHeight - (int)(l_iX*1.5), TriangleOrientation.UP);
                    // down arrow                    
                    GraphicsTools.drawTriangle(g, this.a_oMenuControl.ForeColor, 0, this.Height - l_iHeight, this.Width - 1, l_iHeight - 1, TriangleOrientation.DOWN);
                    GraphicsTools.drawTriangle(g, this.a_oMenuControl.BackColor, l_iX, this.Height - l_iHeight, this.Width - 1 - l_iX - l_iX, l_iHeight - (int)(l_iX*1.5), TriangleOrientation.DOWN);
		
                    if (this.a_bPositionIndicator)
                    {
                        // border lines
                        g.DrawLine(ForePen, 0, l_iHeight + MenuControlScrollbar.TRANGLE_GAP,            0,          this.Height - l_iHeight - MenuControlScrollbar.TRANGLE_GAP);                                // left line
                        g.DrawLine(ForePen, this.Width - 1, l_iHeight + MenuControlScrollbar.TRANGLE_GAP, this.Width - 1, this.Height - l_iHeight - MenuControlScrollbar.TRANGLE_GAP);                    // right line

                        // slider
                        int trackHeight = this.Height - (l_iHeight + MenuControlScrollbar.TRANGLE_GAP) * 2;
                        // The track spans the bar minus both arrows and their gaps. A 200 px bar
                        // with 20 px arrows leaves 200 - 2 * 26 = 148 px, so with 8 displayable
                        // items each one takes 18.5 px.
                        float entryHeight = (trackHeight / (float)this.a_oMenuControl.DisplayableItems);
                        
                        float y = this.a_oMenuControl.VisibleItemsOffset * entryHeight;
                        float height = this.a_oMenuControl.VisibleItems * entryHeight;
                        // Adds back the fraction that the int cast drops from y, so the slider's
                        // bottom still lands at y + height. With offset 3 and 5 visible, y is 55.5
                        // and the height 92.5; the slider is drawn from 55 with height 93 and ends
                        // at 148, the end of the track.
                        height = y + height - (int)y;
                      
                        g.FillRectangle(ForeBrush, MenuControlScrollbar.TRANGLE_GAP, l_iHeight + MenuControlScrollbar.TRANGLE_GAP + (int)y, this.Width - MenuControlScrollbar.TRANGLE_GAP - MenuControlScrollbar.TRANGLE_GAP, (int)height);
                    }
                }
                catch
                {
                    // Any failed drawing step leaves the bar cleared to the menu's background
                    // colour.
                    g.Clear(this.a_oMenuControl.BackColor);
                }
                paintbuffer.Flush();

                g.Dispose();
                ForeBrush.Dispose();
                ForePen.Dispose();
            }
        }
        #endregion graphics

        #region mouse
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Zones are sized by the bar's width: the top Width pixels scroll up, the bottom Width
            // pixels scroll down, and the middle starts a slide at the press height.
            if (e.Y < this.Width)
            {
                this.a_enScrollActivity = ScrollActivity.UP;
            } 
            else 
                if (e.Y > this.Height - this.Width)
                {
                    this.a_enScrollActivity = ScrollActivity.DOWN;
                } 
                else 
                    if (e.Y >= this.Width && e.Y <= this.Height - this.Width)
                    {
                        this.a_enScrollActivity = ScrollActivity.SLIDE;
                        a_iScrollActivityPosition = e.Y;
                    } else this.a_enScrollActivity = ScrollActivity.NONE;

            base.OnMouseDown (e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {            
            // Each click moves one item. scrollUp and scrollDown refresh the menu, and the menu's
            // paint refreshes this bar while it is visible.
            if (this.a_enScrollActivity == ScrollActivity.UP)
            {
                a_oMenuControl.scrollUp();
            } 
            else 
                if (this.a_enScrollActivity == ScrollActivity.DOWN)
                {
                    a_oMenuControl.scrollDown();                    
                } 
                else 
                    if (this.a_enScrollActivity == ScrollActivity.SLIDE)
                    {
                        // A slide moves one step in the drag direction whatever the distance;
                        // releasing at the press height does nothing.
                        if (e.Y < this.a_iScrollActivityPosition)
                        {
                            a_oMenuControl.scrollUp();
                        } 
                        else 
                            if (e.Y > this.a_iScrollActivityPosition) a_oMenuControl.scrollDown();
                    }
            this.a_enScrollActivity = ScrollActivity.NONE;
        }
        #endregion mouse

        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
