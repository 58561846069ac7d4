/*
 * Measures and draws text on WinForms graphics, with one process-wide factor applied to font size.
 * Each scaled method builds a temporary font of the same name and style at size times the factor,
 * uses it both to measure and to draw, and disposes it; with a factor of 1 the given font is used
 * as it is. The Unscaled methods always use the given font and align only horizontally, drawing
 * from the top of the rectangle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DeviceUtilityLibrary.GUI
{
	/// <summary>
	/// Summary description for GraphicsStringHelper.
	/// </summary>
	internal class GraphicsStringHelper
	{
		/// <summary>
		/// Static, so a value set through SetFontRatio applies to every caller in the process; 1
		/// means no scaling, and a 10 pt font with a ratio of 1.5 is drawn at 15 pt.
		/// </summary>
		protected static float m_fontRatio = 1;

		public static void SetFontRatio( double ratio)
		{
			m_fontRatio = (float) ratio;
		}

		public static SizeF GetLabelSize( Graphics g, string label, Font font)
		{
			// Measurement uses the scaled font so sizes match what the Draw methods put on screen.
			if (m_fontRatio != 1)
			{
				using (Font newFont = new Font( font.Name, font.Size * m_fontRatio, font.Style))
					return g.MeasureString(label, newFont);
			}
			else
			{
				return g.MeasureString( label, font);
			}
		}
		public static void DrawString( Graphics g, string str, Font font, Brush brush, float x, float y)
		{
			if (m_fontRatio != 1)
			{
				Font newFont = new Font( font.Name, font.Size * m_fontRatio, font.Style);
				g.DrawString( str, newFont, brush, x, y);
				newFont.Dispose();
			}
			else
			{
				g.DrawString( str, font, brush, x, y);
			}
		}
		public static void DrawStringLeft( Graphics g, Brush brush, Rectangle rect, string str, Font font)
		{
			if (m_fontRatio != 1)
			{
				Font newFont = new Font( font.Name, font.Size * m_fontRatio, font.Style);
				// Left aligned and centred vertically: a 30 px high rectangle and 14 px high text
				// give a top of rect.Y + 8.
				float yOffset = rect.Y + (rect.Height - g.MeasureString( str, newFont).Height)/2;
				g.DrawString( str, newFont, brush, rect.X, yOffset);
				newFont.Dispose();
			}
			else
			{
				float yOffset = rect.Y + (rect.Height - g.MeasureString( str, font).Height)/2;
				g.DrawString( str, font, brush, rect.X, yOffset);
			}
		}
		public static void DrawStringRight( Graphics g, Brush brush, Rectangle rect, string str, Font font)
		{
			if (m_fontRatio != 1)
			{
				Font newFont = new Font( font.Name, font.Size * m_fontRatio, font.Style);
				// Right aligned and centred vertically; text wider than the rectangle starts left
				// of rect.X.
				float xOffset = rect.X + (rect.Width - g.MeasureString( str, newFont).Width);
				float yOffset = rect.Y + (rect.Height - g.MeasureString( str, newFont).Height)/2;
				g.DrawString( str, newFont, brush, xOffset, yOffset);
				newFont.Dispose();
			}
			else
			{
				float xOffset = rect.X + (rect.Width - g.MeasureString( str, font).Width);
				float yOffset = rect.Y + (rect.Height - g.MeasureString( str, font).Height)/2;
				g.DrawString( str, font, brush, xOffset, yOffset);
			}
		}
		public static void DrawStringCenter( Graphics g, Brush brush, Rectangle rect, string str, Font font)
		{
			if (m_fontRatio != 1)
			{
				Font newFont = new Font( font.Name, font.Size * m_fontRatio, font.Style);
				float xOffset = rect.X + (rect.Width - g.MeasureString( str, newFont).Width)/2;
				float yOffset = rect.Y + (rect.Height - g.MeasureString( str, newFont).Height)/2;
				g.DrawString( str, newFont, brush, xOffset, yOffset);
				newFont.Dispose();
			}
			else
			{
				float xOffset = rect.X + (rect.Width - g.MeasureString( str, font).Width)/2;
				float yOffset = rect.Y + (rect.Height - g.MeasureString( str, font).Height)/2;
				g.DrawString( str, font, brush, xOffset, yOffset);
			}
		}
        /// <summary>
        /// Places the text exactly as DrawStringCenter does; the text is not resized or clipped to
        /// the rectangle.
        /// </summary>
        public static void DrawStringCenterFitting(Graphics g, Brush brush, Rectangle rect, string str, Font font)
        {
            if (m_fontRatio != 1)
            {
                Font newFont = new Font(font.Name, font.Size * m_fontRatio, font.Style);
                float xOffset = rect.X + (rect.Width - g.MeasureString(str, newFont).Width) / 2;
                float yOffset = rect.Y + (rect.Height - g.MeasureString(str, newFont).Height) / 2;
                g.DrawString(str, newFont, brush, xOffset, yOffset);
                newFont.Dispose();
            }
            else
            {
                float xOffset = rect.X + (rect.Width - g.MeasureString(str, font).Width) / 2;
                float yOffset = rect.Y + (rect.Height - g.MeasureString(str, font).Height) / 2;
                g.DrawString(str, font, brush, xOffset, yOffset);
            }
        }
		public static void DrawUnscaledString(Graphics g, string str, Font font, Brush brush, float x, float y)
		{
			g.DrawString( str, font, brush, x, y);
		}
		public static void DrawUnscaledStringRight( Graphics g, Brush brush, Rectangle rect, string str, Font font)
		{
			float xOffset = rect.X + (rect.Width - g.MeasureString( str, font).Width);
			g.DrawString( str, font, brush, xOffset, rect.Y);
		}
		public static void DrawUnscaledStringCenter( Graphics g, Brush brush, Rectangle rect, string str, Font font)
		{
			float xOffset = rect.X + (rect.Width - g.MeasureString( str, font).Width)/2;
			g.DrawString( str, font, brush, xOffset, rect.Y);
		}

		/// <summary>
		/// Puts each character on its own line with a newline after every one, so "AB" becomes
		/// "A\nB\n"; an empty input gives an empty string.
		/// </summary>
		public static string getVerticalString( string p_osString)
		{
			string output = "";
			for (int i = 0;i<p_osString.Length;i++)
			{
				output = output + p_osString[i] + "\n";
			}
			return output;
		}
	}
}
