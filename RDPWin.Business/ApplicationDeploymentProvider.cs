using System;
using System.Deployment.Application;
using System.Diagnostics.CodeAnalysis;

namespace RDPWin.Business
{
    [ExcludeFromCodeCoverage]
    internal class ApplicationDeploymentProvider : IApplicationDeploymentProvider
    {
        public bool IsNetworkDeployed
        {
            get { return ApplicationDeployment.IsNetworkDeployed; }
        }

        public Uri ActivationUri
        {
            get { return ApplicationDeployment.CurrentDeployment.ActivationUri; }
        }
    }
}
