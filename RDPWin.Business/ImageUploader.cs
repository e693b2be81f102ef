using System;
using System.IO;
using RDPWin.Business.Recording;
using RDPWin.WebServiceProxy.RDPWebService;

namespace RDPWin.Business
{
    internal class ImageUploader : IImageUploader
    {
        private readonly IWatchDogMonitor _watchDogMonitor;
        private readonly ServiceConfiguration _serviceConfiguration;

        public ImageUploader(IWatchDogMonitor watchDogMonitor, ServiceConfiguration serviceConfiguration)
        {
            _watchDogMonitor = watchDogMonitor;
            _serviceConfiguration = serviceConfiguration;
        }

        public void UploadImage(FileInfo imagePath, int fileId, string windowName, DateTime captureDate, int width, int height, bool isKeyFrame)
        {
            _watchDogMonitor.RdpWebService.UploadImage(_serviceConfiguration.Guid, new FileWrapper
                {
                    FileName = imagePath.Name,
                    FileData = File.ReadAllBytes(imagePath.FullName),
                    FileId = fileId,
                    WindowName = windowName,
                    CaptureDate = captureDate,
                    Width = width,
                    Height = height,
                    IsKeyFrame = isKeyFrame
                });
        }
    }
}
