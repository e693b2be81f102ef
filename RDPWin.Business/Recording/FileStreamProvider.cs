using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace RDPWin.Business.Recording
{
    [ExcludeFromCodeCoverage]
    internal class FileStreamProvider : IFileStreamProvider
    {
        public Stream GetFileStream(string saveTo, FileMode mode, FileAccess access, FileShare share)
        {
            return new FileStream(saveTo, mode, access, share);
        }
    }
}
