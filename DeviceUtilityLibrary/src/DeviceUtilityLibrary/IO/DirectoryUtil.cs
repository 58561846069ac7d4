/*
 * Queries a disk's free and total byte counts through the Windows GetDiskFreeSpaceEx call. It
 * formats those counts as readable strings with units that step by 1024. The string methods pass
 * the raw counts to formatBytes.
 */
using System.Runtime.InteropServices;

namespace DeviceUtilityLibrary.IO
{
    public class DirectoryUtil
    {
        private static string[] as_aosUnits = { "B", "KB", "MB", "GB", "TB" };

        [DllImport("kernel32")]
        protected static extern bool GetDiskFreeSpaceEx(
                      string lpDirectoryName,
                      out ulong lpFreeBytesAvailable,
                      out ulong lpTotalNumberOfBytes,
                      out ulong lpTotalNumberOfFreeBytes);


        protected static string formatBytes(ulong p_ulBytes)
        {
            // Divides by 1024 while the value exceeds 512, so the unit switches early: 600 bytes
            // becomes .59 KB, and 1,000,000 bytes becomes .95 MB. The "#.##" format writes no
            // leading zero.
            float fSize = p_ulBytes;
            byte bUnits = 0;
            while (fSize > 512 && bUnits < as_aosUnits.Length)
            {
                fSize /= 1024;
                bUnits++;
            }
            return fSize.ToString("#.##") + " " + as_aosUnits[bUnits];
        }

        public static ulong getFreeSpace(string p_osPath)
        {
            ulong lpFreeBytesAvailable;
            ulong lpTotalNumberOfBytes;
            ulong lpTotalNumberOfFreeBytes;
            GetDiskFreeSpaceEx(p_osPath, out lpFreeBytesAvailable, out lpTotalNumberOfBytes, out lpTotalNumberOfFreeBytes);
            // Returns the free bytes available to the calling user, which can be fewer than the
            // volume's total free bytes when disk quotas apply.
            return lpFreeBytesAvailable;
        }

        public static ulong getTotalSpace(string p_osPath)
        {
            ulong lpFreeBytesAvailable;
            ulong lpTotalNumberOfBytes;
            ulong lpTotalNumberOfFreeBytes;
            GetDiskFreeSpaceEx(p_osPath, out lpFreeBytesAvailable, out lpTotalNumberOfBytes, out lpTotalNumberOfFreeBytes);
            return lpTotalNumberOfBytes;
        }

        public static string getFreeDirectorySpace(string p_osPath)
        {
            return formatBytes(getFreeSpace(p_osPath));
        }

        public static string getDirectorySpace(string p_osPath)
        {
            return formatBytes(getTotalSpace(p_osPath));
        }
    }
}
