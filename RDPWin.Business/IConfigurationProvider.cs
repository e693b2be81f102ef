namespace RDPWin.Business
{
    internal interface IConfigurationProvider
    {
        /// <summary>
        /// Launcher passes the result straight to the chosen launcher's Start.
        /// </summary>
        LauncherConfiguration GetConfiguration(ServiceConfiguration serviceConfiguration);
    }
}
