namespace RDPWin.Business.Interop
{
    /// <summary>
    /// The thread that created a window and the process that owns it.
    /// </summary>
    internal class ThreadProcess
    {
        public ThreadProcess(int threadId, int processId)
        {
            ThreadId = threadId;
            ProcessId = processId;
        }

        public int ThreadId { get; private set; }
        public int ProcessId { get; private set; }
    }
}
