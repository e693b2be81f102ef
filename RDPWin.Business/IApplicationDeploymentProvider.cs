using System;

namespace RDPWin.Business
{
    interface IApplicationDeploymentProvider
    {
        bool IsNetworkDeployed { get; }
        /// <summary>
        /// QueryStringInfo reads this only when there are no command-line arguments; its Query
        /// supplies the parameters.
        /// </summary>
        Uri ActivationUri { get; }
    }
}
