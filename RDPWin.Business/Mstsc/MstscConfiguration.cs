namespace RDPWin.Business.Mstsc
{
    /// <summary>
    /// When ScreenMode is true the session is windowed at DesktopWidth by DesktopHeight; when false
    /// both sizes are null.
    /// </summary>
    internal class MstscConfiguration : ConfigurationBase
    {
        public string Computer { get; set; }
        public string Domain { get; set; }
        public bool RedirectDrives { get; set; }
        public bool RedirectPrinters { get; set; }
        public bool RedirectClipboard { get; set; }
        public bool RunAsAdmin { get; set; }

        public bool ScreenMode { get; set; }
        public string DesktopWidth { get; set; }
        public string DesktopHeight { get; set; }
    }
}
