using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace RDPWin.Tests
{
    /// <summary>
    /// Serves the server's stand-in on a free loopback port, makes its launches, and runs the
    /// built RDPWin.exe under Mono as a user would.
    /// </summary>
    public sealed class Launches : IDisposable
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
        public readonly string Folder = NewFolder();
        public readonly string Url;
        private readonly Process _server;

        public Launches()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            _server = Shell("exec mono \"$0/RDPWebService.exe\" serve \"$1\" \"$2\" > \"$2/server.log\"", new[] { Bin, Url, Folder });
            while (!File.Exists(ServerLog) || !File.ReadAllText(ServerLog).Contains("serving")) Thread.Sleep(100);
        }

        public string ServerLog
        {
            get { return Path.Combine(Folder, "server.log"); }
        }

        public string Link(string launcherType, params string[] values)
        {
            return Shell("mono \"$0/RDPWebService.exe\" link \"$@\"", new[] { Bin, Folder, Url, launcherType }.Concat(values).ToArray())
                .StandardOutput.ReadToEnd().Trim();
        }

        /// <summary>
        /// Runs the program in the folder with the link (none when null), its TEMP in temp, and
        /// returns what it and the programs it started printed, then how it exited.
        /// </summary>
        public static string RunRDPWin(string programFolder, string temp, string link, params string[] environment)
        {
            string script = "timeout 180 mono \"$0/RDPWin.exe\" \"$@\" 2>&1; echo \"RDPWin exited with $?\"";
            Process run = Shell(script, link == null ? new[] { programFolder } : new[] { programFolder, link },
                                new[] { "TEMP=" + temp, "MONO_IOMAP=all", "WINDIR=" + Bin + "windows",
                                        "PATH=" + Path.GetFullPath(Bin + "../stubs/mstsc") + ":" + Environment.GetEnvironmentVariable("PATH") }
                                    .Concat(environment));
            string output = run.StandardOutput.ReadToEnd();
            run.WaitForExit();
            return output;
        }

        /// <summary>
        /// A copy of the built program in a folder of its own, with or without PuTTY beside it.
        /// </summary>
        public static string CopyProgram(bool withPutty)
        {
            string folder = NewFolder();
            foreach (string file in Directory.GetFiles(Bin).Where(file => !file.EndsWith("putty.exe")).Concat(withPutty ? Directory.GetFiles(Bin + "deploy/PuTTY") : new string[0]))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            return folder;
        }

        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "rdpwin-tests", Guid.NewGuid().ToString("N"))).FullName;
        }

        private static Process Shell(string script, string[] arguments, IEnumerable<string> environment = null)
        {
            ProcessStartInfo info = new ProcessStartInfo("sh", "-c '" + script + "' " + string.Join(" ", arguments.Select(a => "'" + a + "'")))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                };
            foreach (string variable in environment ?? new string[0])
            {
                info.EnvironmentVariables[variable.Substring(0, variable.IndexOf('='))] = variable.Substring(variable.IndexOf('=') + 1);
            }
            return Process.Start(info);
        }

        public void Dispose()
        {
            _server.Kill();
        }
    }
}
