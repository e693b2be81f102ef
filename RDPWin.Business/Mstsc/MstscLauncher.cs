using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace RDPWin.Business.Mstsc
{
    internal class MstscLauncher : ILauncherBase
    {

        private readonly IUseAdminSwitchDecider _adminSwitchDecider;
        private readonly IMstscFileWriter _mstscFileWriter;
        private readonly IMstscConfigurationReader _mstscConfigurationReader;
        private readonly IProcessManager _processManager;

        /// <summary>
        /// The .rdp file is deleted about 5 s after launch, so mstsc has to have opened it within
        /// that time.
        /// </summary>
        private static readonly TimeSpan MinimumCleanupAge = TimeSpan.FromSeconds(5);

        public MstscLauncher(IUseAdminSwitchDecider adminSwitchDecider, IMstscFileWriter mstscFileWriter, IMstscConfigurationReader mstscConfigurationReader, IProcessManager processManager)
        {
            _adminSwitchDecider = adminSwitchDecider;
            _mstscFileWriter = mstscFileWriter;
            _mstscConfigurationReader = mstscConfigurationReader;
            _processManager = processManager;
        }
        
        public void Start(ILauncherConfiguration parameters)
        {
            MstscConfiguration mstscConfiguration = _mstscConfigurationReader.ReadConfiguration(parameters);

            // this needs to be reset before we write the rdp file so that we don't risk completing the worker thread (which would reset event) before we reset it
            ExitConditions.RdpCleanupHandle.Reset();
            
            // The file is written only after the handle has been reset.
            FileSystemInfo rdpFile = _mstscFileWriter.WriteMstscFile(mstscConfiguration);
            
            // The worker sleeps, then deletes matching .rdp files older than 5 s, including the
            // one just written, and sets the handle only after cleanup.
            ThreadPool.QueueUserWorkItem(delegate 
            {
                Thread.Sleep(MinimumCleanupAge);
                CleanupConfigurationFiles();
                ExitConditions.RdpCleanupHandle.Set();
            });

            // No switch is added unless RunAsAdmin is set. When it is, mstsc at version 6.0.6001
            // or later gets /admin and older versions get /console.
            string adminSwitch = mstscConfiguration.RunAsAdmin ? (_adminSwitchDecider.GetShouldUserAdminSwitch() ? "/admin" : "/console" ): string.Empty;
            // The switch comes first and the quoted path second; with no switch the arguments
            // start with a space.
            _processManager.StartProcess("mstsc", string.Format("{1} \"{0}\"", rdpFile.FullName, adminSwitch), mstscConfiguration.RecordSession, mstscConfiguration);
            
        }

        /// <summary>
        /// Also removes leftover .rdp files from earlier runs; a file that is locked is skipped.
        /// </summary>
        private static void CleanupConfigurationFiles()
        {
            string tempPath = Environment.GetEnvironmentVariable("TEMP");
            string[] files = Directory.GetFiles(tempPath, "*.rdp");

            //any files with " - x.rdp" where x is a bunch of hex and hyphens is one of out files
            Regex configurationFileMatcher = new Regex(" - [a-f0-9]{8}-[a-f0-9]{4}-[a-f0-9]{4}-[a-f0-9]{4}-[a-f0-9]{12}\\.rdp$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            var filesToDelete = from file in files
                                let fileName = Path.GetFileName(file)
                                where configurationFileMatcher.IsMatch(fileName)
                                where DateTime.UtcNow - File.GetCreationTimeUtc(file) > MinimumCleanupAge 
                                select file;

            foreach (string file in filesToDelete)
            {
                try
                {
                    File.Delete(file);
                }
                catch
                {
                    //File in use - try again later
                }
            }
        }

        public void Dispose()
        {
            _mstscConfigurationReader.Dispose();
        }

    }
}
