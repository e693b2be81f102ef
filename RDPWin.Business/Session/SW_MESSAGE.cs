namespace RDPWin.Business.Session
{
    /// <summary>
    /// Values match the Win32 ShowWindow commands SW_MINIMIZE (6) and SW_RESTORE (9).
    /// </summary>
    internal enum SW_MESSAGE
    {
        SW_MINIMIZE = 6,
        SW_RESTORE = 9
    }
}
