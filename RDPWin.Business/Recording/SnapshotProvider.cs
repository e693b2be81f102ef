using System;
using System.Drawing;
using RDPWin.Business.Interop;

namespace RDPWin.Business.Recording
{
    internal class SnapshotProvider : ISnapshotProvider
    {
        private readonly IInteropProvider _interopProvider;

        public SnapshotProvider(IInteropProvider interopProvider)
        {
            _interopProvider = interopProvider;
        }

        public Bitmap CaptureWindow(IntPtr windowHandle, Rectangle windowSize)
        {
            Bitmap bitmap = new Bitmap(windowSize.Width, windowSize.Height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                IntPtr hdc = graphics.GetHdc();
                _interopProvider.PrintWindow(windowHandle, hdc, 0);
                graphics.ReleaseHdc(hdc);
            }
            return bitmap;
        }
    }
}
