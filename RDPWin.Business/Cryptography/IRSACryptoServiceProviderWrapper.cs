using System;

namespace RDPWin.Business.Cryptography
{
    internal interface IRSACryptoServiceProviderWrapper : IDisposable
    {
        /// <summary>
        /// The members follow RSACryptoServiceProvider; fOAEP selects OAEP padding.
        /// </summary>
        byte[] ExportCspBlob(bool includePrivateParameters);
        byte[] Decrypt(byte[] rgb, bool fOAEP);
        void Clear();
    }
}
