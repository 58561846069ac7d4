/*
 * Draws and drives a touch menu over a tree of MenuControlItem nodes, with
 * a_oActualMenuControlItem as the current node. Each paint draws that node's name as a header.
 * Below it come the sub items that are not INVISIBLE and whose UserRole the access manager's
 * ActiveUserLevel reaches, limited to a window of VisibleItems starting at VisibleItemsOffset, and
 * then an optional back row at the bottom. A press records the hit item, and the release acts on
 * it: ItemSelected may veto, otherwise a node with sub items becomes current, while the back row
 * raises BackSelected and moves to the parent. setMenuItems must run before painting, and a paired
 * MenuControlScrollbar reads the counts each paint leaves behind.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace DeviceUtilityLibrary.GUI.Menu
{
    /// <summary>
    /// Summary description for MenuControl.
    /// </summary>
    public class MenuControl : System.Windows.Forms.Control
    {
        #region Constants

        /// <summary>
        /// Factor applied to Font.Size for SmallFont, which is used for labels at least as wide as
        /// the header; a 10 pt font gives 6 pt.
        /// </summary>
        private const float SMALL_FONT_SCALE = 0.6f;

        #endregion Constants

        #region Fields

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Node whose sub items are listed. It is changed by setMenuItems, selectRoot, OnBack and
        /// item selection in OnMouseUp.
        /// </summary>
        protected       MenuControlItem         a_oActualMenuControlItem = null;
        /// <summary>
        /// Item hit by the last press; it is cleared on every release.
        /// </summary>
        protected       MenuControlItem         a_oDownItem = null;

        private         MenuControlScrollbar    a_oScrollbar  = null;

        /// <summary>
        /// Back row item. Its Rectangle is filled in only by DrawMenuBack, so no press can hit it
        /// before a paint with BackVisible on.
        /// </summary>
        protected       MenuControlItem         a_oBackItem = new MenuControlItem("BACK", null);
        /// <summary>
        /// Colour for the header, items and lines. OnPaint overwrites it on every paint with
        /// ForeColor or, when the control is disabled, InactiveColor.
        /// </summary>
        protected       Color                   a_oActiveColor = Color.White;
        protected       Color                   a_oInactiveColor = Color.Silver;

        protected       IMenuAccess             a_oAccessManager = null;

        /// <summary>
        /// Inset in pixels of the thick header and back lines from each side; the next field is the
        /// inset for the thin item lines.
        /// </summary>
        protected       int                     a_iMainSeperatorIndendation = 5;
        protected       int                     a_iItemSeperatorIndendation = 25;

        /// <summary>
        /// Top of the item list; the first item row starts one item height below it.
        /// </summary>
        private         int                     a_iMainGap = 20;
        protected       int                     a_iItemGap = 0;
        private         ItemSelectedHandler     a_oItemSelectedHandler = null;
        private         ItemSelectedHandler     a_oBackSelectedHandler = null;

        private         bool                    a_bBackVisible = true;

        private         float                   a_fMenuItemSizeScale = 2.0F;
        private         bool                    a_bShowPath = false;
        private         Font                    a_oPathFont = null;

        /// <summary>
        /// Scroll window: at most a_iVisibleItems displayable items are drawn after skipping
        /// a_iVisibleItemsOffset of them. a_iDisplayableItems is recounted by every DrawMenuItems.
        /// </summary>
        private         int                     a_iVisibleItems = 5;
        private         int                     a_iVisibleItemsOffset = 0;
        private         int                     a_iDisplayableItems = 0;
        #endregion Fields

        #region Events

        /// <summary>
        /// The return value says whether the control should carry on. Returning false stops descent
        /// into the item's sub items, or the move back to the parent.
        /// </summary>
        public delegate bool ItemSelectedHandler(MenuControlItem p_oSelectedItem);

        public event ItemSelectedHandler ItemSelected
        {
            add
            {
                a_oItemSelectedHandler += value;
            }

            remove
            {
                a_oItemSelectedHandler -= value;
            }
        }
        public event ItemSelectedHandler BackSelected
        {
            add
            {
                a_oBackSelectedHandler += value;
            }
            remove
            {
                a_oBackSelectedHandler -= value;
            }
        }

        #endregion Events

        #region constructor
        public MenuControl()
        {
            InitializeComponent();
            // Repaints on enable changes because OnPaint chooses the active colour from Enabled.
            base.EnabledChanged += new System.EventHandler(this.UserControl_EnabledChanged);
        }
        public MenuControl(MenuControlItem p_oRootMenuControlItem, IMenuAccess p_oAccessManager)
        {
            InitializeComponent();
            this.setMenuItems(p_oRootMenuControlItem, p_oAccessManager);
            base.EnabledChanged += new System.EventHandler(this.UserControl_EnabledChanged);
        }
        private void UserControl_EnabledChanged(object sender, System.EventArgs e)
        {
            this.Invalidate();
            this.Refresh();
        }

        public MenuControlScrollbar Scrollbar
        {
            get
            {
                return this.a_oScrollbar;
            }
            set
            {
                // Links both ways so the scrollbar can read the scroll counts and call scrollUp
                // and scrollDown.
                this.a_oScrollbar = value;
                if (value != null) value.MenuControl = this;
            }
        }
        #endregion constructor

        #region Properties
        public bool BackVisible
        {
            get
            {
                return a_bBackVisible;
            }
            set
            {
                a_bBackVisible = value;
            }
        }
        public int MainGap
        {
            get
            {
                return a_iMainGap;
            }
            set
            {
                a_iMainGap = value;
            }
        }
        public float MenuItemSizeScale
        {
            get
            {
                return a_fMenuItemSizeScale;
            }
            set
            {
                a_fMenuItemSizeScale = value;
            }
        }
        public bool ShowPath
        {
            get
            {
                return a_bShowPath;
            }
            set
            {
                a_bShowPath = value;
            }
        }
        public Font PathFont
        {
            get
            {
                return a_oPathFont;
            }
            set
            {
                a_oPathFont = value;
            }
        }
        public Color InactiveColor
        {
            get
            {
                return a_oInactiveColor;
            }
            set
            {
                a_oInactiveColor = value;
            }
        }
        /// <summary>
        /// Kept as the back item's Name, which is the text DrawMenuBack draws.
        /// </summary>
        public string BackCaption
        {
            get
            {
                return this.a_oBackItem.Name;
            }
            set
            {
                this.a_oBackItem.Name = value;
            }
        }
        public Font SmallFont
        {
            get
            {
                // Builds a new Font on each get, with the same name and style and the size scaled
                // by SMALL_FONT_SCALE.
                return new Font(this.Font.Name, this.Font.Size * MenuControl.SMALL_FONT_SCALE, this.Font.Style);
            }
        }
        public int VisibleItems
        {
            get
            {
                return a_iVisibleItems;
            }
            set
            {
                a_iVisibleItems = value;
            }
        }
        /// <summary>
        /// Maintained by the control itself; exposed so the scrollbar can place its slider.
        /// </summary>
        internal int VisibleItemsOffset
        {
            get
            {
                return a_iVisibleItemsOffset;
            }
            set
            {
                a_iVisibleItemsOffset = value;
            }
        }
        internal int DisplayableItems
        {
            get
            {
                return a_iDisplayableItems;
            }
            set
            {
                a_iDisplayableItems = value;
            }
        }

        #endregion Properties

        #region Functions

        public void scrollUp()
        {
            // Stops at the first displayable item.
            if (this.a_iVisibleItemsOffset > 0)
            {
                a_iVisibleItemsOffset--;
                this.Refresh();
            }
        }
        public void scrollDown()
        {
            // Stops once the window reaches the last displayable item, using the count from the
            // last paint. With 8 displayable and 5 visible, the offset goes no higher than 3.
            if (this.a_iVisibleItemsOffset + this.a_iVisibleItems < this.a_iDisplayableItems)
            {
                a_iVisibleItemsOffset++;
                this.Refresh();
            }
        }
        public void setMenuItems(MenuControlItem p_oRootMenuControlItem, IMenuAccess p_oAccessManager)
        {
            // Takes effect at the next paint; the scroll offset is left unchanged here.
            a_oActualMenuControlItem = p_oRootMenuControlItem;
            a_oAccessManager = p_oAccessManager;
        }
        /// <summary>
        /// Resets scrolling and climbs Parent links to the top node, without repainting.
        /// </summary>
        public void selectRoot()
        {
            this.a_iVisibleItemsOffset = 0;
            while (this.a_oActualMenuControlItem.Parent != null)
                a_oActualMenuControlItem = a_oActualMenuControlItem.Parent;            
        }
        #endregion Functions

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #region graphics

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Refresh();
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle oClipRectangle  = ClientRectangle;

            // The active colour is chosen before the brush and pen are made from it.
            if (this.Enabled) 
                this.a_oActiveColor = this.ForeColor;
            else
                this.a_oActiveColor = this.a_oInactiveColor;

            SolidBrush ActiveBrush = new SolidBrush(this.a_oActiveColor);
            SolidBrush InactiveBrush = new SolidBrush(this.a_oInactiveColor);

            Pen ActivePen = new Pen(a_oActiveColor, 1);

            PaintBuffer     paintbuffer = new PaintBuffer(e, oClipRectangle);
            Graphics        g = paintbuffer.Graphics;
            
            try
            {
                g.Clear(this.BackColor);

                // The header must be drawn first, because it sets the current node's
                // Rectangle.Width. DrawMenuItems and DrawMenuBack compare label widths against
                // that value to choose SmallFont.
                DrawMenuHeader(g, ActiveBrush, InactiveBrush, ActivePen);
                DrawMenuItems(g, ActiveBrush, InactiveBrush, ActivePen);
                if (this.a_bBackVisible) DrawMenuBack(g, ActiveBrush, ActivePen);
            }
            catch
            {
                // Any failure, such as no menu or access manager being set, leaves a plain
                // background instead of a half-drawn menu.
                g.Clear(this.BackColor);
            }
            paintbuffer.Flush();

            g.Dispose();
            InactiveBrush.Dispose();
            ActiveBrush.Dispose();
            ActivePen.Dispose();
        }
        /// <summary>
        /// Lays out the current node's Rectangle as a full-width band at Y=1, twice the label
        /// height. It draws the node's name there, with thick lines along the band's top and bottom
        /// edges.
        /// </summary>
        protected void DrawMenuHeader(Graphics g, Brush p_oActiveBrush, SolidBrush p_oInActiveBrush, Pen p_oActivePen)
        {
            SizeF oLabelSize = GraphicsStringHelper.GetLabelSize(g, a_oActualMenuControlItem.Name, this.Font);
            a_oActualMenuControlItem.Rectangle.Width    = this.ClientRectangle.Width;
            a_oActualMenuControlItem.Rectangle.Height   = (int)oLabelSize.Height * 2;
            a_oActualMenuControlItem.Rectangle.X        = 0;
            a_oActualMenuControlItem.Rectangle.Y        = 1;

            Rectangle oMenuHeaderRectangle = new Rectangle(this.a_oActualMenuControlItem.Rectangle.X,
                                                            this.a_oActualMenuControlItem.Rectangle.Y,
                                                            this.a_oActualMenuControlItem.Rectangle.Width,
                                                            this.a_oActualMenuControlItem.Rectangle.Height);

            // paint the pathstring!!! only, if enabled
            if (a_bShowPath)
            {
                // ActualPath begins with the separator, so leading colons and spaces are trimmed:
                // " :: Root :: Setup" becomes "Root :: Setup".
                string osPath = a_oActualMenuControlItem.ActualPath.TrimStart(new char[] { ':', ' ' });

                SizeF oLabelSize2 = GraphicsStringHelper.GetLabelSize(g, osPath, this.PathFont);
                Rectangle oRect = new Rectangle(a_iMainSeperatorIndendation, 1, this.a_oActualMenuControlItem.Rectangle.Width - 2*a_iMainSeperatorIndendation, (int)oLabelSize2.Height);
                GraphicsStringHelper.DrawStringLeft(g, p_oInActiveBrush, oRect, osPath, this.PathFont);

                // Shifts the name area down and shrinks it by half the path text height; a 10 px
                // path line moves it by 5 px.
                oMenuHeaderRectangle.Height = oMenuHeaderRectangle.Height - oRect.Height/2;
                oMenuHeaderRectangle.Y = oMenuHeaderRectangle.Y + oRect.Height/2;
            }
            GraphicsStringHelper.DrawStringCenter(g, p_oActiveBrush, oMenuHeaderRectangle, a_oActualMenuControlItem.Name, (oLabelSize.Width >= this.a_oActualMenuControlItem.Rectangle.Width) ? this.SmallFont : this.Font);
            
            // The same pen is used by all three drawing methods, so each one sets its width before
            // drawing.
            p_oActivePen.Width = 3;
            g.DrawLine(p_oActivePen, this.a_oActualMenuControlItem.Rectangle.X + this.a_iMainSeperatorIndendation,
                                     this.a_oActualMenuControlItem.Rectangle.Y,
                                     this.a_oActualMenuControlItem.Rectangle.X + this.a_oActualMenuControlItem.Rectangle.Width - this.a_iMainSeperatorIndendation,
                                     this.a_oActualMenuControlItem.Rectangle.Y);
            g.DrawLine(p_oActivePen, this.a_oActualMenuControlItem.Rectangle.X + this.a_iMainSeperatorIndendation, 
                                     this.a_oActualMenuControlItem.Rectangle.Y + this.a_oActualMenuControlItem.Rectangle.Height,
                                     this.a_oActualMenuControlItem.Rectangle.X + this.a_oActualMenuControlItem.Rectangle.Width - this.a_iMainSeperatorIndendation,
                                     this.a_oActualMenuControlItem.Rectangle.Y + this.a_oActualMenuControlItem.Rectangle.Height);
        }
        /// <summary>
        /// Sets every sub item's Visible flag, then lays out and draws the visible ones one below
        /// another. The rectangles stored here are what OnMouseDown hit-tests.
        /// </summary>
        protected void DrawMenuItems(Graphics g, Brush p_oActiveBrush, Brush p_oInActiveBrush, Pen p_oActivePen)
        {                        
            int         iYPos = this.a_iMainGap;
            int         iImOffset = 0;

            foreach (MenuControlItem l_oMenuItem in this.a_oActualMenuControlItem.SubItems)
            {
                MenuControlItemState mcis = l_oMenuItem.ItemState;
                // Reads the access manager on every pass, so one must be set. Without it this
                // throws and OnPaint's catch clears the control.
                if (mcis != MenuControlItemState.INVISIBLE && (int)this.a_oAccessManager.ActiveUserLevel >= (int)l_oMenuItem.UserRole)
                {
                    // displayable
                    iImOffset++;
                    // iImOffset is the 1-based number of this displayable item, and it is shown
                    // when it falls in (offset, offset + VisibleItems]. With offset 2 and 5
                    // visible, items 3 to 7 are shown.
                    if (iImOffset > this.a_iVisibleItemsOffset)
                        l_oMenuItem.Visible = iImOffset <= a_iVisibleItems + this.a_iVisibleItemsOffset;
                    else
                        l_oMenuItem.Visible = false;
                } else
                    l_oMenuItem.Visible = false;

                if (l_oMenuItem.Visible)
                {
                    SizeF l_oSize = GraphicsStringHelper.GetLabelSize(g, l_oMenuItem.Name, this.Font);
                    l_oMenuItem.Rectangle.Width = this.ClientRectangle.Width;
                    l_oMenuItem.Rectangle.Height = (int)(l_oSize.Height * this.a_fMenuItemSizeScale);
                    l_oMenuItem.Rectangle.X = 0;
                    // Y is iYPos plus one item height, so the rows start one row below MainGap and
                    // follow without overlap. With MainGap 20, item height 28 and ItemGap 0, the
                    // rows begin at 48 and 76.
                    l_oMenuItem.Rectangle.Y = iYPos + l_oMenuItem.Rectangle.Height;

                    // Items that are not NORMAL, such as DISABLED ones, are drawn with the
                    // inactive brush.
                    if (mcis == MenuControlItemState.NORMAL)
                        GraphicsStringHelper.DrawStringCenter(g, p_oActiveBrush, l_oMenuItem.Rectangle, l_oMenuItem.Name, (l_oSize.Width >= this.a_oActualMenuControlItem.Rectangle.Width) ? this.SmallFont : this.Font);
                    else
                        GraphicsStringHelper.DrawStringCenter(g, p_oInActiveBrush, l_oMenuItem.Rectangle, l_oMenuItem.Name, (l_oSize.Width >= this.a_oActualMenuControlItem.Rectangle.Width) ? this.SmallFont : this.Font);

                    p_oActivePen.Width = 1;
                    g.DrawLine(p_oActivePen, l_oMenuItem.Rectangle.X + this.a_iItemSeperatorIndendation,
                                             l_oMenuItem.Rectangle.Y,
                                             l_oMenuItem.Rectangle.X + l_oMenuItem.Rectangle.Width - this.a_iItemSeperatorIndendation,
                                             l_oMenuItem.Rectangle.Y);
                    g.DrawLine(p_oActivePen, l_oMenuItem.Rectangle.X + this.a_iItemSeperatorIndendation, 
                                             l_oMenuItem.Rectangle.Y + l_oMenuItem.Rectangle.Height,
                                             l_oMenuItem.Rectangle.X + l_oMenuItem.Rectangle.Width - this.a_iItemSeperatorIndendation,
                                             l_oMenuItem.Rectangle.Y + l_oMenuItem.Rectangle.Height);

                    iYPos += l_oMenuItem.Rectangle.Height;
                    iYPos += this.a_iItemGap;
                }
            }

            // Publishes the count for scrollDown and the scrollbar. The scrollbar is shown only
            // when more items are displayable than fit in the window.
            this.a_iDisplayableItems = iImOffset;
            if (this.a_oScrollbar != null) 
            {
                this.a_oScrollbar.Visible = iImOffset > this.a_iVisibleItems;
                if (this.a_oScrollbar.Visible) this.a_oScrollbar.Refresh();
            }
        }
        /// <summary>
        /// Pins the back row to the bottom of the client area, twice its label height, with a thick
        /// line on its top edge.
        /// </summary>
        protected void DrawMenuBack(Graphics g, Brush p_oActiveBrush, Pen p_oActivePen)
        {
            SizeF l_oSize = GraphicsStringHelper.GetLabelSize(g, this.a_oBackItem.Name, this.Font);
            this.a_oBackItem.Rectangle.Width = this.ClientRectangle.Width;
            this.a_oBackItem.Rectangle.Height = (int)l_oSize.Height * 2;
            this.a_oBackItem.Rectangle.X = 0;
            this.a_oBackItem.Rectangle.Y = ClientRectangle.Height - this.a_oBackItem.Rectangle.Height;

            GraphicsStringHelper.DrawStringCenter(g, p_oActiveBrush, this.a_oBackItem.Rectangle, this.a_oBackItem.Name, (l_oSize.Width >= this.a_oActualMenuControlItem.Rectangle.Width) ? this.SmallFont : this.Font);

            p_oActivePen.Width = 3;
            g.DrawLine(p_oActivePen, this.a_oBackItem.Rectangle.X + this.a_iMainSeperatorIndendation,
                                     this.a_oBackItem.Rectangle.Y, 
                                     this.a_oBackItem.Rectangle.X + this.a_oBackItem.Rectangle.Width - a_iMainSeperatorIndendation,
                                     this.a_oBackItem.Rectangle.Y);
        }
        #endregion graphics
        #region mouse
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                // Only visible NORMAL items can be pressed, and if rectangles overlap, the last
                // match wins. Exceptions, for example with no menu set, are ignored.
                foreach (MenuControlItem l_oMenuItem in this.a_oActualMenuControlItem.SubItems)
                {
                    if ((l_oMenuItem.Visible) && (l_oMenuItem.Rectangle.Contains(e.X, e.Y)))
                        if (l_oMenuItem.ItemState == MenuControlItemState.NORMAL) this.a_oDownItem = l_oMenuItem;
                }
            }
            catch (Exception)
            {
            }
            // Checked after the items, so the back row wins wherever it covers an item.
            if ((this.a_bBackVisible) && (this.a_oBackItem.Rectangle.Contains(e.X, e.Y)))
                this.a_oDownItem = this.a_oBackItem;
            
            base.OnMouseDown(e);
        }
        /// <summary>
        /// Public, so callers can go back without a press. The BackSelected handler gets the
        /// current node and can veto by returning false; if it throws, the move still happens. At
        /// the top node nothing changes.
        /// </summary>
        public void OnBack()
        {
            bool    l_bProcess = true;
            if (this.a_oBackSelectedHandler != null)
            {
                try
                {
                    l_bProcess = a_oBackSelectedHandler(this.a_oActualMenuControlItem);
                }
                catch
                {
                }
            }            
            if ((this.a_oActualMenuControlItem.Parent != null) && (l_bProcess))
            {
                this.a_oActualMenuControlItem = this.a_oActualMenuControlItem.Parent;
                this.a_iVisibleItemsOffset = 0;
                Invalidate(this.ClientRectangle);                
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool    l_bProcess = true;
            
            // Acts on the item recorded at press time, wherever the button is released.
            if (a_oDownItem != null)
            {
                if (a_oDownItem.Equals(a_oBackItem))
                {
                    this.OnBack();
                }
                else
                {
                    if (this.a_oItemSelectedHandler != null)
                    {
                        try
                        {
                            // If the handler throws, l_bProcess stays true and navigation goes on.
                            l_bProcess = this.a_oItemSelectedHandler(this.a_oDownItem);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    
                    if ((this.a_oDownItem.SubItems.Count > 0) && (l_bProcess == true))
                    {
                        // Re-links Parent on the children so that ActualPath and OnBack lead back
                        // to this item.
                        foreach (MenuControlItem oMenuItem in this.a_oDownItem.SubItems)
                            oMenuItem.Parent = this.a_oDownItem;

                        this.a_oActualMenuControlItem = this.a_oDownItem;
                        Invalidate(this.ClientRectangle);
                        // The reset runs before the queued repaint, so the new level is drawn from
                        // its first item.
                        this.a_iVisibleItemsOffset = 0;
                    }
                }
            }
            a_oDownItem = null;
            base.OnMouseUp (e);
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
