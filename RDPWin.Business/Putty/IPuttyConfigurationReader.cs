using System;

namespace RDPWin.Business.Putty
{
    interface IPuttyConfigurationReader : IDisposable
    {
        /// <summary>
        /// PuttyLauncher disposes this reader in its own Dispose.
        /// </summary>
        PuttyConfiguration ReadConfiguration(ILauncherConfiguration launcherConfiguration);
    }
}
