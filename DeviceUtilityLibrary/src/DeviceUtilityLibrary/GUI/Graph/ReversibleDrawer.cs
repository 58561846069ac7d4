/*
 * Draws dashed outlines straight onto the device context of the window holding the mouse capture
 * through Win32 GDI calls, in NOT-XOR mix mode, so drawing the same shape a second time restores
 * the pixels beneath it. The constructor gets the device context, selects a new dashed pen into it
 * and sets the mix mode, after which DrawRectangle may be called any number of times. Dispose, or
 * the finalizer when Dispose was not called, selects the old pen back, deletes the dashed pen and
 * releases the device context.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace DeviceUtilityLibrary.GUI.Graph
{
    /// <summary>
    /// This class draws reversible line on a device context. It can draw small rectangles.
    /// </summary>
    public class ReversibleDrawer : IDisposable
    {
        /// <summary>
        /// Values match the Win32 pen styles that CreatePen expects.
        /// </summary>
        internal enum PenStyle
        {
            PS_SOLID = 0,
            PS_DASH = 1,
            PS_NULL = 5
        }

        /// <summary>
        /// Values match the Win32 mix modes passed to SetROP2; each trailing note gives the mode in
        /// reverse Polish notation, with D for the destination pixel and P for the pen.
        /// </summary>
        internal enum ROP
        {
            R2_BLACK = 1,   /*  0       */
            R2_NOTMERGEPEN = 2,   /* DPon     */
            R2_MASKNOTPEN = 3,   /* DPna     */
            R2_NOTCOPYPEN = 4,   /* PN       */
            R2_MASKPENNOT = 5,   /* PDna     */
            R2_NOT = 6,   /* Dn       */
            R2_XORPEN = 7,   /* DPx      */
            R2_NOTMASKPEN = 8,   /* DPan     */
            R2_MASKPEN = 9,   /* DPa      */
            R2_NOTXORPEN = 10,  /* DPxn     */
            R2_NOP = 11,  /* D        */
            R2_MERGENOTPEN = 12,  /* DPno     */
            R2_COPYPEN = 13,  /* P        */
            R2_MERGEPENNOT = 14,  /* PDno     */
            R2_MERGEPEN = 15,  /* DPo      */
            R2_WHITE = 16,  /*  1       */
            R2_LAST = 16
        }

        /// <summary>
        /// Handles held from construction to disposal; m_hWnd is the window the device context came
        /// from and must be given back to ReleaseDC with it.
        /// </summary>
        protected IntPtr m_hPen = IntPtr.Zero;
        protected IntPtr m_hOldPen = IntPtr.Zero;
        protected IntPtr m_hDC = IntPtr.Zero;
        protected IntPtr m_hWnd = IntPtr.Zero;

        [DllImport("user32.dll")]
        internal static extern IntPtr GetCapture();

        [DllImport("user32.dll")]
        internal static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        internal static extern IntPtr CreatePen(PenStyle fnPenStyle, int nWidth, int crColor);

        [DllImport("gdi32.dll")]
        internal static extern IntPtr CreateSolidBrush(int crColor);

        [DllImport("gdi32.dll")]
        internal static extern IntPtr SetROP2(IntPtr hDC, ROP rop);

        [DllImport("gdi32.dll")]
        internal static extern bool Polyline(IntPtr hdc, int[] Points, int cPoints);

        [DllImport("gdi32.dll")]
        internal static extern bool MoveToEx(IntPtr hdc, int X, int Y, IntPtr lpPoint);

        [DllImport("gdi32.dll")]
        internal static extern bool LineTo(IntPtr hdc, int X, int Y);

        [DllImport("gdi32.dll")]
        internal static extern bool Ellipse(IntPtr hdc, int nLeftRect, int nTopRect,
          int nRightRect, int nBottomRect);

        [DllImport("gdi32.dll")]
        internal static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32.dll")]
        internal static extern IntPtr DeleteObject(IntPtr hObject);

        public ReversibleDrawer(System.Drawing.Color p_oColor)
        {
            // When no window holds the capture, GetCapture returns zero and GetDC then returns the
            // device context of the whole screen.
            m_hWnd = GetCapture();
            // Width 1 matters because GDI draws a dashed cosmetic pen only at width 1.
            m_hPen = CreatePen(PenStyle.PS_DASH, 1, ColorToWin32(p_oColor));
            m_hDC = GetDC(m_hWnd);

            // The previous pen is kept so Dispose can select it back before the dashed pen is
            // deleted, since a pen should not be deleted while it is still selected.
            m_hOldPen = SelectObject(m_hDC, m_hPen);

            // The mode applies to every later drawing on this device context until the context is
            // released.
            SetROP2(m_hDC, ROP.R2_NOTXORPEN);
        }

        /// <summary>
        /// Converts a color to a Win32 color
        /// </summary>
        /// <param name="p_oColor"></param>
        /// <returns></returns>
        private static int ColorToWin32(System.Drawing.Color p_oColor)
        {
            // Packs a Win32 COLORREF with red in the low byte, then green, then blue, ignoring
            // alpha; red 255, green 128, blue 0 gives 0x0080FF.
            return (p_oColor.B << 16) + (p_oColor.G << 8) + p_oColor.R;
        }

        public void DrawRectangle(Point p_oP1, Point p_oP2)
        {
            int[] points = new int[12];
            points[0] = p_oP1.X;
            points[1] = p_oP1.Y;
            points[2] = p_oP2.X;
            points[3] = p_oP1.Y;

            points[4] = p_oP2.X;
            points[5] = p_oP2.Y;
            points[6] = p_oP1.X;
            points[7] = p_oP2.Y;

            points[8] = p_oP1.X;
            points[9] = p_oP1.Y;
            points[10] = p_oP2.X;
            points[11] = p_oP2.Y;

            // Polyline takes a point count, half the array length because each point is an X,Y
            // pair, so 12 ints give 6 points.
            Polyline(m_hDC, points, points.Length >> 1);
        }

        /// <summary>
        /// Frees the device context and the pen at the end of the drag; the finalizer frees them
        /// only for a drawer that was not disposed.
        /// </summary>
        public void Dispose()
        {
            // SelectObject returns the pen it replaces, the dashed one, which is deleted in the
            // same step.
            DeleteObject(SelectObject(m_hDC, m_hOldPen));
            ReleaseDC(m_hWnd, m_hDC);
            // Without this call the finalizer would delete the same pen and release the same
            // device context a second time.
            GC.SuppressFinalize(this);
        }

        ~ReversibleDrawer()
        {
            DeleteObject(SelectObject(m_hDC, m_hOldPen));
            ReleaseDC(m_hWnd, m_hDC);
        }
    }
}
