using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography;

namespace RDPWin.Business.Cryptography
{
    [ExcludeFromCodeCoverage]
    internal class RSACryptoServiceProviderWrapper : IRSACryptoServiceProviderWrapper
    {
        private readonly RSACryptoServiceProvider _rsaCryptoServiceProvider = new RSACryptoServiceProvider();

        public byte[] ExportCspBlob(bool includePrivateParameters)
        {
            return _rsaCryptoServiceProvider.ExportCspBlob(includePrivateParameters);
        }

        public byte[] Decrypt(byte[] rgb, bool fOAEP)
        {
            return _rsaCryptoServiceProvider.Decrypt(rgb, fOAEP);
        }

        public void Clear()
        {
            _rsaCryptoServiceProvider.Clear();
        }

        public void Dispose()
        {
            _rsaCryptoServiceProvider.Dispose();
        }
    }
}
