using System;
using System.Diagnostics.CodeAnalysis;
using System.Web;

namespace RDPWin.Business
{
    internal class CommandLineProvider : ICommandLineProvider
    {
        /// <summary>
        /// The field is static, so the set-once rule applies across the whole process, not per
        /// instance.
        /// </summary>
        static string[] _commandLineArguments;

        [ExcludeFromCodeCoverage]
        public string[] GetCommandLineArguments()
        {
            return _commandLineArguments;
        }


        public void SetCommandLineArguments(string[] arguments)
        {
            // A second call throws even if it passes the same arguments. Passing null leaves the
            // value unset, so it can still be set later.
            if (_commandLineArguments != null) throw new InvalidOperationException("Cannot reset command line arguments once they have already been set.");

            _commandLineArguments = arguments;
        }
    }
}
