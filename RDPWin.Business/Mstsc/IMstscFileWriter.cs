using System.IO;

namespace RDPWin.Business.Mstsc
{
    internal interface IMstscFileWriter
    {
        /// <summary>
        /// Returns the written file so the launcher can pass its full path to mstsc.
        /// </summary>
        FileSystemInfo WriteMstscFile(MstscConfiguration mstscConfiguration);
    }
}
