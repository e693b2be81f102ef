using System;

namespace RDPWin.Business
{
    /// <summary>
    /// Launcher resolves one by type, calls Start once, then disposes it.
    /// </summary>
    internal interface ILauncherBase : IDisposable
    {
        void Start(ILauncherConfiguration parameters);
    }
}
