using System.IO;
using System.Text;

namespace RDPWin.Business.Mstsc
{
    internal interface ITextWriterProvider
    {
        /// <summary>
        /// The one-argument overload writes UTF-16 (Encoding.Unicode) and overwrites any existing
        /// file.
        /// </summary>
        TextWriter GetWriterTo(FileInfo path);
        TextWriter GetWriterTo(FileInfo path, Encoding encoding);
    }
}
