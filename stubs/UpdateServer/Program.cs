// Stand-in for the update server that CheckUpdate asks: serves one folder on 127.0.0.1.
// A small HTTP server on a TcpListener (mono's HttpListener refuses a POST without Content-Length).
// GET /FileList.json  the file list computed from the folder's files (the form VersionComparison reads)
// GET /files/<path>   a file of the folder
// POST (any address)  the received body sent back as JSON
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace UpdateServer
{
    public class Program
    {
        /// <summary>
        /// UpdateServer.exe 目录 版本号 发布说明 [端口]
        /// </summary>
        static void Main(string[] args)
        {
            int port = args.Length > 3 ? int.Parse(args[3]) : 8765;
            Start(args[0], args[1], args[2], port);
            Console.WriteLine("Update server on http://127.0.0.1:{0}/ serving {1}", port, args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// 在 127.0.0.1:port 上应答；一个连接一个请求（HTTP/1.1，Connection: close）
        /// </summary>
        public static TcpListener Start(string folder, string version, string notes, int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (Exception) { break; }
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        try { Answer(client, Path.GetFullPath(folder), version, notes); }
                        catch (Exception ex) { Console.WriteLine(ex.Message); }
                    });
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static void Answer(TcpClient client, string folder, string version, string notes)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                string[] requestLine = ReadLine(stream).Split(' ');
                int length = 0;
                string contentType = null;
                for (string line = ReadLine(stream); line != ""; line = ReadLine(stream))
                {
                    string[] header = line.Split(new[] { ':' }, 2);
                    if (header[0].Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) length = int.Parse(header[1]);
                    if (header[0].Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = header[1].Trim();
                }
                byte[] body = new byte[length];
                for (int read = 0; read < length; ) read += stream.Read(body, read, length - read);

                string path = Uri.UnescapeDataString(requestLine[1].Split('?')[0]);
                string file = path.StartsWith("/files/") ? Path.Combine(folder, path.Substring(7)) : null;
                string status = "200 OK", type = "application/json";
                byte[] data;
                if (requestLine[0] == "POST")
                    data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { ContentType = contentType, Body = Encoding.UTF8.GetString(body) }));
                else if (path == "/FileList.json")
                    data = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(FileList(folder, version, notes)));
                else if (file != null && File.Exists(file))
                {
                    data = File.ReadAllBytes(file);
                    type = "application/octet-stream";
                }
                else
                {
                    data = new byte[0];
                    status = "404 Not Found";
                }
                byte[] head = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0}\r\nContent-Type: {1}\r\nContent-Length: {2}\r\nConnection: close\r\n\r\n", status, type, data.Length));
                stream.Write(head, 0, head.Length);
                stream.Write(data, 0, data.Length);
            }
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            for (int b = stream.ReadByte(); b != -1 && b != '\n'; b = stream.ReadByte())
            {
                if (b != '\r') line.Append((char)b);
            }
            return line.ToString();
        }

        /// <summary>
        /// 文件列表：路径相对于目录，哈希与 VersionComparison 的算法相同
        /// </summary>
        private static object FileList(string folder, string version, string notes)
        {
            Func<string, string> relative = p => p.Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar);
            return new
            {
                Version = version,
                VersionInfoDict = new Dictionary<string, string> { { version, notes } },
                DirectoryList = Directory.GetDirectories(folder, "*", SearchOption.AllDirectories).Select(relative).ToList(),
                FilesinfoList = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(f => new { Path = relative(f), Hashs = Hash(f) }).ToList()
            };
        }

        private static string Hash(string path)
        {
            using (var algorithm = HashAlgorithm.Create())
            using (var stream = File.OpenRead(path))
            {
                return BitConverter.ToString(algorithm.ComputeHash(stream));
            }
        }
    }
}
