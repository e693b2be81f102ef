using System.IO;

namespace RDPWin.Business.Mstsc
{
    internal interface IMstscFileGenerator
    {
        /// <summary>
        /// Writes .rdp lines to the writer; the caller owns the writer and disposes it.
        /// </summary>
        void WriteConfigurationTo(MstscConfiguration mstscConfiguration, TextWriter textWriter);
    }
}
