using System;

namespace RDPWin.Business.Interop
{
    /// <summary>
    /// The callback shape for Win32 EnumWindows; returning false stops the enumeration.
    /// </summary>
    delegate bool EnumWindowsProc(IntPtr hwnd, Int32 lParam);
}
