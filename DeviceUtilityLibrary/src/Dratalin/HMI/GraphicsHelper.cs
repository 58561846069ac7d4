/*
 * Pairs numeric values with label text and provides static text helpers for the Dratalin.HMI
 * drawing code. The helpers scale font size by their own static ratio, separate from the one in
 * GraphicsStringHelper, and create and dispose a temporary font whenever that ratio is not 1. The
 * Right and Center variants align only horizontally and draw from the rectangle's top edge.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Dratalin.HMI
{
	/// <summary>
	/// Holds a numeric value with the text to show for it; the constructor copies both as given.
	/// </summary>
	public struct TickLabel
	{
		public double Value;
		public string Label;
		public TickLabel( double tickValue, string label)
		{
			this.Value = tickValue;
			this.Label = label;
		}
	}

    internal class GraphicsHelper
    {
        /// <summary>
        /// Independent of the ratio in GraphicsStringHelper, so setting one does not change how the
        /// other draws.
        /// </summary>
        protected static float m_fontRatio = 1;

        public static void SetFontRatio(double ratio)
        {
            m_fontRatio = (float)ratio;
        }
        public static SizeF GetLabelSize(Graphics g, string label, Font font)
        {
            // Measures with the same scaled font the Draw methods use, so the size matches the
            // drawn text.
            if (m_fontRatio != 1)
            {
                using (Font newFont = new Font(font.Name, font.Size * m_fontRatio, font.Style))
                    return g.MeasureString(label, newFont);
            }
            else
            {
                return g.MeasureString(label, font);
            }
        }
        public static void DrawString(Graphics g, string str, Font font, SolidBrush brush, float x, float y)
        {
            if (m_fontRatio != 1)
            {
                Font newFont = new Font(font.Name, font.Size * m_fontRatio, font.Style);
                g.DrawString(str, newFont, brush, x, y);
                newFont.Dispose();
            }
            else
            {
                g.DrawString(str, font, brush, x, y);
            }
        }
        public static void DrawStringRight(Graphics g, SolidBrush brush, Rectangle rect, string str, Font font)
        {
            if (m_fontRatio != 1)
            {
                Font newFont = new Font(font.Name, font.Size * m_fontRatio, font.Style);
                // The right edge of the text meets the rectangle's right edge: in a 100 px wide
                // rectangle at X 10, 30 px of text starts at X 80.
                float xOffset = rect.X + (rect.Width - g.MeasureString(str, newFont).Width);
                g.DrawString(str, newFont, brush, xOffset, rect.Y);
                newFont.Dispose();
            }
            else
            {
                float xOffset = rect.X + (rect.Width - g.MeasureString(str, font).Width);
                g.DrawString(str, font, brush, xOffset, rect.Y);
            }
        }
        public static void DrawStringCenter(Graphics g, SolidBrush brush, Rectangle rect, string str, Font font)
        {
            if (m_fontRatio != 1)
            {
                Font newFont = new Font(font.Name, font.Size * m_fontRatio, font.Style);
                // Centred horizontally only: the same 30 px text in that rectangle starts at X 10
                // + (100 - 30) / 2 = 45.
                float xOffset = rect.X + (rect.Width - g.MeasureString(str, newFont).Width) / 2;
                g.DrawString(str, newFont, brush, xOffset, rect.Y);
                newFont.Dispose();
            }
            else
            {
                float xOffset = rect.X + (rect.Width - g.MeasureString(str, font).Width) / 2;
                g.DrawString(str, font, brush, xOffset, rect.Y);
            }
        }
        /// <summary>
        /// Ignores the ratio and draws with the given font as it is.
        /// </summary>
        public static void DrawUnscaledString(Graphics g, string str, Font font, SolidBrush brush, float x, float y)
        {
            g.DrawString(str, font, brush, x, y);
        }
        public static void DrawUnscaledStringRight(Graphics g, SolidBrush brush, Rectangle rect, string str, Font font)
        {
            float xOffset = rect.X + (rect.Width - g.MeasureString(str, font).Width);
            g.DrawString(str, font, brush, xOffset, rect.Y);
        }
        public static void DrawUnscaledStringCenter(Graphics g, SolidBrush brush, Rectangle rect, string str, Font font)
        {
            float xOffset = rect.X + (rect.Width - g.MeasureString(str, font).Width) / 2;
            g.DrawString(str, font, brush, xOffset, rect.Y);
        }

    }
}
