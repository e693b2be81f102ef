using System.Threading;

namespace RDPWin.Business.Mstsc
{
    /// <summary>
    /// Main waits on both handles. They start set, so only the launcher that ran (and reset its
    /// handle) keeps the program alive until its cleanup is done.
    /// </summary>
    internal static class ExitConditions
    {
        public static readonly ManualResetEvent RdpCleanupHandle = new ManualResetEvent(true);
        public static readonly ManualResetEvent PuTTYCleanupHandle = new ManualResetEvent(true);
    }
}
