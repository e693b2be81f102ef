using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace RDPWin.Business.Putty
{
    internal class NamedPipeServer : INamedPipeServer
    {
        /// <summary>
        /// PuTTY reads the password, and with a key the key file's path and its passphrase, one a
        /// line. The writing thread is a foreground thread, so the program waits for PuTTY to
        /// connect.
        /// </summary>
        public string WritePasswordToPipe(PuttyConfiguration configuration, string privateKeyFilePath)
        {
            string pipeName = Guid.NewGuid().ToString();
            NamedPipeServerStream pipe = new NamedPipeServerStream(pipeName, PipeDirection.Out);
            new Thread(delegate()
                {
                    pipe.WaitForConnection();
                    using (StreamWriter writer = new StreamWriter(pipe))
                    {
                        writer.WriteLine(configuration.Password);
                        if (privateKeyFilePath != null)
                        {
                            writer.WriteLine(privateKeyFilePath);
                            writer.WriteLine(configuration.PrivateKeyPassphrase);
                        }
                    }
                }).Start();
            return @"\\.\pipe\" + pipeName;
        }
    }
}
