using System;

namespace RDPWin.Business.Mstsc
{
    internal class UseAdminSwitchDecider : IUseAdminSwitchDecider
    {

        private readonly IMstscVersionProvider _mstscVersionProvider;
        /// <summary>
        /// Version(6, 0, 6001) has Revision -1, so 6.0.6001 and 6.0.6001.18000 both compare as
        /// greater than or equal, while 6.0.6000 compares as lower.
        /// </summary>
        private static readonly Version RdpAdminSwitchRequiredVersion = new Version(6, 0, 6001);

        public Version VersionThatSupportsAdminSwitch
        {
            get { return RdpAdminSwitchRequiredVersion; }
        }

        public UseAdminSwitchDecider(IMstscVersionProvider mstscVersionProvider)
        {
            _mstscVersionProvider = mstscVersionProvider;
        }

        public bool GetShouldUserAdminSwitch()
        {
            return _mstscVersionProvider.GetMstscVersion() >= RdpAdminSwitchRequiredVersion;
        }
    }
}
