using System.Diagnostics;
using System.IO;

namespace RDPWin.Business
{
    internal interface IProcessManager
    {
        /// <summary>
        /// The launchers pass the configuration's RecordSession as recordWindows, along with the
        /// executable and the argument string.
        /// </summary>
        void StartProcess(string process, string arguments, bool recordWindows, ConfigurationBase configuration);
        void StartProcess(ProcessStartInfo processStartInfo, bool recordWindows, ConfigurationBase configuration);
        void StartProcess(ProcessStartInfo processStartInfo, bool recordWindows, FileSystemInfo fileToDelete, ConfigurationBase configuration);
    }
}
