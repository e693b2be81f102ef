using RDPWin.Business.IoC;

namespace RDPWin.Business
{
    internal class Launcher
    {
        private const int NO_PORT = -1;
        private readonly LauncherProtocolHandler _launcherProtocolHandler;
        private readonly IQueryStringInfo _queryStringInfo;
        private readonly IServiceConfigurationReader _serviceConfigurationReader;
        private readonly IConfigurationProvider _configurationProvider;

        public Launcher(LauncherProtocolHandler launcherProtocolHandler, 
                        IQueryStringInfo queryStringInfo, 
                        IServiceConfigurationReader serviceConfigurationReader,
                        IConfigurationProvider configurationProvider)
        {
            _launcherProtocolHandler = launcherProtocolHandler;
            _queryStringInfo = queryStringInfo;
            _serviceConfigurationReader = serviceConfigurationReader;
            _configurationProvider = configurationProvider;
        }

        public void StartLauncher()
        {
            // The scheme registration happens before any link parsing so sslauncher URIs go
            // through the handler; NO_PORT (-1) means the scheme has no default port.
            // UriParser.Register throws if the scheme is already registered, so this runs once per
            // process.
            System.UriParser.Register(_launcherProtocolHandler, "sslauncher", NO_PORT);

            ServiceConfiguration serviceConfiguration = _serviceConfigurationReader.CreateConfiguration(_queryStringInfo);
            LauncherConfiguration launcherConfiguration = _configurationProvider.GetConfiguration(serviceConfiguration);
            System.Type launcherType = LauncherTypeMap.Map[serviceConfiguration.LauncherType];

            // Disposing the launcher after Start returns also disposes its configuration reader,
            // which both launchers do in Dispose.
            using (ILauncherBase launcher = (ILauncherBase)IoC.IoC.Resolve(launcherType))
            {
                launcher.Start(launcherConfiguration);
            }
        }
    }
}
