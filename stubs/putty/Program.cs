// Stand-in for PuTTY, which does not run here: takes `-ssh -piped "<pipe>" "user@host" [-P port]`,
// reads the password (and the key file's path and passphrase) from the pipe, prints what it got
// and shows a window for a few seconds.
using System;
using System.IO;
using System.IO.Pipes;
using System.Collections.Generic;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        int piped = Array.IndexOf(args, "-piped");
        int port = Array.IndexOf(args, "-P");
        string pipePath = args[piped + 1];
        string target = args[piped + 2];
        List<string> printout = new List<string>();
        printout.Add("ssh " + target + (port < 0 ? " (default port)" : " port " + args[port + 1]));
        using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", pipePath.Substring(pipePath.LastIndexOf('\\') + 1), PipeDirection.In))
        {
            pipe.Connect(10000);
            StreamReader reader = new StreamReader(pipe);
            printout.Add("password " + reader.ReadLine());
            string keyFile = reader.ReadLine();
            if (keyFile != null)
            {
                printout.Add("key file " + keyFile + (File.Exists(keyFile) ? " (exists)" : " (missing)"));
                printout.Add("passphrase " + reader.ReadLine());
            }
        }
        StubWindow.Show("putty", target + " - PuTTY", printout);
    }
}
