using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using RDPWin.Business.Interop;

namespace RDPWin.Business.Recording
{
    internal class ProcessWindowRecorder : IProcessWindowRecorder
    {
        private readonly IInteropProvider _interopProvider;
        private readonly Dictionary<int, Timer> _timers = new Dictionary<int, Timer>();

        public ProcessWindowRecorder(IInteropProvider interopProvider)
        {
            _interopProvider = interopProvider;
        }

        public event Action CriticalFailure;
        public event CreateScreenShot CreateScreenShot;
        public event UploadScreenShots UploadScreenShots;

        /// <summary>
        /// Each tick captures the process's visible windows, then uploads; the next tick is due
        /// only after this one has finished.
        /// </summary>
        public void RecordScreenshots(int processId, int interval)
        {
            lock (_timers)
            {
                _timers[processId] = new Timer(delegate { Tick(processId, interval); }, null, interval, Timeout.Infinite);
            }
        }

        public void StopProcessing(int processId)
        {
            lock (_timers)
            {
                Timer timer;
                if (_timers.TryGetValue(processId, out timer))
                {
                    timer.Dispose();
                    _timers.Remove(processId);
                }
            }
        }

        public void CompleteSession()
        {
            foreach (int processId in _timers.Keys.ToList())
            {
                StopProcessing(processId);
            }
            UploadScreenShots?.Invoke();
        }

        private void Tick(int processId, int interval)
        {
            try
            {
                List<IntPtr> windows = new List<IntPtr>();
                _interopProvider.EnumWindows((hwnd, lParam) => { windows.Add(hwnd); return true; }, 0);
                foreach (IntPtr hwnd in windows)
                {
                    if (_interopProvider.GetWindowThreadProcessId(hwnd).ProcessId != processId || !_interopProvider.IsWindowVisible(hwnd))
                    {
                        continue;
                    }
                    HResult<InteropProvider.RECT> rect = _interopProvider.GetWindowRect(hwnd);
                    if (rect.Succeeded)
                    {
                        CreateScreenShot?.Invoke(processId, hwnd, Rectangle.FromLTRB(rect.Value.Left, rect.Value.Top, rect.Value.Right, rect.Value.Bottom));
                    }
                }
                UploadScreenShots?.Invoke();
            }
            catch (Exception)
            {
                StopProcessing(processId);
                CriticalFailure?.Invoke();
                return;
            }
            lock (_timers)
            {
                Timer timer;
                if (_timers.TryGetValue(processId, out timer))
                {
                    timer.Change(interval, Timeout.Infinite);
                }
            }
        }
    }
}
