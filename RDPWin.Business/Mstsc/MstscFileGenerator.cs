using System.IO;
using RDPWin.Business.Cryptography;

namespace RDPWin.Business.Mstsc
{
    /// <summary>
    /// Writes mstsc settings as "name:type:value" lines, where i is an integer, s a string and b a
    /// binary value.
    /// </summary>
    internal class MstscFileGenerator : IMstscFileGenerator
    {
        private readonly IDpApiEncryption _dpApiEncryption;
        private const string WINDOW_MODE = "1";
        private const string FULLSCREEN_MODE = "2";

        public MstscFileGenerator(IDpApiEncryption dpApiEncryption)
        {
            _dpApiEncryption = dpApiEncryption;
        }

        public void WriteConfigurationTo(MstscConfiguration mstscConfiguration, TextWriter textWriter)
        {
            // ScreenMode true writes "1" (windowed) and false writes "2" (full screen); the
            // desktop size lines follow only in windowed mode.
            textWriter.WriteLine("screen mode id:i:{0}", mstscConfiguration.ScreenMode ? WINDOW_MODE : FULLSCREEN_MODE);
            if (mstscConfiguration.ScreenMode) 
            {
                textWriter.WriteLine("desktopwidth:i:{0}", mstscConfiguration.DesktopWidth);
                textWriter.WriteLine("desktopheight:i:{0}", mstscConfiguration.DesktopHeight);
            }
            textWriter.WriteLine("full address:s:{0}", mstscConfiguration.Computer);
            textWriter.WriteLine("username:s:{0}", mstscConfiguration.UserName);
            textWriter.WriteLine("domain:s:{0}", mstscConfiguration.Domain);
            textWriter.WriteLine("redirectdrives:i:{0}", mstscConfiguration.RedirectDrives ? "1" : "0");
            textWriter.WriteLine("redirectclipboard:i:{0}", mstscConfiguration.RedirectClipboard ? "1" : "0");
            textWriter.WriteLine("redirectprinters:i:{0}", mstscConfiguration.RedirectPrinters ? "1" : "0");
            
            if (mstscConfiguration.RedirectDrives)
            {
                // "*" redirects every drive, and is written only when drive redirection is on.
                textWriter.WriteLine("drivestoredirect:s:*");
            }

            // The password is never written in plain text; it goes through the DPAPI wrapper into
            // the binary field mstsc reads its saved password from.
            textWriter.WriteLine("password 51:b:{0}", _dpApiEncryption.Encrypt(mstscConfiguration.Password));
        }
    }
}
