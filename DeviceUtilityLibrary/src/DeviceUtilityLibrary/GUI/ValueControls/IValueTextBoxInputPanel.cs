/*
 * Declares an edit-done callback signature and an interface for showing an input panel bound to a
 * value text box, then hiding it.
 */
using System.Windows.Forms;
using DeviceUtilityLibrary.GUI.ValueControls;


namespace DeviceUtilityLibrary.GUI.ValueControls
{
    public delegate void EditDoneDelegate(object sender, EditDoneEventArgs e);

    public interface IValueTextBoxInputPanel
    {
        void showInputPanel(ValueTextBox p_oValueTextBox);
        void hideInputPanel();
    }
}
