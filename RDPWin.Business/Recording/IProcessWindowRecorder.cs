using System;

namespace RDPWin.Business.Recording
{
    delegate void ScreenshotTakenEvent(System.IO.FileInfo path, string windowName, DateTime taken, int processId, int screenshotId);

    delegate void UploadScreenShots();

    /// <summary>
    /// The per-process calls take a process id; CompleteSession takes none, and CriticalFailure
    /// carries no arguments.
    /// </summary>
    internal interface IProcessWindowRecorder
    {
        event Action CriticalFailure;
        event CreateScreenShot CreateScreenShot;
        event UploadScreenShots UploadScreenShots;
        void RecordScreenshots(int processId, int interval);
        void StopProcessing(int processId);
        void CompleteSession();
    }
}
