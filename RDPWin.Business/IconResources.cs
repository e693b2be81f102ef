using System.Drawing;

namespace RDPWin.Business
{
    internal static class IconResources
    {
        /// <summary>
        /// The program's icon, embedded as ssicon.ico.
        /// </summary>
        internal static Icon ssicon
        {
            get { return new Icon(typeof(IconResources).Assembly.GetManifestResourceStream("ssicon.ico")); }
        }
    }
}
