using System.Collections.Generic;

namespace RDPWin.Business
{
    /// <summary>
    /// The link's parameters, still encrypted, that the launchers' configuration readers decrypt.
    /// </summary>
    internal interface ILauncherConfiguration : IDictionary<string, string>
    {
    }
}
