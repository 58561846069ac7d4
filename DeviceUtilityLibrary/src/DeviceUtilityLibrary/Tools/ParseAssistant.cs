/*
 * Groups TryParse overloads that differ only in the out parameter's type, so the type of the
 * caller's variable picks the target type. Each overload hands the string to that framework type's
 * own TryParse with its default number styles and the current culture. On failure, including a
 * null string, each returns false and sets the out value to the type's default.
 */
using System;

namespace DeviceUtilityLibrary.Tools
{
    public static class ParseAssistant
    {
        public static bool TryParse(string s, out int p_iResult)
        {
            // .NET method instead
            return Int32.TryParse(s, out p_iResult);
        }

        public static bool TryParse(string s, out Byte p_btResult)
        {
            // .NET method instead
            return Byte.TryParse(s, out p_btResult);
        }

        public static bool TryParse(string s, out Int16 p_siResult)
        {
            // .NET method instead
            return Int16.TryParse(s, out p_siResult);
        }

        public static bool TryParse(string s, out Int64 p_liResult)
        {
            // .NET method instead
            return Int64.TryParse(s, out p_liResult);
        }

        public static bool TryParse(string s, out decimal p_dResult)
        {
            // .NET method instead
            return Decimal.TryParse(s, out p_dResult);
        }

        /// <summary>
        /// The decimal separator follows the current culture, so "1.5" may fail or parse
        /// differently where the culture uses a comma.
        /// </summary>
        public static bool TryParse(string s, out float p_fResult)
        {
            // .NET method instead
            return Single.TryParse(s, out p_fResult);
        }

        public static bool TryParse(string s, out double p_dResult)
        {
            // .NET method instead
            return Double.TryParse(s, out p_dResult);
        }

        public static bool TryParse(string s, out sbyte p_sbResult)
        {
            // .NET method instead
            return SByte.TryParse(s, out p_sbResult);
        }

        /// <summary>
        /// Unsigned overloads reject a leading minus sign, so "-1" returns false here while the int
        /// overload accepts it.
        /// </summary>
        public static bool TryParse(string s, out uint p_uiResult)
        {
            // .NET method instead
            return UInt32.TryParse(s, out p_uiResult);
        }

        public static bool TryParse(string s, out ulong p_ulResult)
        {
            // .NET method instead
            return UInt64.TryParse(s, out p_ulResult);
        }

        public static bool TryParse(string s, out ushort p_usResult)
        {
            // .NET method instead
            return UInt16.TryParse(s, out p_usResult);
        }

        /// <summary>
        /// Accepts any date or time layout the current culture understands, so the same text can
        /// give different dates on different machines.
        /// </summary>
        public static bool TryParse(string s, out DateTime p_odtResult)
        {
            // .NET method instead
            return DateTime.TryParse(s, out p_odtResult);
        }

        /// <summary>
        /// Accepts only "True" or "False" in any letter case, with surrounding white space allowed,
        /// so "1" or "yes" returns false.
        /// </summary>
        public static bool TryParse(string s, out bool p_bResult)
        {
            // .NET method instead
            return bool.TryParse(s, out p_bResult);
        }
    }
}
