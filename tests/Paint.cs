using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace LogDataViewer.Tests
{
    /// <summary>
    /// Paints a control into a bitmap through its own OnPaint, which Mono's DrawToBitmap skips.
    /// </summary>
    public static class Paint
    {
        public static Bitmap toBitmap(System.Windows.Forms.Control p_oControl)
        {
            Bitmap oBitmap = new Bitmap(p_oControl.Width, p_oControl.Height);
            using (Graphics oGraphics = Graphics.FromImage(oBitmap))
            {
                call(p_oControl, "OnPaint", new PaintEventArgs(oGraphics, p_oControl.ClientRectangle));
            }
            return oBitmap;
        }

        /// <summary>
        /// Calls a protected handler such as OnClick, as the control's window would.
        /// </summary>
        public static void call(object p_oTarget, string p_osMethod, params object[] p_aoArgs)
        {
            MethodInfo oMethod = null;
            for (System.Type oType = p_oTarget.GetType(); oMethod == null; oType = oType.BaseType)
                oMethod = oType.GetMethod(p_osMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            oMethod.Invoke(p_oTarget, p_aoArgs);
        }

        public static bool hasColor(Bitmap p_oBitmap, Color p_oColor, Rectangle p_oArea)
        {
            for (int x = p_oArea.Left; x < p_oArea.Right; x++)
                for (int y = p_oArea.Top; y < p_oArea.Bottom; y++)
                    if (p_oBitmap.GetPixel(x, y).ToArgb() == p_oColor.ToArgb())
                        return true;
            return false;
        }
    }
}
