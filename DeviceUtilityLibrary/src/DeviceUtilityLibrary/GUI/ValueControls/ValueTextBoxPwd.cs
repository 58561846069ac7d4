/*
 * Masks the value label for password entry. Anything assigned to Text, including the formatted
 * text from the Value setters, is kept as ClearText, while the displayed Text becomes one asterisk
 * per character. The edit field opened on focus receives the clear text and masks its own input
 * with the same character.
 */
using System;

namespace DeviceUtilityLibrary.GUI.ValueControls
{
  public class ValueTextBoxPwd : ValueTextBox
  {

    #region interface
    public string ClearText
    {
      get { return a_osClearText; }
      set
      {
        a_osClearText = value;
        // Example: "abc" is stored as "abc" and displayed as "***", and an empty string displays
        // nothing.
        base.Text = prePad(PASSWORD_CHARACTER, value.Length);
      }
    }

    public override string Text
    {
      get
      {

        return base.Text;
      }
      set
      {
        this.ClearText = value;       
      }
    }
    #endregion interface
    #region construction
    public ValueTextBoxPwd():base()
    {
    }

    private string prePad(char p_cCharacter, int p_iLenght)
    {
      string tempoPrePadString = "";

      for (int i = 0; i < p_iLenght; i++)
      { 
        tempoPrePadString += p_cCharacter;
      }

      return tempoPrePadString;
    }
    #endregion  construction

    #region methods

    protected override void OnGotFocus(EventArgs e)
    {
     
      // The base creates a field only when none was set, so EditField can be null here, and the
      // password character is then not applied.
      base.OnGotFocus(e);

      if (this.EditField != null)
      {
        this.EditField.PasswordChar = PASSWORD_CHARACTER;
      }
    }

    protected override void OnControlAdded(System.Windows.Forms.ControlEventArgs e)
    {
      base.OnControlAdded(e);
      // The edit field edits the clear text, not the mask; it is added before it takes the
      // focus, so this text does not count as an edit.
      if (e.Control == this.EditField)
      {
        this.EditField.Text = this.ClearText;
      }
    }
    #endregion methods
    #region internal members
    private const char PASSWORD_CHARACTER = '*';
    private string a_osClearText;
    #endregion internal members

  }
}
