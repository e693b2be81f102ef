using System;
using RDPWin.WebServiceProxy.RDPWebService;

namespace RDPWin.Business
{
    internal interface IKeyProvider : IDisposable
    {
        /// <summary>
        /// Disposable, like IKeyManagement, which exposes the same EncryptionKeys type.
        /// </summary>
        EncryptionKeys GetKeys(string proxyUrl, Guid guid);
    }
}
