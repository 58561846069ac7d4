using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.OnScreenKeyboard
{
    /// <summary>
    /// Sends virtual-key codes to the focused control as if the key were typed. SendKeys.Send
    /// does not wait for the key to be handled, so it may be called from a KeyPress handler.
    /// </summary>
    public class KeyBoardUtil
    {
        /// <summary>
        /// Virtual-key codes with a meaning of their own; digits and letters are their ASCII codes.
        /// </summary>
        public enum VirtualKey : byte
        {
            BACK = 8,
            TAB = 9,
            RETURN = 13,
            CAPITAL = 20,
            SPACE = 32,
            OEM_COMMA = 188,
            OEM_MINUS = 189,
            OEM_PERIOD = 190
        }

        /// <summary>
        /// Caps Lock state of the keys sent here; it switches with each CAPITAL key.
        /// </summary>
        private static bool as_bCapsLock = false;

        public static bool IsCapsLock()
        {
            return as_bCapsLock;
        }

        public static void sendKey(Keys p_enKey)
        {
            sendKey((int)p_enKey);
        }

        public static void sendKey(int p_iKeyCode)
        {
            string osKeys = null;

            switch ((VirtualKey)p_iKeyCode)
            {
                case VirtualKey.BACK: osKeys = "{BACKSPACE}"; break;
                case VirtualKey.TAB: osKeys = "{TAB}"; break;
                case VirtualKey.RETURN: osKeys = "{ENTER}"; break;
                case VirtualKey.CAPITAL: as_bCapsLock = !as_bCapsLock; break;
                case VirtualKey.SPACE: osKeys = " "; break;
                case VirtualKey.OEM_COMMA: osKeys = ","; break;
                case VirtualKey.OEM_MINUS: osKeys = "-"; break;
                case VirtualKey.OEM_PERIOD: osKeys = "."; break;
                default:
                    if ((p_iKeyCode >= '0' && p_iKeyCode <= '9') || (p_iKeyCode >= 'A' && p_iKeyCode <= 'Z'))
                    {
                        osKeys = ((char)p_iKeyCode).ToString();
                        // Letter codes are upper case; without Caps Lock the letter is typed in lower case.
                        if (!as_bCapsLock)
                            osKeys = osKeys.ToLowerInvariant();
                    }
                    break;
            }

            if (osKeys != null)
                SendKeys.Send(osKeys);
        }
    }
}
