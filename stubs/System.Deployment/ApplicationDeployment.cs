// Stand-in for ClickOnce's System.Deployment (Mono's is empty), with only the members RDPWin calls.
// The program counts as network deployed when CLICKONCE_DEPLOYMENT names a deployment folder that
// holds one subfolder per file group; CLICKONCE_ACTIVATION_URI is the address it was activated with.
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.Deployment.Application
{
    public delegate void DeploymentProgressChangedEventHandler(object sender, DeploymentProgressChangedEventArgs e);

    public delegate void DownloadFileGroupCompletedEventHandler(object sender, DownloadFileGroupCompletedEventArgs e);

    public class DeploymentProgressChangedEventArgs : ProgressChangedEventArgs
    {
        public DeploymentProgressChangedEventArgs(int progressPercentage) : base(progressPercentage, null)
        {
        }
    }

    public class DownloadFileGroupCompletedEventArgs : AsyncCompletedEventArgs
    {
        public DownloadFileGroupCompletedEventArgs(Exception error) : base(error, false, null)
        {
        }
    }

    public class ApplicationDeployment
    {
        private static readonly string DeploymentFolder = Environment.GetEnvironmentVariable("CLICKONCE_DEPLOYMENT");
        private static readonly string ProgramFolder = AppDomain.CurrentDomain.BaseDirectory;
        private static ApplicationDeployment _currentDeployment;

        public static bool IsNetworkDeployed
        {
            get { return DeploymentFolder != null; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get
            {
                if (!IsNetworkDeployed) throw new InvalidOperationException("The application is not network deployed.");
                return _currentDeployment ?? (_currentDeployment = new ApplicationDeployment());
            }
        }

        public Uri ActivationUri
        {
            get
            {
                string activationUri = Environment.GetEnvironmentVariable("CLICKONCE_ACTIVATION_URI");
                return activationUri == null ? null : new Uri(activationUri);
            }
        }

        public event DeploymentProgressChangedEventHandler DownloadFileGroupProgressChanged;
        public event DownloadFileGroupCompletedEventHandler DownloadFileGroupCompleted;

        public bool IsFileGroupDownloaded(string groupName)
        {
            return GroupFiles(groupName).All(file => File.Exists(Path.Combine(ProgramFolder, Path.GetFileName(file))));
        }

        /// <summary>
        /// Copies the group's files beside the program on a worker, about a second a file as a
        /// download would take; the events come on the caller's synchronization context.
        /// </summary>
        public void DownloadFileGroupAsync(string groupName)
        {
            SynchronizationContext caller = SynchronizationContext.Current ?? new SynchronizationContext();
            ThreadPool.QueueUserWorkItem(delegate
                {
                    Exception error = null;
                    try
                    {
                        string[] files = GroupFiles(groupName);
                        for (int i = 0; i < files.Length; i++)
                        {
                            Thread.Sleep(1000);
                            File.Copy(files[i], Path.Combine(ProgramFolder, Path.GetFileName(files[i])), true);
                            int percent = (i + 1) * 100 / files.Length;
                            caller.Post(state => DownloadFileGroupProgressChanged?.Invoke(this, new DeploymentProgressChangedEventArgs(percent)), null);
                        }
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    caller.Post(state => DownloadFileGroupCompleted?.Invoke(this, new DownloadFileGroupCompletedEventArgs(error)), null);
                });
        }

        private static string[] GroupFiles(string groupName)
        {
            return Directory.GetFiles(Path.Combine(DeploymentFolder, groupName));
        }
    }
}
