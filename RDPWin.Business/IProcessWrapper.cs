using System;

namespace RDPWin.Business
{
    internal interface IProcessWrapper
    {
        /// <summary>
        /// Id is nullable and may have no value; Exited passes an int to its handlers.
        /// </summary>
        int? Id { get; }
        bool HasExited { get; }
        void WaitForExit();
        event Action<int> Exited;
        void Kill();
    }
}
