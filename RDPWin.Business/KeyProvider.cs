using System;
using RDPWin.Business.Cryptography;
using RDPWin.WebServiceProxy.RDPWebService;

namespace RDPWin.Business
{
    internal class KeyProvider : IKeyProvider
    {
        private readonly IRSACryptoServiceProviderWrapper _rsaCryptoServiceProvider;

        public KeyProvider(IRSACryptoServiceProviderWrapper rsaCryptoServiceProvider)
        {
            _rsaCryptoServiceProvider = rsaCryptoServiceProvider;
        }

        /// <summary>
        /// The web service encrypts the session's key and IV with our public key, so only this
        /// process can read them; the RSA key is cleared once they are read.
        /// </summary>
        public EncryptionKeys GetKeys(string proxyUrl, Guid guid)
        {
            EncryptionKeys encryptedKeys = new RdpWebService(proxyUrl).GetEncryptionKeys(guid, _rsaCryptoServiceProvider.ExportCspBlob(false));
            EncryptionKeys encryptionKeys = new EncryptionKeys
                {
                    Key = _rsaCryptoServiceProvider.Decrypt(encryptedKeys.Key, true),
                    IV = _rsaCryptoServiceProvider.Decrypt(encryptedKeys.IV, true)
                };
            _rsaCryptoServiceProvider.Clear();
            return encryptionKeys;
        }

        public void Dispose()
        {
            _rsaCryptoServiceProvider.Dispose();
        }
    }
}
