using RDPWin.Business.Util;

namespace RDPWin.Business.Mstsc
{
    internal class MstscConfigurationReader : ConfigurationReaderBase, IMstscConfigurationReader
    {

        public MstscConfigurationReader(IKeyManagement keyManagement)
            :base(keyManagement)
        {
        }

        public MstscConfiguration ReadConfiguration(ILauncherConfiguration queryStringInfo)
        {
            // screenmode is read first because it decides whether the desktop size parameters are
            // read at all.
            bool screenMode = _keyManagement.Decrypt<bool>(queryStringInfo["screenmode"]);

            MstscConfiguration mstscConfiguration = new MstscConfiguration();
            ReadBaseConfiguration(mstscConfiguration, queryStringInfo);
            mstscConfiguration.Computer = _keyManagement.Decrypt<string>(queryStringInfo["computer"]);
            mstscConfiguration.Domain = _keyManagement.Decrypt<string>(queryStringInfo["domain"]);
            mstscConfiguration.RedirectClipboard = _keyManagement.Decrypt<bool>(queryStringInfo["clipboard"]);
            mstscConfiguration.RedirectDrives = _keyManagement.Decrypt<bool>(queryStringInfo["drive"]);
            mstscConfiguration.RedirectPrinters = _keyManagement.Decrypt<bool>(queryStringInfo["print"]);
            mstscConfiguration.RunAsAdmin = _keyManagement.Decrypt<bool>(queryStringInfo["admin"]);
            mstscConfiguration.ScreenMode = screenMode;
            // Width and height are only looked up when screenmode is true, so the link needs them
            // only in that case; otherwise they stay null and the generator skips them.
            mstscConfiguration.DesktopWidth = screenMode ? _keyManagement.Decrypt<string>(queryStringInfo["desktopwidth"]) : null;
            mstscConfiguration.DesktopHeight = screenMode ? _keyManagement.Decrypt<string>(queryStringInfo["desktopheight"]) : null;

            return mstscConfiguration;
        }
    }
}
