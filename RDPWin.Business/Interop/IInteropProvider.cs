using System;

namespace RDPWin.Business.Interop
{
    /// <summary>
    /// Wraps the Win32 calls used to enumerate, inspect, measure and print windows.
    /// </summary>
    internal interface IInteropProvider
    {
        bool EnumWindows(EnumWindowsProc enumerationProc, Int32 lParam);
        ThreadProcess GetWindowThreadProcessId(IntPtr hwnd);
        bool IsWindowVisible(IntPtr hwnd);
        HResult<InteropProvider.RECT> GetWindowRect(IntPtr hwnd);
        bool PrintWindow(IntPtr hwnd, IntPtr hdc, uint flags);
        bool IsWindow(IntPtr hwnd);
        string GetWindowText(IntPtr hwnd);
    }
}
