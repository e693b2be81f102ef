using System;
using System.Collections.Generic;

namespace RDPWin.Business
{
    /// <summary>
    /// Names are compared ignoring case, as in QueryStringInfo.
    /// </summary>
    internal class LauncherConfiguration : Dictionary<string, string>, ILauncherConfiguration
    {
        public LauncherConfiguration(IDictionary<string, string> parameters)
            : base(parameters, StringComparer.CurrentCultureIgnoreCase)
        {
        }
    }
}
