using System;

namespace RDPWin.Business
{
    internal class ServiceConfigurationReader : IServiceConfigurationReader
    {
        /// <summary>
        /// Reads the link's three plain values; launchertype may come in any case.
        /// </summary>
        public ServiceConfiguration CreateConfiguration(IQueryStringInfo queryStringInfo)
        {
            return new ServiceConfiguration
                {
                    LauncherType = (LauncherType)Enum.Parse(typeof(LauncherType), queryStringInfo["launchertype"], true),
                    ProxyUrl = queryStringInfo["proxyurl"],
                    Guid = new Guid(queryStringInfo["guid"])
                };
        }
    }
}
