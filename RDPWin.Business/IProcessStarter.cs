using System.Diagnostics;

namespace RDPWin.Business
{
    internal interface IProcessStarter
    {
        /// <summary>
        /// Every overload returns a wrapper rather than a Process, including the one for the
        /// current process.
        /// </summary>
        IProcessWrapper StartProcess(string process, string arguments);
        IProcessWrapper GetCurrentProcess();
        IProcessWrapper StartProcess(ProcessStartInfo info);
    }
}
