using System;

namespace RDPWin.Business
{
    /// <summary>
    /// The link's plain values: which launcher to start, and where and under which id to ask for
    /// the keys.
    /// </summary>
    internal class ServiceConfiguration
    {
        public LauncherType LauncherType { get; set; }
        public string ProxyUrl { get; set; }
        public Guid Guid { get; set; }
    }
}
