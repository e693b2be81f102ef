using System;

namespace RDPWin.Business.ProcessLaunch
{
    internal interface IProcessConfigurationReader : IDisposable
    {
        /// <summary>
        /// Reads a ProcessConfiguration from link parameters; it is disposable like the mstsc and
        /// PuTTY readers.
        /// </summary>
        ProcessConfiguration ReadConfiguration(ILauncherConfiguration queryStringInfo);
    }
}
