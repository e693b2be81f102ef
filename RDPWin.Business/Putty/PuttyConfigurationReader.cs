using System;
using RDPWin.Business.Util;

namespace RDPWin.Business.Putty
{
    internal class PuttyConfigurationReader : ConfigurationReaderBase, IPuttyConfigurationReader
    {
        public PuttyConfigurationReader(IKeyManagement keyManagement) : base(keyManagement)
        {
        }

        public PuttyConfiguration ReadConfiguration(ILauncherConfiguration launcherConfiguration)
        {
            PuttyConfiguration puttyConfiguration = new PuttyConfiguration();
            ReadBaseConfiguration(puttyConfiguration, launcherConfiguration);
            puttyConfiguration.Host = _keyManagement.Decrypt<string>(launcherConfiguration["host"]);

            // The port is optional; when it is absent Port stays null and no -P switch is passed
            // to PuTTY.
            if (launcherConfiguration.ContainsKey("port"))
            {
                puttyConfiguration.Port = _keyManagement.Decrypt<int>(launcherConfiguration["port"]);
            }

            if(launcherConfiguration.ContainsKey("sshprivatekey"))
            {
                string privateKeyFile = _keyManagement.Decrypt<string>(launcherConfiguration["sshprivatekey"]);
                try
                {
                    // A value that is not valid base64 leaves PrivateKeyFile null, so the launcher
                    // acts as if no key was given and writes no key file.
                    puttyConfiguration.PrivateKeyFile = Convert.FromBase64String(privateKeyFile);
                }
                catch
                {
                    puttyConfiguration.PrivateKeyFile = null;
                }
                
            }

            if (launcherConfiguration.ContainsKey("sshprivatekeypassphrase"))
            {
                // The passphrase is optional and stays null when it is absent.
                puttyConfiguration.PrivateKeyPassphrase = _keyManagement.Decrypt<string>(launcherConfiguration["sshprivatekeypassphrase"]);
            }


            return puttyConfiguration;
        }
    }
}
