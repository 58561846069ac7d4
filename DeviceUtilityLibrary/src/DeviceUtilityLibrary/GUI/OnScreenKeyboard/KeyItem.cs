/*
 * Holds one on-screen key: its label, the key code sent when it is released, and the rectangle
 * used both to draw it and to hit-test mouse clicks.
 */
using System.Drawing;

namespace DeviceUtilityLibrary.GUI.OnScreenKeyboard
{
    /// <summary>
    /// KeyItem-Class
    /// </summary>
    public class KeyItem
    {
        protected string a_osName;
        /// <summary>
        /// A code of 0 makes the keyboard hide itself on release instead of sending a key.
        /// </summary>
        protected byte a_btKeyCode = 0;
        protected Rectangle a_oRectangle = Rectangle.Empty;

        public KeyItem(string p_osName, byte p_btKeyCode, Rectangle p_oRectangle)
        {
            a_osName = p_osName;
            a_btKeyCode = p_btKeyCode;
            a_oRectangle = p_oRectangle;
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

        public byte KeyCode
        {
            get { return a_btKeyCode; }
            set { a_btKeyCode = value; }
        }
    }
}
