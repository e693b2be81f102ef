using System;

namespace RDPWin.Business.Util
{
    internal abstract class ConfigurationReaderBase : IDisposable
    {
        protected readonly IKeyManagement _keyManagement;

        protected ConfigurationReaderBase(IKeyManagement keyManagement)
        {
            _keyManagement = keyManagement;
        }

        protected void ReadBaseConfiguration(ConfigurationBase configuration, ILauncherConfiguration launcherConfiguration)
        {
            configuration.UserName = _keyManagement.Decrypt<string>(launcherConfiguration["username"]);
            configuration.Password = _keyManagement.Decrypt<string>(launcherConfiguration["password"]);
            configuration.RecordSession = _keyManagement.Decrypt<bool>(launcherConfiguration["recordsession"]);
        }

        public void Dispose()
        {
            _keyManagement.Dispose();
        }
    }
}
