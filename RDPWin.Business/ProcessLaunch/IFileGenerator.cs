namespace RDPWin.Business.ProcessLaunch
{
    internal interface IFileGenerator
    {
        /// <summary>
        /// Returns the file it wrote for the given process configuration.
        /// </summary>
        System.IO.FileSystemInfo WriteFile(ProcessConfiguration processConfiguration);
    }
}
