using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.OnScreenKeyboard
{
    /// <summary>
    /// Klasse für OnScreenKeyboard
    /// </summary>
    public abstract class OnScreenKeyboard : Control
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Liste der einzelnen Tasten
        /// </summary>
        protected List<KeyItem> a_oKeyList = new List<KeyItem>();
        /// <summary>
        /// Index der ausgewählten Taste
        /// </summary>
        protected int a_iSelectedIndex = 0;
        /// <summary>
        /// gedrückte Taste
        /// </summary>
        protected KeyItem a_oPressedItem = null;
        /// <summary>
        /// Border in den Tastenzwischenräumen
        /// </summary>
        protected int a_iBorderSpace = 5;
        /// <summary>
        /// Größe der Taste
        /// </summary>
        protected int a_iKeySize = 45;
        /// <summary>
        /// Abstand der Tasten untereinander
        /// </summary>
        protected int a_iKeySpacing = 4;
        /// <summary>
        /// Symbolgröße
        /// </summary>
        protected int a_iSymbolSize = 20;
        /// <summary>
        /// Tastenfarbe
        /// </summary>
        protected Color a_oButtonColor = Color.Gray;
        /// <summary>
        /// Tastenfarbe wenn gedrückt
        /// </summary>
        protected Color a_oPressedColor = Color.DarkGray;
        /// <summary>
        /// Welches Tastenlayout wird dargestellt
        /// </summary>
        private eOnScreenKeyboardLayout a_enOnScreenKeyboardLayout = eOnScreenKeyboardLayout.NUMERIC;

        /// <summary>
        /// Erstellung des OnScreenKeyboards
        /// </summary>
        public OnScreenKeyboard()
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
            // A click on a key leaves the focus on the control that takes the typed key.
            SetStyle(ControlStyles.Selectable, false);
            // This calls the abstract createKeyList from the base constructor, before the subclass
            // constructor has run, so subclass fields set there are not yet assigned.
            updateKeyList();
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
            // OnScreenKeyboard
            //
            components = new System.ComponentModel.Container();
        }
        #endregion
        /// <summary>
        /// Allgemeine Methode zum Updaten der Tastenliste
        /// </summary>
        protected void updateKeyList()
        {
            // The list is cleared before it is rebuilt, so createKeyList must add every key anew.
            a_oKeyList.Clear();
            createKeyList();
        }

        /// <summary>
        /// Update wenn die grafische Oberfläche sich gändert hat
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            Refresh();
        }
        /// <summary>
        /// Hintergrund der Tasten durchsichtig machen (BackColor Transparent)
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
        /// <summary>
        /// Erzeugt die grafische Darstellung vom OnScreenKeyboard und malt das gesamte Klassenobjekt 
        /// (dieses Objekt mit all seinen Kindern) auf ein zuvor erstelltes Bild.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle r = this.ClientRectangle;
            PaintBuffer bufferGraphics = new PaintBuffer(e, r);
            Graphics g = bufferGraphics.Graphics;
            try
            {
                g.Clear(this.BackColor);
                foreach (KeyItem item in a_oKeyList)
                {
                    // A pressed key is recognised by reference; equal but separate KeyItem objects
                    // do not match.
                    if (a_oPressedItem != null && item.Equals(a_oPressedItem))
                        DrawKeyItem(g, item, this.ForeColor, a_oPressedColor);
                    else
                        DrawKeyItem(g, item, this.ForeColor, a_oButtonColor);
                }
            }
            catch
            {
                // Hintergrund löschen
                g.Clear(this.BackColor);
            }
            bufferGraphics.Flush();
        }
        /// <summary>
        /// Zeichnen der einzelnen Tasten
        /// </summary>
        /// <param name="g">Graphicsobjekt</param>
        /// <param name="p_oKey">KeyItem</param>
        /// <param name="p_oForeColor">Vordergrundfarbe</param>
        /// <param name="p_oButtonColor">Tastenhintergrundfarbe</param>
        public void DrawKeyItem(Graphics g, KeyItem p_oKey, Color p_oForeColor, Color p_oButtonColor)
        {
            SolidBrush letterSolidBrush = new SolidBrush(p_oForeColor);
            Pen borderPen = new Pen(p_oForeColor, 1.0f);

            // Code 20 is Caps Lock; its key is drawn in the pressed color while Caps Lock is on,
            // so it shows the current state.
            if (p_oKey.KeyCode == (byte)KeyBoardUtil.VirtualKey.CAPITAL) // Capslock
            {
                if (KeyBoardUtil.IsCapsLock())
                {
                    p_oButtonColor = a_oPressedColor;
                }
            }

            GraphicsTools.drawRoundedRectangle(g, borderPen, p_oButtonColor, p_oKey.Rectangle, new Size(10, 10));
            //Ziechnen der KeyItemsymbole
            if (p_oKey.KeyCode == (byte)KeyBoardUtil.VirtualKey.BACK) // Backspace
            {
                // Arrow from right to left: it starts half a symbol width right of the center and
                // the negative length points it left; with symbol size 20 and a key at x 0, width
                // 45, it runs from 32 to 12.
                GraphicsTools.drawHorizontalArrow(g, this.ForeColor, p_oKey.Rectangle.X + p_oKey.Rectangle.Width / 2 + a_iSymbolSize / 2, p_oKey.Rectangle.Y + p_oKey.Rectangle.Height / 2, -a_iSymbolSize, 10);
            }
            else if (p_oKey.KeyCode == (byte)KeyBoardUtil.VirtualKey.TAB) // Tab
            {
                // The Tab symbol is two opposed arrows six pixels above and below the center, each
                // with a stop bar at its tip.
                GraphicsTools.drawHorizontalArrow(g, this.ForeColor, p_oKey.Rectangle.X + p_oKey.Rectangle.Width / 2 + a_iSymbolSize / 2, p_oKey.Rectangle.Y + p_oKey.Rectangle.Height / 2 - 6, -a_iSymbolSize, 6);
                GraphicsTools.drawHorizontalArrow(g, this.ForeColor, p_oKey.Rectangle.X + p_oKey.Rectangle.Width / 2 - a_iSymbolSize / 2, p_oKey.Rectangle.Y + p_oKey.Rectangle.Height / 2 + 6, a_iSymbolSize, 6);
                g.DrawLine(borderPen, p_oKey.Rectangle.X + p_oKey.Rectangle.Width / 2 - a_iSymbolSize / 2, p_oKey.Rectangle.Y + p_oKey.Rectangle.Height / 2 - 6 - 3, p_oKey.Rectangle.X + p_oKey.Rectangle.Width / 2 - a_iSymbolSize / 2, p_oKey.Rectangle.Y + p_oKey.Rectangle.Height / 2 - 6 + 3);
                g.DrawLine(borderPen, p_oKey.Rectangle.X + p_oKey.Rectangle.Width / 2 + a_iSymbolSize / 2 + 1, p_oKey.Rectangle.Y + p_oKey.Rectangle.Height / 2 + 6 - 3, p_oKey.Rectangle.X + p_oKey.Rectangle.Width / 2 + a_iSymbolSize / 2 + 1, p_oKey.Rectangle.Y + p_oKey.Rectangle.Height / 2 + 6 + 3);
            }
            else if (p_oKey.KeyCode == (byte)KeyBoardUtil.VirtualKey.RETURN) // Enter
            {
                // The arrow sits half a symbol below the center, and the stem rises from its right
                // end to half a symbol above, which forms the return symbol.
                GraphicsTools.drawHorizontalArrow(g, this.ForeColor, p_oKey.Rectangle.X + p_oKey.Rectangle.Width / 2 + a_iSymbolSize / 2, p_oKey.Rectangle.Y + p_oKey.Rectangle.Height / 2 + a_iSymbolSize / 2, -a_iSymbolSize, 6);
                // The 1-pixel pen is replaced by a 3-pixel one for the Enter stem; the new pen is
                // disposed at the end.
                borderPen.Dispose();
                borderPen = new Pen(p_oForeColor, 3.0f);
                g.DrawLine(borderPen, p_oKey.Rectangle.X + p_oKey.Rectangle.Width / 2 + a_iSymbolSize / 2 + 1, p_oKey.Rectangle.Y + p_oKey.Rectangle.Height / 2 + a_iSymbolSize / 2 + 2, p_oKey.Rectangle.X + p_oKey.Rectangle.Width / 2 + a_iSymbolSize / 2 + 1, p_oKey.Rectangle.Y + p_oKey.Rectangle.Height / 2 - a_iSymbolSize / 2);
            }
            else if (p_oKey.KeyCode == (byte)KeyBoardUtil.VirtualKey.CAPITAL) // CapsLock
            {
                // Points up: it starts half a symbol below the center and has a negative length.
                GraphicsTools.drawVerticalArrow(g, this.ForeColor, p_oKey.Rectangle.X + p_oKey.Rectangle.Width / 2, p_oKey.Rectangle.Y + p_oKey.Rectangle.Height / 2 + a_iSymbolSize / 2, -a_iSymbolSize, 20);
            }
            else
            {
                //Anzeigen vom Text
                GraphicsStringHelper.DrawStringCenter(g, letterSolidBrush, p_oKey.Rectangle, p_oKey.Name, this.Font);
            }
            
            letterSolidBrush.Dispose();
            borderPen.Dispose();
        }

        #region MouseEvents
        /// <summary>
        /// Mausklick
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Every press clears the earlier one, so a press outside all keys leaves nothing
            // pressed.
            a_oPressedItem = null;
            foreach (KeyItem item in a_oKeyList)
            {
                Rectangle rc = item.Rectangle;
                if (rc.Contains(e.X, e.Y))
                {
                    a_oPressedItem = item;
                    // Only the pressed key's area is repainted so it shows the pressed color.
                    Invalidate(a_oPressedItem.Rectangle);
                }
            }
            base.OnMouseDown(e);
        }
        /// <summary>
        /// Loslassen der Maustaste
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (a_oPressedItem != null)
            {
                // Key code 0 is the close key: it hides the control and sends no keystroke.
                if (a_oPressedItem.KeyCode == 0) //Close
                {
                    this.Visible = false;
                }
                else
                {
                    // The key is sent on release, once per tap; there is no repeat while the key
                    // is held.
                    KeyBoardUtil.sendKey(a_oPressedItem.KeyCode);
                }
                // The key area is repainted before the press is cleared, but the paint runs later,
                // so the key is drawn in the normal color again.
                Invalidate(a_oPressedItem.Rectangle);
                a_oPressedItem = null;
            }
            base.OnMouseUp(e);
        }
        #endregion

        #region Abstract and Virtual Classes
        /// <summary>
        /// Abstracte Methode, die das keyboardlayoud generiert.
        /// </summary>
        protected abstract void createKeyList();

        /// <summary>
        /// Setzt das angezeigte Keyboard-Layout
        /// </summary>
        public eOnScreenKeyboardLayout KeyboardLayout
        {
            get { return a_enOnScreenKeyboardLayout; }
            set
            {
                // Setting the same layout again does nothing, so the list is not rebuilt.
                if (a_enOnScreenKeyboardLayout != value)
                {
                    a_enOnScreenKeyboardLayout = value;
                    // The hook runs after the new layout is stored and before the keys are
                    // rebuilt, so it can read the new value.
                    beforeSetKeyboardLayout();
                    updateKeyList();
                    Refresh();
                    // The press is cleared after the rebuild because the old KeyItem no longer
                    // belongs to the list.
                    a_oPressedItem = null;
                }
            }
        }
        /// <summary>
        /// Virtuelle Methode, die beim Setzen des Keyboard Layout aufgerufen wird
        /// (Vor dem Refresh)
        /// </summary>
        protected virtual void beforeSetKeyboardLayout()
        {
        }
        #endregion

        #region Properties
        
        /// <summary>
        /// Tastenfarbe
        /// </summary>
        public Color ButtonColor
        {
            get { return a_oButtonColor; }
            set { a_oButtonColor = value; }
        }

        /// <summary>
        /// Hintergrundsfarbe wenn die Taste gedrückt wird
        /// </summary>
        public Color PressedColor
        {
            get { return a_oPressedColor; }
            set { a_oPressedColor = value; }
        }

        /// <summary>
        /// Umrandung
        /// </summary>
        public int BorderSpace
        {
            get { return a_iBorderSpace; }
            set 
            { 
                a_iBorderSpace = value;
                // The layout values only take effect by rebuilding the keys; this setter does not
                // repaint.
                updateKeyList();
            }
        }

        /// <summary>
        /// Tastengröße
        /// </summary>
        public int KeySize
        {
            get { return a_iKeySize; }
            set
            {
                a_iKeySize = value;
                updateKeyList();
            }
        }

        /// <summary>
        /// Abstand zwischen den Tasten
        /// </summary>
        public int KeySpacing
        {
            get { return a_iKeySpacing; }
            set
            {
                a_iKeySpacing = value;
                updateKeyList();
            }
        }
        #endregion
    }
}
