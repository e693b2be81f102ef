using System;

namespace RDPWin.WebServiceProxy.RDPWebService
{
    /// <summary>
    /// One encrypted window capture and what the server needs to know about it.
    /// </summary>
    public class FileWrapper
    {
        public string FileName { get; set; }
        public byte[] FileData { get; set; }
        public int FileId { get; set; }
        public string WindowName { get; set; }
        public DateTime CaptureDate { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public bool IsKeyFrame { get; set; }
    }
}
