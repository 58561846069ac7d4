using System;

namespace DeviceUtilityLibrary.GUI.ValueControls
{
    /// <summary>
    /// EventArgs used by the EditableValueLabel when the inline editing is over.
    /// </summary>
    public class EditDoneEventArgs : EventArgs
    {
        private bool a_bContentChanged;
        private string a_sNewContent;

        /// <summary>
        /// The two values are stored as given, with no check that they agree.
        /// </summary>
        public EditDoneEventArgs(bool p_bContentChanged, string p_sNewContent)
        {
            a_bContentChanged = p_bContentChanged;
            // It may be null or invalid when p_bContentChanged is false, so check ContentChanged
            // before reading it.
            a_sNewContent = p_sNewContent;
        }

        /// <summary>
        /// True if the edited content was correct and is different from before inline editing.
        /// </summary>
        public bool ContentChanged { get { return a_bContentChanged; } }
        /// <summary>
        /// The string that is the new content of the value, only valid if it is correct.
        /// </summary>
        public string NewContent { get { return a_sNewContent; } }
    };
}
