using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.TabControl
{
    /// <summary>
    /// Tabcontrol
    /// </summary>
    public class TabControl : Control
    {
        /// <summary>
        /// delegate für Event, um anzuzeigen, wenn sich die Tabs ändern
        /// </summary>
        public delegate void TabChangedHandler(TabControlItem p_oSelectedItem);

        /// <summary>
        /// Event, um anzuzeigen, wenn sich die Tabs ändern
        /// </summary>
        public event TabChangedHandler TabChanged = null;

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// liste mit Tabs
        /// </summary>
        protected List<TabControlItem> a_oTabControlItemList = new List<TabControlItem>();
        /// <summary>
        /// index das ausgewählt Tabs
        /// </summary>
        protected int a_iSelectedIndex = 0;
        /// <summary>
        /// index das gedrückten Tabs
        /// </summary>
        protected int a_iDownItem = 0;
        /// <summary>
        /// Größe der Umrandung
        /// </summary>
        protected int a_iTabBorderSpace = 0;
        /// <summary>
        /// Breite der Tabs
        /// </summary>
        protected int a_iTabWidth = 180;
        protected int a_iCornerSize = 15;
        protected Color a_oSelectedColor = Color.White;
        public TabControl()
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
        }
        #region Dispose
        /// <summary>
        /// Alle verwendeten Ressourcen bereinigen.
        /// </summary>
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
        #endregion
        #region Component Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt dieser Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            //
            // TabView
            //
            components = new System.ComponentModel.Container();
        }
        #endregion
        /// <summary>
        /// Paintet das TabControl neu, wenn die größe verändert wurde
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Refresh repaints immediately instead of waiting for the message queue, so the tabs
            // follow the new size right away.
            Refresh();
        }
        /// <summary>
        /// Hintergrund transparent soseten
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
        /// <summary>
        /// Erzeugt die grafische Darstellung vom Tabcontrol und malt das gesamte Klassenobjekt (dieses Objekt mit all seinen Kindern) auf ein zuvor erstelltes Bild.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = this.ClientRectangle;
            // Drawing goes to an off-screen buffer and is copied to the screen at the end, so a
            // half-drawn control never shows.
            PaintBuffer bufferGraphics = new PaintBuffer(e, r);
            Graphics g = bufferGraphics.Graphics;

            try
            {
                g.Clear(this.BackColor);
                SolidBrush brushBack = new SolidBrush(SelectedColor);
                //Selected Item Background
                g.FillRectangle(brushBack, new Rectangle(0, 0, ClientRectangle.Width, a_iTabBorderSpace));
                brushBack.Dispose();
                DrawTabItems(g);
            }
            catch
            {
                // Hintergrund löschen
                g.Clear(this.BackColor);
            }
            bufferGraphics.Flush();
        }
        /// <summary>
        /// zeichnet die Tabs
        /// </summary>
        /// <param name="g">Graphicsobjekt</param>
        protected void DrawTabItems(Graphics g)
        {
            int w = 0;
            int i = 0;
            foreach (TabControlItem item in a_oTabControlItemList)
            {
                // Each tab starts one pixel right of the previous one's right edge and spans the
                // full client height from the border strip down; with width 180 the tabs start at
                // x = 0, 181, 362.
                item.Rectangle = new Rectangle(w, a_iTabBorderSpace, a_iTabWidth, ClientRectangle.Height - a_iTabBorderSpace);

                //Draw Selected Item Background
                Point[] pa = new Point[5];
                pa[0] = new Point(item.Rectangle.X, item.Rectangle.Y);
                pa[1] = new Point(item.Rectangle.X, item.Rectangle.Y + item.Rectangle.Height);
                // The bottom-right corner is cut off diagonally by CornerSize, which slants the
                // tab; a CornerSize larger than TabWidth or the height turns the polygon inside
                // out.
                pa[2] = new Point(item.Rectangle.X + item.Rectangle.Width - a_iCornerSize, item.Rectangle.Y + item.Rectangle.Height);
                pa[3] = new Point(item.Rectangle.X + item.Rectangle.Width, item.Rectangle.Y + item.Rectangle.Height - a_iCornerSize);
                pa[4] = new Point(item.Rectangle.X + item.Rectangle.Width, item.Rectangle.Y);

                SolidBrush brushBack;
                if (i == a_iSelectedIndex)
                {
                    brushBack = new SolidBrush(a_oSelectedColor);
                }
                else
                {
                    brushBack = new SolidBrush(this.BackColor);
                }
                g.FillPolygon(brushBack, pa);
                brushBack.Dispose();

                //Draw Text
                SolidBrush brushFore = new SolidBrush(this.ForeColor);
                // The label is centered in the full tab rectangle, including the cut-off corner.
                GraphicsStringHelper.DrawStringCenter(g, brushFore, item.Rectangle, item.Name, this.Font);
                brushFore.Dispose();

                //Black Border
                Pen borderBlackBorderPen = new Pen(this.ForeColor, 1);
                g.DrawPolygon(borderBlackBorderPen, pa);
                borderBlackBorderPen.Dispose();

                if (i == a_iSelectedIndex)
                {
                    //Only Item - Background
                    Pen backgroundOnlyBackPen = new Pen(a_oSelectedColor, 1);
                    // Drawing the top edge in the selected color erases the border line there, so
                    // the selected tab merges with the selected-color strip above it.
                    g.DrawLine(backgroundOnlyBackPen, item.Rectangle.X, item.Rectangle.Y, item.Rectangle.X + item.Rectangle.Width, item.Rectangle.Y);
                    backgroundOnlyBackPen.Dispose();
                }

                // The + 1 leaves a one-pixel gap between neighbouring tabs.
                w += item.Rectangle.Width + 1;
                i++;
            }
        }

        #region MouseEvents
        /// <summary>
        /// Mousedownevent
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            int i = 0;
            // -1 marks a press outside every tab, so OnMouseUp then changes nothing.
            a_iDownItem = -1;
            foreach (TabControlItem item in a_oTabControlItemList)
            {
                Rectangle rc = item.Rectangle;
                // If rectangles overlap, the last matching tab in the list wins.
                if (rc.Contains(e.X, e.Y))
                {
                    a_iDownItem = i;
                }
                i++;
            }
            base.OnMouseDown(e);
        }
        /// <summary>
        /// Mouseupevent
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A tab is selected on release, judged by where the press happened, not where the
            // release happens.
            if (a_iDownItem != -1)
            {
                // Clicking the tab that is already selected raises no TabChanged event and causes
                // no repaint.
                if (a_iSelectedIndex != a_iDownItem)
                {
                    a_iSelectedIndex = a_iDownItem;
                    // The event is raised before the repaint is requested, so handlers run while
                    // the old tab is still shown.
                    if (TabChanged != null)
                        TabChanged(a_oTabControlItemList[a_iSelectedIndex]);
                    Invalidate(ClientRectangle);
                }
                a_iDownItem = -1;
            }
            base.OnMouseUp(e);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Liste der Tabcontrolitems
        /// </summary>
        public List<TabControlItem> Tabs
        {
            // Callers change the live list; hit testing uses the rectangles from the last paint,
            // so a newly added tab cannot be clicked until it has been drawn.
            get { return a_oTabControlItemList; }
        }
        /// <summary>
        /// Tabindex der angezeigt werden soll
        /// </summary>
        public int SelectedIndex
        {
            get { return a_iSelectedIndex; }
            // Only an upper bound is checked, so negative values are accepted; the setter neither
            // repaints nor raises TabChanged.
            set { if (value + 1 <= a_oTabControlItemList.Count) a_iSelectedIndex = value; }
        }
        /// <summary>
        /// Farbe des angeklickten Tabs
        /// </summary>
        public Color SelectedColor
        {
            get { return a_oSelectedColor; }
            set { a_oSelectedColor = value; }
        }
        /// <summary>
        /// Umrandung
        /// </summary>
        public int TabBorderSpace
        {
            get { return a_iTabBorderSpace; }
            set { a_iTabBorderSpace = value; }
        }
        /// <summary>
        /// Größe der Tabs
        /// </summary>
        public int TabWidth
        {
            get { return a_iTabWidth; }
            set { a_iTabWidth = value; }
        }
        /// <summary>
        /// Größe der Ecken
        /// </summary>
        public int CornerSize
        {
            get { return a_iCornerSize; }
            set { a_iCornerSize = value; }
        }

        #endregion
    }
}
