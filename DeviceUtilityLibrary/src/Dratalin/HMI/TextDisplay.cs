/*
 * A text element drawn centered in a given rectangle, using the visibility, font and color it
 * inherits from ReadOnlyDisplay. Setting Text or Precision stores the value and then calls
 * NotifyControl.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Dratalin.HMI
{
    public class TextDisplay : ReadOnlyDisplay
    {
        #region Data
        protected string m_text;
        #endregion

        public TextDisplay()
        {
            this.m_text = string.Empty;
            // The default constructor sets precision to 0, matching the 0 that the other
            // constructor passes to the base.
            this.m_precision = 0;
        }

        public TextDisplay(bool visible, string text, Font font, Color color)
            : base(visible, font, color, 0)
        {
            this.m_text = text;
        }

        #region Public Properties
        public string Text
        {
            get { return m_text; }
            set
            {
                this.m_text = value;
                NotifyControl();
            }
        }
        /// <summary>
        /// The setter writes the inherited field and then notifies; reads still go through the base
        /// property.
        /// </summary>
        public override int Precision
        {
            get { return base.Precision; }
            set
            {
                this.m_precision = value;
                NotifyControl();
            }
        }
        #endregion

        internal virtual void Draw(Graphics g, Rectangle textRectangle)
        {
            // Nothing is drawn when the element is hidden or its text is empty.
            if (m_bVisible && m_text != string.Empty)
            {
                SolidBrush oBrush = new SolidBrush(this.m_color);
                GraphicsHelper.DrawStringCenter(g, oBrush, textRectangle, this.m_text, this.m_font);
                oBrush.Dispose();
            }

        }
    }
}
