/*
 * Connects the file list dialog's buttons to the inherited a_enReturn result and enables OK once
 * an entry is selected, because loadFiles leaves OK disabled.
 */
using System;

namespace DeviceUtilityLibrary.GUI.EmbeddedDialog
{
  public partial class FileOpenDialog : EmbeddedDialog
  {
    public FileOpenDialog()
    {
      InitializeComponent();
      adjustSize();
    }

    private void guiB_OK_Click(object sender, EventArgs e)
    {
      a_enReturn = EmbeddedDialogReturn.OK;
    }

    private void guiB_Cancel_Click(object sender, EventArgs e)
    {
      a_enReturn = EmbeddedDialogReturn.CANCEL;
    }

    private void guiLB_FileList_SelectedIndexChanged(object sender, EventArgs e)
    {
      guiB_OK.Enabled = true;
    }
  }
}
