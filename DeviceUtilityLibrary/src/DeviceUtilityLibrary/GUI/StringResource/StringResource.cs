/*
 * A component that holds one text value, starting as the empty string, which can be read and
 * written.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace DeviceUtilityLibrary.GUI.StringResource {
    public class StringResource : Component {
        #region Properties
        private string a_osText = "";
        public string Text {
            get {
                return a_osText;
            }
            set {
                a_osText = value;
            }
        }
        #endregion
    }
}
