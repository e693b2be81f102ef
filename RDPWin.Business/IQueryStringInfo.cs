using System;
using System.Collections.Generic;

namespace RDPWin.Business
{
    internal interface IQueryStringInfo : IDictionary<string,string>
    {
        /// <summary>
        /// Null when the link came from command-line arguments; otherwise taken from the deployment
        /// activation.
        /// </summary>
        Uri ActivatedUri { get; }
    }
}
