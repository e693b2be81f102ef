using RDPWin.WebServiceProxy.RDPWebService;
using System;

namespace RDPWin.Business.Recording
{
    internal interface IWatchDogMonitor
    {
        /// <summary>
        /// Receives both process wrappers together with the session configuration.
        /// </summary>
        void WatchProcesses(IProcessWrapper launcherProcess, IProcessWrapper hostProcess, ConfigurationBase config);
        IRdpWebService RdpWebService { get; }
    }

    /// <summary>
    /// Carries the process id, window handle and bounds for one capture.
    /// </summary>
    delegate void CreateScreenShot(int processId, IntPtr hwnd, System.Drawing.Rectangle windowSize);
}
