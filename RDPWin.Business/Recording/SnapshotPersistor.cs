using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using RDPWin.WebServiceProxy.RDPWebService;

namespace RDPWin.Business.Recording
{
    internal class SnapshotPersistor : ISnapshotPersistor
    {
        private readonly IFileStreamProvider _fileStreamProvider;
        private readonly IImageUploader _imageUploader;
        private int _lastFileId;

        public SnapshotPersistor(IFileStreamProvider fileStreamProvider, IImageUploader imageUploader)
        {
            _fileStreamProvider = fileStreamProvider;
            _imageUploader = imageUploader;
        }

        /// <summary>
        /// Saves the image as a PNG encrypted with the session's keys; every capture is a whole
        /// image, so each is a key frame.
        /// </summary>
        public FileWrapper PersistImageAndDestroy(Image image, int processId, EncryptionKeys encryptionKeys)
        {
            using (image)
            {
                string saveTo = Path.Combine(Environment.GetEnvironmentVariable("TEMP"), string.Format("{0} - {1}.png", processId, Guid.NewGuid()));
                using (Aes aes = Aes.Create())
                using (Stream file = _fileStreamProvider.GetFileStream(saveTo, FileMode.Create, FileAccess.Write, FileShare.None))
                using (CryptoStream encrypted = new CryptoStream(file, aes.CreateEncryptor(encryptionKeys.Key, encryptionKeys.IV), CryptoStreamMode.Write))
                {
                    image.Save(encrypted, ImageFormat.Png);
                }
                return new FileWrapper
                    {
                        FileName = saveTo,
                        FileId = Interlocked.Increment(ref _lastFileId),
                        CaptureDate = DateTime.Now,
                        Width = image.Width,
                        Height = image.Height,
                        IsKeyFrame = true
                    };
            }
        }

        public void SendImageToServer(FileInfo imagePath, int fileId, string windowName, DateTime captureTime, int width, int height, bool isKeyFrame)
        {
            _imageUploader.UploadImage(imagePath, fileId, windowName, captureTime, width, height, isKeyFrame);
            imagePath.Delete();
        }
    }
}
