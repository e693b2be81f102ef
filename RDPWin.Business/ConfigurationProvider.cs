namespace RDPWin.Business
{
    internal class ConfigurationProvider : IConfigurationProvider
    {
        private readonly IQueryStringInfo _queryStringInfo;

        public ConfigurationProvider(IQueryStringInfo queryStringInfo)
        {
            _queryStringInfo = queryStringInfo;
        }

        public LauncherConfiguration GetConfiguration(ServiceConfiguration serviceConfiguration)
        {
            return new LauncherConfiguration(_queryStringInfo);
        }
    }
}
