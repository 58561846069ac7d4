/*
 * An edit field for an EditValueBox that signals completion on Enter by raising EditDoneEvent with
 * the changed flag and the current text. Losing focus does nothing here, unlike in the base field.
 */
using System;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.ValueControls {
  /// <summary>Edit field for the EditValueBox control
  /// </summary>
  public sealed class EditValueField : ValueTextBoxEditField {

    public EditValueField(EditValueBox p_oOwner) : base(p_oOwner) {
			InitializeComponent();
    }

    protected override void OnKeyPress(KeyPressEventArgs e) {
      // ENTER key FUNCTIONS FOR 'EDIT DONE'
      if (e.KeyChar == '\r') {
        e.Handled = true;
        // The flag is copied and cleared before raising, so a later Enter without typing reports
        // no change; with no subscribers the flag stays set.
        if (a_EditDone != null) {
          bool bContentChanged = a_bContentChanged;
          a_bContentChanged = false;
          a_EditDone(this, new EditDoneEventArgs(bContentChanged, this.Text));
        }
      }
    }

    protected override void OnLostFocus(System.EventArgs e) {  }

    #region Component member
    event EditDoneDelegate a_EditDone;
    public event EditDoneDelegate EditDoneEvent
    {
      add{   a_EditDone += value;   }
      remove{  a_EditDone -= value; }
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      if(disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
    }
    #endregion
  }
}
