using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Web;

namespace RDPWin.Business
{
    /// <summary>
    /// Parameter names are compared case-insensitively using the current culture, so "Computer" and
    /// "computer" are the same key.
    /// </summary>
    class QueryStringInfo : Dictionary<string,string>, IQueryStringInfo
    {
        public QueryStringInfo(ICommandLineProvider commandLineProvider)
            : base(StringComparer.CurrentCultureIgnoreCase)
        {
            
            string[] commandLineArguments = commandLineProvider.GetCommandLineArguments();

            if(commandLineArguments!=null && commandLineArguments.Length>0)
            {
                //in this case just dealing with a proper url
                Uri uriInfo = new Uri(commandLineArguments.Aggregate(new StringBuilder(), (acc, s) => acc.Append(s)).ToString());
                // The query is kept in escaped form so that ParseQueryString decodes each value
                // exactly once.
                string queryString = uriInfo.GetComponents(UriComponents.Query, UriFormat.UriEscaped);
                NameValueCollection nameValuePairs = HttpUtility.ParseQueryString(queryString);
                foreach (string key in nameValuePairs.AllKeys)
                {
                    // Repeated parameters arrive here already joined with commas. A token with no
                    // '=' has a null key; it names no parameter and is skipped.
                    if (key != null)
                        Add(key, nameValuePairs[key]);
                }
                // When the link came from command-line arguments, ActivatedUri stays null.
                ActivatedUri = null;
            }
            else
            {
                // With no arguments, the parameters come from the deployment activation URI; a
                // null ActivationUri would throw on .Query.
                IApplicationDeploymentProvider applicationDeploymentProvider = IoC.IoC.Resolve<IApplicationDeploymentProvider>();
                ActivatedUri = applicationDeploymentProvider.ActivationUri;

                NameValueCollection nameValuePairs = HttpUtility.ParseQueryString(ActivatedUri.Query);
                foreach (string key in nameValuePairs.AllKeys)
                {
                    if (key != null)
                        Add(key,nameValuePairs[key]);
                }
            }


        }

        /// <summary>
        /// This constructor is required for unit tests since IApplicationDeploymentProvider cannot be injected 
        /// before invoking the constructor.
        /// </summary>
        public QueryStringInfo() :base(StringComparer.CurrentCultureIgnoreCase) {}
        
        public Uri ActivatedUri { get; private set; }
    }
}
