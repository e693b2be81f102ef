using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using RDPWin.Business.Mstsc;

namespace RDPWin.Business.Putty
{
    internal class PuttyLauncher : ILauncherBase
    {
        private readonly IPuttyConfigurationReader _puttyConfigurationReader;
        private readonly IDownloadFileGroupProvider _downloadFileGroupProvider;
        private readonly IProcessManager _processManager;
        private readonly INamedPipeServer _namedPipeServer;
        private readonly IPuttyKeyFileWriter _puttyKeyFileWriter;

        private static readonly TimeSpan MinimumCleanupAge = TimeSpan.FromSeconds(45);

        public PuttyLauncher(IPuttyConfigurationReader puttyConfigurationReader,
                             IDownloadFileGroupProvider downloadFileGroupProvider,
                             IProcessManager processManager,
                             INamedPipeServer namedPipeServer,
                             IPuttyKeyFileWriter puttyKeyFileWriter)
        {
            _puttyConfigurationReader = puttyConfigurationReader;
            _downloadFileGroupProvider = downloadFileGroupProvider;
            _processManager = processManager;
            _namedPipeServer = namedPipeServer;
            _puttyKeyFileWriter = puttyKeyFileWriter;
        }

        public void Start(ILauncherConfiguration parameters)
        {
            PuttyConfiguration puttyConfiguration = _puttyConfigurationReader.ReadConfiguration(parameters);
            _downloadFileGroupProvider.DownloadFileGroupIfNeeded("PuTTY");
            
            // this needs to be reset before writing the pipe so that we do not risk completing the cleanup thread (which would reset event) before we reset it
            ExitConditions.PuTTYCleanupHandle.Reset();

            // Key bytes exist only if the link supplied valid base64. In that case the key file is
            // written before the pipe, so its path can be sent through the pipe.
            bool privateKeyFileExists = puttyConfiguration.PrivateKeyFile != null;
            string privateKeyFilePath = null;
            FileSystemInfo privateKeyFileInfo;
            if (privateKeyFileExists)
            {
                privateKeyFileInfo = _puttyKeyFileWriter.WriteKeyFile(puttyConfiguration);
                privateKeyFilePath = privateKeyFileInfo.FullName;
            }

            // The pipe path returned here is handed to putty.exe after -piped.
            string pipePath = _namedPipeServer.WritePasswordToPipe(puttyConfiguration, privateKeyFilePath);

            if (privateKeyFileExists)
            {
                //we don't know how long PuTTY needs to start up so we will let this thread cleanup any thy files that are 
                //created. We should really watch the pipe but we don't know when we need to close it until after we've written to it
                ThreadPool.QueueUserWorkItem(delegate
                                                 { 
                                                     // The cleanup thread waits 45 s before deleting .thy
                                                     // files, giving PuTTY time to read the key file. The
                                                     // handle is set only after cleanup has finished.
                                                     Thread.Sleep(MinimumCleanupAge); 
                                                     CleanupConfigurationFiles();
                                                     ExitConditions.PuTTYCleanupHandle.Set();
                                                 });
            }
            else
            {
                // With no key file there is nothing to clean up, so the handle is set at once and
                // anything waiting on it does not block.
                ExitConditions.PuTTYCleanupHandle.Set();
            }

            // Double quotes in the user and host are escaped as \" so they stay inside the quoted
            // argument. Example: -ssh -piped "pipe" "user@host" -P 2222
            string puttyArguments = string.Format(
                "-ssh -piped \"{0}\" \"{1}@{2}\" {3}",
                pipePath,
                puttyConfiguration.UserName.Replace("\"", @"\"""),
                puttyConfiguration.Host.Replace("\"", @"\"""),
                (puttyConfiguration.Port.HasValue ? "-P " + puttyConfiguration.Port.Value : string.Empty));

            // putty.exe is looked up beside the entry assembly, not in the working directory.
            string executingAssemblyFullPath = Assembly.GetEntryAssembly().Location;
            string executingDirectory = Path.GetDirectoryName(executingAssemblyFullPath);

            _processManager.StartProcess(Path.Combine(executingDirectory, "putty.exe"), puttyArguments, puttyConfiguration.RecordSession, puttyConfiguration);
        }

        /// <summary>
        /// Deletes every .thy file in TEMP whose name matches the pattern and that is older than 45
        /// s, including leftovers from earlier runs.
        /// </summary>
        private static void CleanupConfigurationFiles()
        {
            string tempPath = Environment.GetEnvironmentVariable("TEMP");
            string[] files = Directory.GetFiles(tempPath, "*.thy");

            //any files with " - x.thy" where x is a bunch of hex and hyphens is one of out files-
            Regex configurationFileMatcher = new Regex(" - [a-f0-9]{8}-[a-f0-9]{4}-[a-f0-9]{4}-[a-f0-9]{4}-[a-f0-9]{12}\\.thy$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // The age check keeps a key file that another launch has just written from being
            // deleted.
            var filesToDelete = from file in files
                                let fileName = Path.GetFileName(file)
                                where configurationFileMatcher.IsMatch(fileName)
                                where DateTime.UtcNow - File.GetCreationTimeUtc(file) > MinimumCleanupAge
                                select file;

            foreach (string file in filesToDelete)
            {
                try
                {
                    // A file that cannot be deleted (for example because it is still open) is
                    // skipped and left for a later run.
                    File.Delete(file);
                }
                catch
                {
                    //File in use - try again later
                }
            }
        }

        /// <summary>
        /// Only the configuration reader is disposed here; none of the other dependencies are
        /// released.
        /// </summary>
        public void Dispose()
        {
            _puttyConfigurationReader.Dispose();
        }
    }
}
