using System;
using System.IO;

namespace RDPWin.Business
{
    interface IImageUploader
    {
        /// <summary>
        /// Takes the same parameters as ISnapshotPersistor.SendImageToServer.
        /// </summary>
        void UploadImage(FileInfo imagePath, int fileId, string windowName, DateTime captureDate, int width, int height, bool isKeyFrame);
    }
}
