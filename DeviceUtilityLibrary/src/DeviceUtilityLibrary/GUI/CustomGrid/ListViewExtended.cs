/*
 * Subclasses the WinForms ListView so its extended list-view style can be changed by Win32
 * messages sent to the control's window handle. SetStyle reads the current style bits, then writes
 * them back with only the requested bits set or cleared, so all other bits keep their values.
 */
using System;
using System.Runtime.InteropServices;

namespace DeviceUtilityLibrary.GUI.CustomGrid
{
  public class ListViewExtended : System.Windows.Forms.ListView
  {
    const uint  LVM_FIRST                    = 0x1000;         // ListView messages
    const uint  LVM_SETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST + 54);
    const uint  LVM_GETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST + 55);

    const uint LVS_EX_GRIDLINES              = 0x00000001;

    // windows API Interop
    [DllImport("user32.dll")]
    protected static extern uint SendMessage(IntPtr hwnd, uint msg, uint wparam, uint lparam);

    protected void SetStyle(uint p_uiStyle, bool p_bEnable)
    {
      // Get ExStyle
      uint dwCurrExStyle;
      dwCurrExStyle = SendMessage(Handle,
                                  LVM_GETEXTENDEDLISTVIEWSTYLE,
                                  0,
                                  0);
      // Example: with a current style of 0x0, enabling LVS_EX_GRIDLINES sends 0x1, and disabling
      // it from 0x1 sends 0x0.
      if(p_bEnable)
      {
        SendMessage(Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, dwCurrExStyle | p_uiStyle);
      }
      else
      {
        SendMessage(Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, 0, dwCurrExStyle & ~(p_uiStyle));
      }
    }

  }
}
