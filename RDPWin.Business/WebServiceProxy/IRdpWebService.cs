using System;

namespace RDPWin.WebServiceProxy.RDPWebService
{
    public interface IRdpWebService
    {
        EncryptionKeys GetEncryptionKeys(Guid guid, byte[] publicKey);
        void UploadImage(Guid guid, FileWrapper file);
    }
}
