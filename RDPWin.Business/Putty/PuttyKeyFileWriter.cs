using System;
using System.IO;

namespace RDPWin.Business.Putty
{
    internal class PuttyKeyFileWriter : IPuttyKeyFileWriter
    {
        private readonly IFileNameCleaner _fileNameCleaner;

        public PuttyKeyFileWriter(IFileNameCleaner fileNameCleaner)
        {
            _fileNameCleaner = fileNameCleaner;
        }

        /// <summary>
        /// The " - guid.thy" suffix is what PuttyLauncher's cleanup matches.
        /// </summary>
        public FileSystemInfo WriteKeyFile(PuttyConfiguration puttyConfiguration)
        {
            string fileName = string.Format("{0} - {1}.thy", _fileNameCleaner.CleanFileName(puttyConfiguration.Host), Guid.NewGuid());
            FileInfo keyFile = new FileInfo(Path.Combine(Environment.GetEnvironmentVariable("TEMP"), fileName));
            File.WriteAllBytes(keyFile.FullName, puttyConfiguration.PrivateKeyFile);
            return keyFile;
        }
    }
}
