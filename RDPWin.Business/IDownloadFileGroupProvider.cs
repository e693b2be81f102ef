namespace RDPWin.Business
{
    interface IDownloadFileGroupProvider
    {
        /// <summary>
        /// PuttyLauncher calls this with "PuTTY" before starting putty.exe.
        /// </summary>
        void DownloadFileGroupIfNeeded(string groupName);
    }
}
