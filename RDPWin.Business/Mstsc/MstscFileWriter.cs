using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using RDPWin.Business.Validation;

namespace RDPWin.Business.Mstsc
{
    internal class MstscFileWriter : IMstscFileWriter
    {
        private readonly IMstscFileGenerator _mstscFileGenerator;
        private readonly IFileNameCleaner _fileNameCleaner;
        private readonly ITextWriterProvider _textWriterProvider;

        public MstscFileWriter(IMstscFileGenerator mstscFileGenerator, IFileNameCleaner fileNameCleaner, ITextWriterProvider textWriterProvider)
        {
           _mstscFileGenerator = mstscFileGenerator;
           _fileNameCleaner = fileNameCleaner;
           _textWriterProvider = textWriterProvider;
        }

        public FileSystemInfo WriteMstscFile(MstscConfiguration mstscConfiguration)
        {
            string tempPath = Environment.GetEnvironmentVariable("TEMP");

            // The name has the form "server1 - 0f8fad5b-d9cb-469f-a165-70867728950e.rdp". The " -
            // guid.rdp" suffix is what MstscLauncher's cleanup regex matches, so changing this
            // format stops the files being deleted.
            string fileName = string.Format("{0} - {1}.rdp", _fileNameCleaner.CleanFileName(mstscConfiguration.Computer), Guid.NewGuid());

            FileInfo fileInfo = new FileInfo(Path.Combine(tempPath, fileName));
            // The writer is disposed before the attributes are set, so the file is closed and
            // fully written by then.
            using(TextWriter textWriter = _textWriterProvider.GetWriterTo(fileInfo))
            {
                _mstscFileGenerator.WriteConfigurationTo(mstscConfiguration,textWriter);
            }

            SetMstscFileAttributes(fileInfo);

            return fileInfo;
        }

        [ExcludeFromCodeCoverage]
        internal virtual void SetMstscFileAttributes(FileInfo fileInfo)
        {
            // The flags are OR'd onto the existing attributes rather than replacing them.
            fileInfo.Attributes |= FileAttributes.Hidden | FileAttributes.NotContentIndexed | FileAttributes.Temporary;
        }

    }
}
