// Stand-in for PuTTY, which does not run here: takes `-ssh -piped "<pipe>" "user@host" [-P port]`,
// reads the password (and the key file's path and passphrase) from the pipe, prints what it got
// and shows a window for a few seconds.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        int piped = Array.IndexOf(args, "-piped");
        int port = Array.IndexOf(args, "-P");
        string pipePath = args[piped + 1];
        string target = args[piped + 2];
        StringBuilder printout = new StringBuilder();
        printout.AppendLine("ssh " + target + (port < 0 ? " (default port)" : " port " + args[port + 1]));
        using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", pipePath.Substring(pipePath.LastIndexOf('\\') + 1), PipeDirection.In))
        {
            pipe.Connect(10000);
            StreamReader reader = new StreamReader(pipe);
            printout.AppendLine("password " + reader.ReadLine());
            string keyFile = reader.ReadLine();
            if (keyFile != null)
            {
                printout.AppendLine("key file " + keyFile + (File.Exists(keyFile) ? " (exists)" : " (missing)"));
                printout.AppendLine("passphrase " + reader.ReadLine());
            }
        }
        foreach (string line in printout.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
        {
            Console.WriteLine("putty: " + line);
        }
        StubWindow.Show(target + " - PuTTY", printout.ToString());
    }
}
