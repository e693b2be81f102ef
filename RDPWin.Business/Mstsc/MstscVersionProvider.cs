using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;

namespace RDPWin.Business.Mstsc
{
    [ExcludeFromCodeCoverage]
    internal class MstscVersionProvider : IMstscVersionProvider
    {
        public Version GetMstscVersion()
        {
            string mstscPath = Environment.ExpandEnvironmentVariables(@"%WINDIR%\System32\mstsc.exe");

            // ProductVersion must parse as a Version; a missing or non-numeric product version
            // makes this throw.
            return new Version(FileVersionInfo.GetVersionInfo(mstscPath).ProductVersion);
        }
    }
}
