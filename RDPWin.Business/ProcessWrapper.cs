using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace RDPWin.Business
{
    [ExcludeFromCodeCoverage]
    internal class ProcessWrapper : IProcessWrapper
    {
        private readonly Process _process;

        public ProcessWrapper(Process process)
        {
            _process = process;
            _process.Exited += delegate { Exited?.Invoke(_process.Id); };
            _process.EnableRaisingEvents = true;
        }

        public int? Id
        {
            get { return _process.Id; }
        }

        public bool HasExited
        {
            get { return _process.HasExited; }
        }

        public void WaitForExit()
        {
            _process.WaitForExit();
        }

        public event Action<int> Exited;

        public void Kill()
        {
            _process.Kill();
        }
    }
}
