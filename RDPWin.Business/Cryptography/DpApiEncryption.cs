using System;
using System.Security.Cryptography;
using System.Text;

namespace RDPWin.Business.Cryptography
{
    internal class DpApiEncryption : IDpApiEncryption
    {
        /// <summary>
        /// Protects the UTF-16 text for the current user and writes it as hex, as mstsc reads it.
        /// </summary>
        public string Encrypt(string toEncrypt)
        {
            byte[] encrypted = ProtectedData.Protect(Encoding.Unicode.GetBytes(toEncrypt), null, DataProtectionScope.CurrentUser);
            return BitConverter.ToString(encrypted).Replace("-", string.Empty);
        }
    }
}
