using System;
using RDPWin.WebServiceProxy.RDPWebService;

namespace RDPWin.Business
{
    internal interface IKeyManagement : IDisposable
    {
        /// <summary>
        /// Turns an encrypted link value into T; the readers use string, bool and int.
        /// </summary>
        T Decrypt<T>(string value) where T : IConvertible;
        EncryptionKeys GetKeys();
    }
}
