namespace RDPWin.Business.Putty
{
    interface IPuttyKeyFileWriter
    {
        /// <summary>
        /// Called only when key bytes exist; the returned FullName is sent through the pipe.
        /// </summary>
        System.IO.FileSystemInfo WriteKeyFile(PuttyConfiguration puttyConfiguration);
    }
}
