namespace RDPWin.Business
{
    interface IFileNameCleaner
    {
        /// <summary>
        /// The result becomes the start of the temporary .rdp file name.
        /// </summary>
        string CleanFileName(string file);
    }
}
