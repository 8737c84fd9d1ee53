// Stand-in for the game's version server: a plain HTTP server on 127.0.0.1 that answers any GET
// with the text of a file (by default `version` beside this file). The game reaches it through
// http_proxy, so the URL in MainManager stays as it is.
// Start: dotnet run --project stubs/VersionServer [PORT [FILE]]   (port 8080 by default)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class VersionServer
{
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
        string file = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "version");
        TcpListener listener = Start(port, file);
        Console.WriteLine("version server on http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
        Thread.Sleep(Timeout.Infinite);
    }

    /// <summary>Serves file on 127.0.0.1:port (0 picks a free port) until the process ends.</summary>
    public static TcpListener Start(int port, string file)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(() =>
        {
            while (true)
            {
                TcpClient accepted;
                try { accepted = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                using (TcpClient client = accepted)
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string line;
                    while (!string.IsNullOrEmpty(line = reader.ReadLine())) { }
                    byte[] body = File.ReadAllBytes(file);
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
                        + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }) { IsBackground = true }.Start();
        return listener;
    }
}
