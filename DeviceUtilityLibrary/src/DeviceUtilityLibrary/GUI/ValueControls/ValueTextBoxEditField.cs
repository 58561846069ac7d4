/*
 * A borderless text box laid over a ValueTextBox to edit it in place, copying the owner's colors,
 * font, format and text and centering itself vertically inside the owner's border. On losing
 * focus, changed text is written back and the owner's ChangeValue is called. The input panel is
 * then hidden and the owner closes the field. Enter is swallowed and a Tab key is sent instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DeviceUtilityLibrary.GUI.OnScreenKeyboard;  // KeyBoardUtil

namespace DeviceUtilityLibrary.GUI.ValueControls {
  /// <summary>
  /// Edit field for the ValueTextBox control
  /// </summary>
  public class ValueTextBoxEditField : TextBox {
    protected ValueTextBox a_oOwner;
    public string Format { get { return a_osFormatString; } set { a_osFormatString = value; } }
    /// <summary>
    /// Reading parses Text with float.Parse, so text that is not a number throws; writing formats
    /// with Format.
    /// </summary>
    public float Value { get { return float.Parse(this.Text); } set { this.Text = value.ToString(a_osFormatString); } }

    protected string a_osFormatString = "0.0";
    protected bool a_bContentChanged = false;

    public ValueTextBoxEditField(ValueTextBox p_oOwner) : base() {
      a_oOwner = p_oOwner;
      this.BorderStyle = BorderStyle.None;
      this.BackColor = a_oOwner.BackColor;
      this.Font = a_oOwner.Font;
      Format = a_oOwner.Format;
      this.Text = a_oOwner.Text;
      this.Width = a_oOwner.Width - 2 * a_oOwner.Border;
      this.Left = a_oOwner.Border;
      this.Top = (a_oOwner.Height - this.Height) / 2;
    }

    protected override void OnTextChanged(System.EventArgs e) {
      // Only counts edits while focused, so text set by the constructor or Value does not mark the
      // content changed.
      if (this.Focused) {
        a_bContentChanged = true;
        base.OnTextChanged(e);
      }
    }

    protected override void OnGotFocus(System.EventArgs e) {
    }

    protected override void OnLostFocus(EventArgs e) {
      if (a_bContentChanged) {
        a_oOwner.Text = this.Text;
        a_oOwner.ChangeValue();
        a_bContentChanged = false;
      }
      ValueTextBox.hideInputPanel();
      a_oOwner.CloseEditField();
    }

    protected override void OnKeyPress(KeyPressEventArgs e) {
      if (e.KeyChar == 13) {
        KeyBoardUtil.sendKey((int)KeyBoardUtil.VirtualKey.TAB);
        e.Handled = true;
      }
    }
  }
}
