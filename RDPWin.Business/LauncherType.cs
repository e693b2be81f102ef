namespace RDPWin.Business
{
    internal enum LauncherType
    {
        Mstsc,
        Putty
    }
}
