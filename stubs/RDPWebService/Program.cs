// Stand-in for the server's web service, which can't be had here.
//   link <folder> <url> <launchertype> name=value...  makes a launch (a new guid and a random AES key
//       and IV kept in the folder) and prints its link, every value but the plain three encrypted.
//   serve <url> <folder>  answers GetEncryptionKeys (the launch's key and IV, RSA-OAEP-encrypted
//       with the posted public key) and UploadImage (decrypted, saved as <folder>/<guid>/<FileId>.png).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml.Serialization;
using RDPWin.WebServiceProxy.RDPWebService;

static class Program
{
    static void Main(string[] args)
    {
        if (args[0] == "link")
        {
            Link(args[1], args[2], args[3], args.Skip(4));
        }
        else
        {
            Serve(args[1], args[2]);
        }
    }

    static void Link(string folder, string url, string launcherType, System.Collections.Generic.IEnumerable<string> values)
    {
        Guid guid = Guid.NewGuid();
        using (Aes aes = Aes.Create())
        {
            Directory.CreateDirectory(folder);
            File.WriteAllLines(KeyFile(folder, guid), new[] { Convert.ToBase64String(aes.Key), Convert.ToBase64String(aes.IV) });
            StringBuilder link = new StringBuilder("sslauncher://launch/?launchertype=" + launcherType);
            link.Append("&proxyurl=" + HttpUtility.UrlEncode(url) + "&guid=" + guid);
            foreach (string value in values)
            {
                int equals = value.IndexOf('=');
                byte[] plain = Encoding.UTF8.GetBytes(value.Substring(equals + 1));
                byte[] encrypted = aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
                link.Append("&" + value.Substring(0, equals) + "=" + HttpUtility.UrlEncode(Convert.ToBase64String(encrypted)));
            }
            Console.WriteLine(link);
        }
    }

    static void Serve(string url, string folder)
    {
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        Console.WriteLine("serving " + url);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            try
            {
                Answer(context, folder);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
                context.Response.StatusCode = 500;
            }
            context.Response.Close();
        }
    }

    static void Answer(HttpListenerContext context, string folder)
    {
        string call = context.Request.Url.Segments.Last();
        Guid guid = new Guid(context.Request.QueryString["guid"]);
        if (!File.Exists(KeyFile(folder, guid)))
        {
            Console.WriteLine(call + ": unknown launch " + guid);
            context.Response.StatusCode = 404;
            return;
        }
        string[] keyLines = File.ReadAllLines(KeyFile(folder, guid));
        byte[] key = Convert.FromBase64String(keyLines[0]);
        byte[] iv = Convert.FromBase64String(keyLines[1]);
        MemoryStream body = new MemoryStream();
        context.Request.InputStream.CopyTo(body);
        if (call == "GetEncryptionKeys")
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportCspBlob(body.ToArray());
                EncryptionKeys keys = new EncryptionKeys { Key = rsa.Encrypt(key, true), IV = rsa.Encrypt(iv, true) };
                new XmlSerializer(typeof(EncryptionKeys)).Serialize(context.Response.OutputStream, keys);
            }
            Console.WriteLine("GetEncryptionKeys: keys sent for " + guid);
        }
        else if (call == "UploadImage")
        {
            body.Position = 0;
            FileWrapper file = (FileWrapper)new XmlSerializer(typeof(FileWrapper)).Deserialize(body);
            using (Aes aes = Aes.Create())
            {
                byte[] png = aes.CreateDecryptor(key, iv).TransformFinalBlock(file.FileData, 0, file.FileData.Length);
                string saveTo = Path.Combine(folder, guid.ToString(), file.FileId + ".png");
                Directory.CreateDirectory(Path.GetDirectoryName(saveTo));
                File.WriteAllBytes(saveTo, png);
                Console.WriteLine("UploadImage: {0} window '{1}' {2}x{3}", saveTo, file.WindowName, file.Width, file.Height);
            }
        }
        else
        {
            context.Response.StatusCode = 404;
        }
    }

    static string KeyFile(string folder, Guid guid)
    {
        return Path.Combine(folder, guid + ".key");
    }
}
