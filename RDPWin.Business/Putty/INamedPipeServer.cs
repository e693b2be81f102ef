namespace RDPWin.Business.Putty
{
    interface INamedPipeServer
    {
        /// <summary>
        /// The returned path follows -piped on the putty.exe command line; privateKeyFilePath is
        /// null when there is no key.
        /// </summary>
        string WritePasswordToPipe(PuttyConfiguration configuration, string privateKeyFilePath);
    }
}
