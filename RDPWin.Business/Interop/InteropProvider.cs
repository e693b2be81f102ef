using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;

namespace RDPWin.Business.Interop
{
    [ExcludeFromCodeCoverage]
    internal class InteropProvider : IInteropProvider
    {
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        private static class NativeMethods
        {
            [DllImport("user32.dll")]
            public static extern bool EnumWindows(EnumWindowsProc enumerationProc, Int32 lParam);
            [DllImport("user32.dll")]
            public static extern int GetWindowThreadProcessId(IntPtr hwnd, out int processId);
            [DllImport("user32.dll")]
            public static extern bool IsWindowVisible(IntPtr hwnd);
            [DllImport("user32.dll")]
            public static extern bool GetWindowRect(IntPtr hwnd, out RECT rect);
            [DllImport("user32.dll")]
            public static extern bool PrintWindow(IntPtr hwnd, IntPtr hdc, uint flags);
            [DllImport("user32.dll")]
            public static extern bool IsWindow(IntPtr hwnd);
            [DllImport("user32.dll", CharSet = CharSet.Unicode)]
            public static extern int GetWindowText(IntPtr hwnd, StringBuilder text, int maxCount);
        }

        public bool EnumWindows(EnumWindowsProc enumerationProc, Int32 lParam)
        {
            return NativeMethods.EnumWindows(enumerationProc, lParam);
        }

        public ThreadProcess GetWindowThreadProcessId(IntPtr hwnd)
        {
            int processId;
            int threadId = NativeMethods.GetWindowThreadProcessId(hwnd, out processId);
            return new ThreadProcess(threadId, processId);
        }

        public bool IsWindowVisible(IntPtr hwnd)
        {
            return NativeMethods.IsWindowVisible(hwnd);
        }

        public HResult<RECT> GetWindowRect(IntPtr hwnd)
        {
            RECT rect;
            bool succeeded = NativeMethods.GetWindowRect(hwnd, out rect);
            return new HResult<RECT>(succeeded, rect);
        }

        public bool PrintWindow(IntPtr hwnd, IntPtr hdc, uint flags)
        {
            return NativeMethods.PrintWindow(hwnd, hdc, flags);
        }

        public bool IsWindow(IntPtr hwnd)
        {
            return NativeMethods.IsWindow(hwnd);
        }

        public string GetWindowText(IntPtr hwnd)
        {
            StringBuilder text = new StringBuilder(256);
            NativeMethods.GetWindowText(hwnd, text, text.Capacity);
            return text.ToString();
        }
    }
}
