/*
 * Message dialog with OK and Cancel buttons, where each button stores its choice in the inherited
 * a_enReturn field and Message reads and writes the label text.
 */
namespace DeviceUtilityLibrary.GUI.EmbeddedDialog {
    public partial class OkCancelDialog : EmbeddedDialog {
        public OkCancelDialog() {
            InitializeComponent();
            adjustSize();
        }

        public string Message {
            get { return guiL_Message.Text; }
            set { guiL_Message.Text = value; }
        }

        /// <summary>
        /// Builds a new dialog on each call, fills in the caption and message, and returns whatever
        /// show yields for the given parent.
        /// </summary>
        public static EmbeddedDialogReturn showDialog(System.Windows.Forms.Control p_oParent, string p_osCaption, string p_osMessage) {
            OkCancelDialog tempoDialog = new OkCancelDialog();
            tempoDialog.Caption = p_osCaption;
            tempoDialog.Message = p_osMessage;
            return tempoDialog.show(p_oParent);
        }

        private void guiB_OK_Click(object sender, System.EventArgs e) {
            a_enReturn = EmbeddedDialogReturn.OK;
        }

        private void guiB_Cancel_Click(object sender, System.EventArgs e) {
            a_enReturn = EmbeddedDialogReturn.CANCEL;
        }
    }
}
