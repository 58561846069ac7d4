using System;

namespace DeviceUtilityLibrary.Tools
{
    /// <summary>
    /// Every overload passes the call to the framework TryParse with the current culture and
    /// default styles. On failure the result holds the type's default value.
    /// </summary>
    public static class ParseAssistant
    {
        public static bool TryParse(string s, out int p_iResult)
        {
            bool bReturn = false;
            
            // .NET method instead
            bReturn = Int32.TryParse(s, out p_iResult);
            
            return bReturn;
        }

        public static bool TryParse(string s, out Byte p_btResult)
        {
            bool bReturn = false;
            
            // .NET method instead
            bReturn = Byte.TryParse(s, out p_btResult);
            
            return bReturn;
        }

        public static bool TryParse(string s, out Int16 p_siResult)
        {
            bool bReturn = false;

            // .NET method instead
            bReturn = Int16.TryParse(s, out p_siResult);

            return bReturn;
        }

        public static bool TryParse(string s, out Int64 p_liResult)
        {
            bool bReturn = false;

            // .NET method instead
            bReturn = Int64.TryParse(s, out p_liResult);

            return bReturn;
        }

        public static bool TryParse(string s, out decimal p_dResult)
        {
            bool bReturn = false;

            // .NET method instead
            bReturn = Decimal.TryParse(s, out p_dResult);

            return bReturn;
        }

        public static bool TryParse(string s, out float p_fResult)
        {
            bool bReturn = false;

            // .NET method instead
            bReturn = Single.TryParse(s, out p_fResult);

            return bReturn;
        }

        /// <summary>
        /// The framework overload accepts thousands separators and exponents, so "1e3" parses to
        /// 1000.
        /// </summary>
        public static bool TryParse(string s, out double p_dResult)
        {
            bool bReturn = false;

            // .NET method instead
            bReturn = Double.TryParse(s, out p_dResult);

            return bReturn;
        }

        public static bool TryParse(string s, out sbyte p_sbResult)
        {
            bool bReturn = false;

            // .NET method instead
            bReturn = SByte.TryParse(s, out p_sbResult);

            return bReturn;
        }

        public static bool TryParse(string s, out uint p_uiResult)
        {
            bool bReturn = false;

            // .NET method instead
            bReturn = UInt32.TryParse(s, out p_uiResult);

            return bReturn;
        }

        public static bool TryParse(string s, out ulong p_ulResult)
        {
            bool bReturn = false;

            // .NET method instead
            bReturn = UInt64.TryParse(s, out p_ulResult);

            return bReturn;
        }

        public static bool TryParse(string s, out ushort p_usResult)
        {
            bool bReturn = false;

            // .NET method instead
            bReturn = UInt16.TryParse(s, out p_usResult);

            return bReturn;
        }

        /// <summary>
        /// The result depends on the current culture; for example "01/02/2020" can mean January or
        /// February.
        /// </summary>
        public static bool TryParse(string s, out DateTime p_odtResult)
        {
            bool bReturn = false;

            // .NET method instead
            bReturn = DateTime.TryParse(s, out p_odtResult);

            return bReturn;
        }

        /// <summary>
        /// Accepts only "True" or "False" in any letter case, with surrounding whitespace allowed;
        /// "1" and "yes" fail.
        /// </summary>
        public static bool TryParse(string s, out bool p_bResult)
        {
            bool bReturn = false;

            // .NET method instead
            bReturn = bool.TryParse(s, out p_bResult);

            return bReturn;
        }
    }
}
