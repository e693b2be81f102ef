// Stand-in for Windows' Remote Desktop client (mstsc), which does not run here: prints the switch
// it was given and the .rdp file's lines, the saved password decrypted, then shows a window titled
// with the computer for a few seconds.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;

static class Program
{
    private const string PasswordField = "password 51:b:";

    [STAThread]
    static void Main(string[] args)
    {
        string[] lines = File.ReadAllLines(args.Last());
        List<string> printout = new List<string> { "switch " + (args.Length > 1 ? args[0] : "(none)") };
        foreach (string line in lines)
        {
            string shown = line;
            if (line.StartsWith(PasswordField))
            {
                string hex = line.Substring(PasswordField.Length);
                byte[] encrypted = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
                shown = "password (decrypted): " + Encoding.Unicode.GetString(ProtectedData.Unprotect(encrypted, null, DataProtectionScope.CurrentUser));
            }
            printout.Add(shown);
        }
        string computer = lines.First(line => line.StartsWith("full address:s:")).Substring("full address:s:".Length);
        StubWindow.Show("mstsc", computer, printout);
    }
}
