/*
 * Holds one tab's caption and bounds; the tab control rewrites Rectangle on every paint and
 * hit-tests clicks against it, so a new tab cannot be clicked until drawn.
 */
using System.Drawing;

namespace DeviceUtilityLibrary.GUI.TabControl
{
    public class TabControlItem
    {
        protected string a_osName;
        protected Rectangle a_oRectangle = Rectangle.Empty;

        public TabControlItem(string p_osName)
        {
            a_osName = p_osName;
        }

        public string Name
        {
            get { return a_osName; }
            set { a_osName = value; }
        }
        public Rectangle Rectangle
        {
            get { return a_oRectangle; }
            set { a_oRectangle = value; }
        }
    }
}
