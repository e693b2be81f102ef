using System;

namespace RDPWin.Business.Mstsc
{
    internal interface IUseAdminSwitchDecider
    {
        /// <summary>
        /// True means /admin; false means /console when admin mode is requested.
        /// </summary>
        bool GetShouldUserAdminSwitch();
        Version VersionThatSupportsAdminSwitch { get; }
    }
}
