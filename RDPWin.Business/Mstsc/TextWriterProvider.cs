using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;

namespace RDPWin.Business.Mstsc
{
    [ExcludeFromCodeCoverage]
    internal class TextWriterProvider : ITextWriterProvider
    {
        public TextWriter GetWriterTo(FileInfo path)
        {
            // Writes UTF-16 little-endian with a byte order mark, and overwrites any existing file
            // because append is false.
            return new StreamWriter(path.FullName, false, Encoding.Unicode);
        }

        public TextWriter GetWriterTo(FileInfo path, Encoding encoding)
        {
            return new StreamWriter(path.FullName, false, encoding);
        }
    }
}
