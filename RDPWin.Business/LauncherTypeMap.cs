using System;
using System.Collections.Generic;
using RDPWin.Business.Mstsc;
using RDPWin.Business.Putty;

namespace RDPWin.Business
{
    internal static class LauncherTypeMap
    {
        /// <summary>
        /// The launcher class that Launcher resolves for each launchertype.
        /// </summary>
        public static readonly IDictionary<LauncherType, Type> Map = new Dictionary<LauncherType, Type>
            {
                { LauncherType.Mstsc, typeof(MstscLauncher) },
                { LauncherType.Putty, typeof(PuttyLauncher) }
            };
    }
}
