namespace RDPWin.Business
{
    /// <summary>
    /// Must be set before QueryStringInfo reads it; CommandLineProvider throws on a second set.
    /// </summary>
    interface ICommandLineProvider
    {
        string[] GetCommandLineArguments();
        void SetCommandLineArguments(string[] arguments);
    }
}
