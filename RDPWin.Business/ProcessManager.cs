using System.Collections.Concurrent;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using RDPWin.Business.Interop;
using RDPWin.Business.Recording;
using RDPWin.WebServiceProxy.RDPWebService;

namespace RDPWin.Business
{
    internal class ProcessManager : IProcessManager
    {
        private const int RecordingInterval = 1000;
        private readonly IProcessStarter _processStarter;
        private readonly IWatchDogMonitor _watchDogMonitor;
        private readonly IProcessWindowRecorder _processWindowRecorder;
        private readonly ISnapshotProvider _snapshotProvider;
        private readonly ISnapshotPersistor _snapshotPersistor;
        private readonly IKeyManagement _keyManagement;
        private readonly IInteropProvider _interopProvider;

        public ProcessManager(IProcessStarter processStarter,
                              IWatchDogMonitor watchDogMonitor,
                              IProcessWindowRecorder processWindowRecorder,
                              ISnapshotProvider snapshotProvider,
                              ISnapshotPersistor snapshotPersistor,
                              IKeyManagement keyManagement,
                              IInteropProvider interopProvider)
        {
            _processStarter = processStarter;
            _watchDogMonitor = watchDogMonitor;
            _processWindowRecorder = processWindowRecorder;
            _snapshotProvider = snapshotProvider;
            _snapshotPersistor = snapshotPersistor;
            _keyManagement = keyManagement;
            _interopProvider = interopProvider;
        }

        public void StartProcess(string process, string arguments, bool recordWindows, ConfigurationBase configuration)
        {
            StartProcess(new ProcessStartInfo(process, arguments), recordWindows, configuration);
        }

        public void StartProcess(ProcessStartInfo processStartInfo, bool recordWindows, ConfigurationBase configuration)
        {
            StartProcess(processStartInfo, recordWindows, null, configuration);
        }

        /// <summary>
        /// Without recording this returns once the process has started; with recording it returns
        /// only after the process has exited and the last captures are uploaded.
        /// </summary>
        public void StartProcess(ProcessStartInfo processStartInfo, bool recordWindows, FileSystemInfo fileToDelete, ConfigurationBase configuration)
        {
            IProcessWrapper hostProcess = _processStarter.StartProcess(processStartInfo);
            if (fileToDelete != null)
            {
                hostProcess.Exited += delegate { fileToDelete.Delete(); };
            }
            if (recordWindows)
            {
                RecordUntilExit(hostProcess, configuration);
            }
        }

        private void RecordUntilExit(IProcessWrapper hostProcess, ConfigurationBase configuration)
        {
            int processId = hostProcess.Id.Value;
            ConcurrentQueue<FileWrapper> captures = new ConcurrentQueue<FileWrapper>();

            _processWindowRecorder.CreateScreenShot += (windowProcessId, hwnd, windowSize) =>
                {
                    Image capture = _snapshotProvider.CaptureWindow(hwnd, windowSize);
                    FileWrapper file = _snapshotPersistor.PersistImageAndDestroy(capture, windowProcessId, _keyManagement.GetKeys());
                    file.WindowName = _interopProvider.GetWindowText(hwnd);
                    captures.Enqueue(file);
                };
            _processWindowRecorder.UploadScreenShots += () =>
                {
                    FileWrapper file;
                    while (captures.TryDequeue(out file))
                    {
                        _snapshotPersistor.SendImageToServer(new FileInfo(file.FileName), file.FileId, file.WindowName, file.CaptureDate, file.Width, file.Height, file.IsKeyFrame);
                    }
                };
            // A session that cannot be recorded must not go on.
            _processWindowRecorder.CriticalFailure += () =>
                {
                    if (!hostProcess.HasExited) hostProcess.Kill();
                };

            _watchDogMonitor.WatchProcesses(_processStarter.GetCurrentProcess(), hostProcess, configuration);
            _processWindowRecorder.RecordScreenshots(processId, RecordingInterval);
            hostProcess.WaitForExit();
            _processWindowRecorder.StopProcessing(processId);
            _processWindowRecorder.CompleteSession();
        }
    }
}
