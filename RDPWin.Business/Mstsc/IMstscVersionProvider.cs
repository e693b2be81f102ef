using System;

namespace RDPWin.Business.Mstsc
{
    internal interface IMstscVersionProvider
    {
        /// <summary>
        /// The result decides between the /admin and /console switches.
        /// </summary>
        Version GetMstscVersion();
    }
}
