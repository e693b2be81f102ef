namespace RDPWin.WebServiceProxy.RDPWebService
{
    /// <summary>
    /// The session's AES key and IV. From the web service they arrive encrypted with the
    /// launcher's RSA public key.
    /// </summary>
    public class EncryptionKeys
    {
        public byte[] Key { get; set; }
        public byte[] IV { get; set; }
    }
}
