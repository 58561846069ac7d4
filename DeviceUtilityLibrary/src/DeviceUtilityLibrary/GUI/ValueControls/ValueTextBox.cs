/*
 * Makes the value label editable. Gaining focus, or a click when no field is open, creates a
 * ValueTextBoxEditField as a child, shows the input panel shared through the static InputPanel,
 * and focuses the field. CloseEditField hides, removes and disposes the field and then refocuses
 * the control. ChangeValue raises ValueChanged for any subscribers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DeviceUtilityLibrary.GUI.OnScreenKeyboard;

namespace DeviceUtilityLibrary.GUI.ValueControls
{
  public class ValueTextBox : ValueLabel
  {
    #region custom event
    public delegate void ValueChangedHandler(object sender, System.EventArgs e);
    public event ValueChangedHandler ValueChanged;
    #endregion custom event

    #region construcion
    public ValueTextBox()
    {
    }
    #endregion construction

    #region properties
    public ValueTextBoxEditField EditField
    {
      get { return a_oEditField; }
      set { a_oEditField = value; }
    }

    /// <summary>
    /// Static, so one panel serves every instance; while it is null, showInputPanel and
    /// hideInputPanel do nothing.
    /// </summary>
    public static IValueTextBoxInputPanel InputPanel
    {
      get { return as_oInputPanel; }
      set { as_oInputPanel = value; }
    }
    #endregion properties
    #region methods
    public static void showInputPanel(ValueTextBox p_oValueTextBox)
    {
      if (as_oInputPanel != null)
      {
        as_oInputPanel.showInputPanel(p_oValueTextBox);
      }
    }

    public static void hideInputPanel()
    {
      if (as_oInputPanel != null)
      {
        as_oInputPanel.hideInputPanel();
      }
    }

    public void CloseEditField()
    {
      if (a_oEditField != null)
      {
        a_oEditField.Hide();
        Controls.Remove(a_oEditField);
        a_oEditField.Dispose();
        Refresh();
        Focus();
      }
    }

    /// <summary>
    /// The else branch is where the field reference gets cleared. CloseEditField leaves
    /// a_oEditField set and calls Focus, and when that focus arrives here the reference becomes
    /// null, so the next focus or click builds a new field.
    /// </summary>
    protected override void OnGotFocus(EventArgs e)
    {
      if (a_oEditField == null)
      {
        a_oEditField = new ValueTextBoxEditField(this);
        Controls.Add(a_oEditField);
        showInputPanel(this);
        a_oEditField.BringToFront();
        a_oEditField.Focus();
        Refresh();
      }
      else
      {
        a_oEditField = null;
      }
      
    }

    protected override void OnClick(EventArgs e)
    {
      // A click opens the field only when the focus it took has not opened one already.
      if (a_oEditField == null)
      {
        OnGotFocus(EventArgs.Empty);
      }
    }

    public void ChangeValue()
    {
      if (ValueChanged != null)
      {
        ValueChanged(this, EventArgs.Empty);
      }
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      // Enter moves on by sending a Tab key through KeyBoardUtil, and it is marked handled so it
      // goes no further.
      if (e.KeyChar == '\r')
      {
        KeyBoardUtil.sendKey(Keys.Tab);
        e.Handled = true;
      }
    }
    #endregion methods

    #region internal members
    private ValueTextBoxEditField a_oEditField = null;
    protected static IValueTextBoxInputPanel as_oInputPanel = null;
    #endregion internal members
  }
}
