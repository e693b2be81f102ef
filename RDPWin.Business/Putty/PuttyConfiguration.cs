namespace RDPWin.Business.Putty
{
    internal class PuttyConfiguration : ConfigurationBase
    {
        public string Host { get; set; }
        /// <summary>
        /// Null means no -P switch is sent, so PuTTY uses its own default port.
        /// </summary>
        public int? Port { get; set; }
        /// <summary>
        /// Holds the decoded key bytes; null when the key is absent or not valid base64.
        /// </summary>
        public byte[] PrivateKeyFile { get; set; }
        public string PrivateKeyPassphrase { get; set; }
    }
}
