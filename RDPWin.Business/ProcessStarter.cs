using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace RDPWin.Business
{
    [ExcludeFromCodeCoverage]
    internal class ProcessStarter : IProcessStarter
    {
        public IProcessWrapper StartProcess(string process, string arguments)
        {
            return new ProcessWrapper(Process.Start(process, arguments));
        }

        public IProcessWrapper GetCurrentProcess()
        {
            return new ProcessWrapper(Process.GetCurrentProcess());
        }

        public IProcessWrapper StartProcess(ProcessStartInfo info)
        {
            return new ProcessWrapper(Process.Start(info));
        }
    }
}
