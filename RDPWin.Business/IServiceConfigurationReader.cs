namespace RDPWin.Business
{
    interface IServiceConfigurationReader
    {
        /// <summary>
        /// Launcher calls this first; its LauncherType selects the launcher class.
        /// </summary>
        ServiceConfiguration CreateConfiguration(IQueryStringInfo queryStringInfo);
    }
}
