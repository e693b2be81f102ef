using System;

namespace RDPWin.Business.Mstsc
{
    internal interface IMstscConfigurationReader : IDisposable
    {
        /// <summary>
        /// MstscLauncher disposes this reader in its own Dispose.
        /// </summary>
        MstscConfiguration ReadConfiguration(ILauncherConfiguration queryStringInfo);
    }
}
