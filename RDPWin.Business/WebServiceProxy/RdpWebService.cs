using System;
using System.IO;
using System.Net;
using System.Xml.Serialization;

namespace RDPWin.WebServiceProxy.RDPWebService
{
    /// <summary>
    /// Client of the server's web service: each call is a POST to the service's address followed
    /// by the call's name, with the launch's guid in the query and XML in the bodies.
    /// </summary>
    public class RdpWebService : IRdpWebService
    {
        private readonly string _url;

        public RdpWebService(string url)
        {
            _url = url;
        }

        public EncryptionKeys GetEncryptionKeys(Guid guid, byte[] publicKey)
        {
            byte[] answer = Post("GetEncryptionKeys", guid, publicKey);
            return (EncryptionKeys)new XmlSerializer(typeof(EncryptionKeys)).Deserialize(new MemoryStream(answer));
        }

        public void UploadImage(Guid guid, FileWrapper file)
        {
            MemoryStream body = new MemoryStream();
            new XmlSerializer(typeof(FileWrapper)).Serialize(body, file);
            Post("UploadImage", guid, body.ToArray());
        }

        private byte[] Post(string call, Guid guid, byte[] body)
        {
            using (WebClient client = new WebClient())
            {
                return client.UploadData(_url + call + "?guid=" + guid, body);
            }
        }
    }
}
