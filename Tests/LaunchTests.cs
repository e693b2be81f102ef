using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using RDPWin.Business;
using RDPWin.Business.Cryptography;
using Xunit;

namespace RDPWin.Tests
{
    /// <summary>
    /// Each launch as a user starts it: a link made by the server's stand-in, given to RDPWin.exe.
    /// </summary>
    public class LaunchTests : IClassFixture<Launches>
    {
        private static readonly string[] Desktop = { "computer=server1", "username=alice", "password=p@ss word", "domain=CORP", "clipboard=true", "drive=true", "print=false" };
        private readonly Launches _launches;

        public LaunchTests(Launches launches)
        {
            _launches = launches;
        }

        [Fact]
        public void KeyProviderFetchesTheLaunchKeysFromTheWebService()
        {
            string link = _launches.Link("Mstsc", "computer=server1");
            var query = HttpUtility.ParseQueryString(new Uri(link).Query);
            ServiceConfiguration serviceConfiguration = new ServiceConfiguration { ProxyUrl = query["proxyurl"], Guid = new Guid(query["guid"]) };
            using (KeyManagement keyManagement = new KeyManagement(new KeyProvider(new RSACryptoServiceProviderWrapper()), serviceConfiguration))
            {
                Assert.Equal("server1", keyManagement.Decrypt<string>(query["computer"]));
            }
        }

        [Fact]
        public void RemoteDesktopStartsFromALink()
        {
            string temp = Launches.NewFolder();
            string link = _launches.Link("Mstsc", Desktop.Concat(new[] { "admin=true", "screenmode=true", "desktopwidth=1024", "desktopheight=768", "recordsession=false" }).ToArray());

            string output = Launches.RunRDPWin(Launches.Bin, temp, link);

            Assert.Contains("mstsc: switch /admin", output);
            foreach (string line in new[] { "full address:s:server1", "username:s:alice", "domain:s:CORP", "desktopwidth:i:1024", "desktopheight:i:768", "password (decrypted): p@ss word" })
            {
                Assert.Contains("mstsc: " + line + Environment.NewLine, output);
            }
            Assert.Contains("RDPWin exited with 0", output);
            Assert.Empty(Directory.GetFiles(temp, "*.rdp"));
        }

        [Fact]
        public void SshStartsFromALinkWithPortAndKey()
        {
            string temp = Launches.NewFolder();
            string key = Convert.ToBase64String(Encoding.ASCII.GetBytes("PuTTY-User-Key-File-2: ssh-rsa"));
            string link = _launches.Link("Putty", "host=example.org", "port=2222", "username=bob", "password=secret", "sshprivatekey=" + key, "sshprivatekeypassphrase=phrase", "recordsession=false");

            string output = Launches.RunRDPWin(Launches.CopyProgram(true), temp, link);

            Assert.Contains("putty: ssh bob@example.org port 2222", output);
            Assert.Contains("putty: password secret", output);
            Assert.Matches(@"putty: key file .*/example\.org - [0-9a-f-]{36}\.thy \(exists\)", output);
            Assert.Contains("putty: passphrase phrase", output);
            Assert.Contains("RDPWin exited with 0", output);
            Assert.Empty(Directory.GetFiles(temp, "*.thy"));
        }

        [Fact]
        public void WithoutArgumentsTheLinkComesFromTheActivationAddress()
        {
            string link = _launches.Link("mstsc", Desktop.Concat(new[] { "admin=false", "screenmode=false", "recordsession=false" }).ToArray());

            string output = Launches.RunRDPWin(Launches.Bin, Launches.NewFolder(), null, "CLICKONCE_DEPLOYMENT=" + Launches.Bin + "deploy", "CLICKONCE_ACTIVATION_URI=" + link);

            Assert.Contains("mstsc: switch (none)", output);
            Assert.Contains("mstsc: full address:s:server1", output);
            Assert.Contains("RDPWin exited with 0", output);
        }

        [Fact]
        public void MissingPuttyIsDownloadedBeforeItStarts()
        {
            string program = Launches.CopyProgram(false);
            string link = _launches.Link("Putty", "host=example.org", "username=bob", "password=secret", "recordsession=false");

            string output = Launches.RunRDPWin(program, Launches.NewFolder(), link, "CLICKONCE_DEPLOYMENT=" + Launches.Bin + "deploy");

            Assert.True(File.Exists(Path.Combine(program, "putty.exe")));
            Assert.Contains("putty: ssh bob@example.org (default port)", output);
            Assert.Contains("RDPWin exited with 0", output);
        }

        [Fact]
        public void RecordedSessionIsUploadedUntilTheSessionEnds()
        {
            string temp = Launches.NewFolder();
            string link = _launches.Link("Mstsc", Desktop.Concat(new[] { "admin=false", "screenmode=false", "recordsession=true" }).ToArray());

            string output = Launches.RunRDPWin(Launches.Bin, temp, link);

            Assert.Matches("server1: closed(.|\n)*RDPWin exited with 0", output);
            Assert.Empty(Directory.GetFiles(temp, "*.png"));
            string[] captures = Directory.GetFiles(Path.Combine(_launches.Folder, HttpUtility.ParseQueryString(new Uri(link).Query)["guid"]), "*.png");
            Assert.NotEmpty(captures);
            Match logged = Regex.Match(File.ReadAllText(_launches.ServerLog), Regex.Escape(captures[0]) + " window 'server1' (\\d+x\\d+)");
            using (Bitmap capture = new Bitmap(captures[0]))
            {
                Assert.Equal(logged.Groups[1].Value, capture.Width + "x" + capture.Height);
                Assert.True(capture.Width > 100 && capture.Height > 100);
            }
        }
    }
}
