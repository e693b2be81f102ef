using System.Drawing;
using RDPWin.WebServiceProxy.RDPWebService;

namespace RDPWin.Business.Recording
{
    internal interface ISnapshotPersistor
    {
        /// <summary>
        /// SendImageToServer takes the same arguments as IImageUploader.UploadImage.
        /// </summary>
        FileWrapper PersistImageAndDestroy(Image image, int processId, EncryptionKeys encryptionKeys);
        void SendImageToServer(System.IO.FileInfo imagePath, int fileId, string windowName, System.DateTime captureTime, int width, int height, bool isKeyFrame);
    }
}
