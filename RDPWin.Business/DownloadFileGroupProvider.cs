using System.Deployment.Application;

namespace RDPWin.Business
{
    internal class DownloadFileGroupProvider : IDownloadFileGroupProvider
    {
        private readonly IApplicationDeploymentProvider _applicationDeploymentProvider;

        public DownloadFileGroupProvider(IApplicationDeploymentProvider applicationDeploymentProvider)
        {
            _applicationDeploymentProvider = applicationDeploymentProvider;
        }

        /// <summary>
        /// Shows the download's progress until the group is beside the program.
        /// </summary>
        public void DownloadFileGroupIfNeeded(string groupName)
        {
            if (!_applicationDeploymentProvider.IsNetworkDeployed) return;

            ApplicationDeployment deployment = ApplicationDeployment.CurrentDeployment;
            if (deployment.IsFileGroupDownloaded(groupName)) return;

            using (ProgressDialog progressDialog = new ProgressDialog())
            {
                progressDialog.SetDownloadLabel("Downloading " + groupName);
                deployment.DownloadFileGroupProgressChanged += (sender, e) => progressDialog.ProgressPercent = e.ProgressPercentage;
                deployment.DownloadFileGroupCompleted += (sender, e) => progressDialog.Close();
                progressDialog.Shown += delegate { deployment.DownloadFileGroupAsync(groupName); };
                progressDialog.ShowDialog();
            }
        }
    }
}
