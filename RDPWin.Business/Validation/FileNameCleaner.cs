using System.Text.RegularExpressions;

namespace RDPWin.Business.Validation
{
    internal class FileNameCleaner : IFileNameCleaner
    {
        /// <summary>
        /// Each character that Windows does not allow in a file name becomes an underscore.
        /// </summary>
        public string CleanFileName(string file)
        {
            return Regex.Replace(file, "[\\x00-\\x1f\\\\/:*?\"<>|]", "_");
        }
    }
}
