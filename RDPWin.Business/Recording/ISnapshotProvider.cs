using System;
using System.Drawing;

namespace RDPWin.Business.Recording
{
    internal interface ISnapshotProvider
    {
        /// <summary>
        /// Bitmap is IDisposable, so callers must dispose the returned image.
        /// </summary>
        Bitmap CaptureWindow(IntPtr windowHandle, Rectangle windowSize);
    }
}
