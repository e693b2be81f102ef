using RDPWin.WebServiceProxy.RDPWebService;

namespace RDPWin.Business.Recording
{
    internal class WatchDogMonitor : IWatchDogMonitor
    {
        public WatchDogMonitor(ServiceConfiguration serviceConfiguration)
        {
            RdpWebService = new RdpWebService(serviceConfiguration.ProxyUrl);
        }

        public IRdpWebService RdpWebService { get; private set; }

        /// <summary>
        /// A recorded session must not outlive the launcher that records it.
        /// </summary>
        public void WatchProcesses(IProcessWrapper launcherProcess, IProcessWrapper hostProcess, ConfigurationBase config)
        {
            launcherProcess.Exited += delegate
                {
                    if (!hostProcess.HasExited) hostProcess.Kill();
                };
        }
    }
}
