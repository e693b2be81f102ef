using System.IO;

namespace RDPWin.Business.Recording
{
    internal interface IFileStreamProvider
    {
        /// <summary>
        /// Returns a Stream for the path using the given mode, access and share flags.
        /// </summary>
        Stream GetFileStream(string saveTo, FileMode mode, FileAccess access, FileShare share);
    }
}
