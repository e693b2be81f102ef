using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using RDPWin.WebServiceProxy.RDPWebService;

namespace RDPWin.Business
{
    internal class KeyManagement : IKeyManagement
    {
        private readonly IKeyProvider _keyProvider;
        private readonly ServiceConfiguration _serviceConfiguration;
        private EncryptionKeys _encryptionKeys;

        public KeyManagement(IKeyProvider keyProvider, ServiceConfiguration serviceConfiguration)
        {
            _keyProvider = keyProvider;
            _serviceConfiguration = serviceConfiguration;
        }

        /// <summary>
        /// The keys are asked for once per launch and kept.
        /// </summary>
        public EncryptionKeys GetKeys()
        {
            if (_encryptionKeys == null)
            {
                _encryptionKeys = _keyProvider.GetKeys(_serviceConfiguration.ProxyUrl, _serviceConfiguration.Guid);
            }
            return _encryptionKeys;
        }

        /// <summary>
        /// The value is base64 of the AES-CBC encrypted UTF-8 text.
        /// </summary>
        public T Decrypt<T>(string value) where T : IConvertible
        {
            EncryptionKeys encryptionKeys = GetKeys();
            byte[] encrypted = Convert.FromBase64String(value);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform decryptor = aes.CreateDecryptor(encryptionKeys.Key, encryptionKeys.IV))
            {
                string text = Encoding.UTF8.GetString(decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length));
                return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
        }

        public void Dispose()
        {
            _keyProvider.Dispose();
        }
    }
}
