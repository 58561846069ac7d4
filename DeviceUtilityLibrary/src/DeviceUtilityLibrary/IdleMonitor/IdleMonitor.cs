/*
 * Reports through IdleTime how many milliseconds have passed since the last keyboard or mouse
 * input, by comparing the current tick count with the tick count Windows records for that input.
 */
using System;
using System.Runtime.InteropServices;

namespace DeviceUtilityLibrary.IdleMonitor
{
    public class IdleMonitor
    {
        public struct LastInputInfo
        {
            public uint cbSize;
            public uint dwTime;
        }

        [DllImport("user32.dll")]
        static extern int GetLastInputInfo(ref LastInputInfo rInfo);

        public int IdleTime
        {
            get
            {
                LastInputInfo oInfo = new LastInputInfo();
                // GetLastInputInfo requires cbSize to hold the size of the structure before the
                // call.
                oInfo.cbSize = (uint)Marshal.SizeOf(oInfo);
                GetLastInputInfo(ref oInfo);
                // Both values are millisecond tick counts since system start, so 50000 now and
                // 47000 at the last input give an idle time of 3000.
                return Environment.TickCount - (int)oInfo.dwTime;
            }
        }

        public IdleMonitor()
        {
        }
    }
}
