/*
 * Passes the command-line arguments to a resolved provider, sets up Windows Forms visual styles,
 * starts the launcher, then keeps the main thread alive until the RDP and PuTTY cleanup handles
 * are signalled.
 */
using System.Threading;
using RDPWin.Business.Mstsc;
using RDPWin.Business;
using RDPWin.Business.IoC;
using System;
using System.Windows.Forms;

namespace RDPWin
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The arguments are stored before the launcher is resolved or started.
            IoC.Resolve<ICommandLineProvider>()
                .SetCommandLineArguments(args);
            Application.EnableVisualStyles();
            Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled;
            Application.SetCompatibleTextRenderingDefault(true);

            var launcher = IoC.Resolve<Launcher>();
            launcher.StartLauncher();

            var exitHandles =
                new WaitHandle[] 
                    {
                        ExitConditions.RdpCleanupHandle, 
                        ExitConditions.PuTTYCleanupHandle
                    };
            // Waiting on each handle in turn means Main returns only after both have been
            // signalled.
            foreach (var exitHandle in exitHandles)
            {
                exitHandle.WaitOne();
            }
        }
    }
}
