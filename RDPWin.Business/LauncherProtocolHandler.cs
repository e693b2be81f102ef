using System;

namespace RDPWin.Business
{
    /// <summary>
    /// Parses sslauncher links like any URI with an authority, a path and a query.
    /// </summary>
    internal class LauncherProtocolHandler : GenericUriParser
    {
        public LauncherProtocolHandler() : base(GenericUriParserOptions.Default)
        {
        }
    }
}
