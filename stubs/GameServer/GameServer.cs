// A stand-in for the game's server, on 127.0.0.1 only. The game's URLs reach it through the
// http_proxy setting, whatever host they name; it answers by path:
//   geet.php               the user table, id;email;password;tickets;points for each user
//   unityAddsPriority.php  the ad priority list, from data/unityAddsPriority.txt
//   insertUser.php         stores a new user (id, email, password, tickets; points 0)
//   savePoints.php         stores a user's points (id, points)
// It starts from data/users.txt and keeps what it is sent while it runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class GameServer
{
    readonly List<string[]> users = new List<string[]>();
    readonly string adsFile;
    TcpListener listener;

    public int Port { get; private set; }

    public GameServer(string dataDir)
    {
        string[] fields = File.ReadAllText(Path.Combine(dataDir, "users.txt")).Trim().Split(';');
        for (int i = 0; i + 4 < fields.Length; i += 5) users.Add(new[] { fields[i], fields[i + 1], fields[i + 2], fields[i + 3], fields[i + 4] });
        adsFile = Path.Combine(dataDir, "unityAddsPriority.txt");
    }

    public void Start(int port)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop() { listener.Stop(); }

    void Serve()
    {
        while (true)
        {
            TcpClient client;
            try { client = listener.AcceptTcpClient(); }
            catch (Exception) { return; }
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                StreamReader reader = new StreamReader(stream);
                string[] parts = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                int status = 404;
                string body = "";
                try { if (parts.Length > 1) body = Answer(new Uri(new Uri("http://localhost/"), parts[1]), ref status); }
                catch (KeyNotFoundException) { status = 400; }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : status == 400 ? " Bad Request" : " Not Found") + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(bytes, 0, bytes.Length);
            }
        }
    }

    string Answer(Uri uri, ref int status)
    {
        Dictionary<string, string> q = new Dictionary<string, string>();
        foreach (string pair in uri.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] kv = pair.Split('=', 2);
            q[kv[0]] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1]) : "";
        }
        status = 200;
        lock (users)
            switch (uri.AbsolutePath)
            {
                case "/geet.php":
                    return string.Join(";", users.ConvertAll(u => string.Join(";", u)));
                case "/unityAddsPriority.php":
                    return File.ReadAllText(adsFile).Trim();
                case "/insertUser.php":
                    users.Add(new[] { q["id"], q["email"], q["password"], q["tickets"], "0" });
                    return "ok";
                case "/savePoints.php":
                    string[] user = users.Find(u => u[0] == q["id"]);
                    if (user == null) break;
                    user[4] = q["points"];
                    return "ok";
            }
        status = 404;
        return "";
    }

    public static void Main(string[] args)
    {
        GameServer server = new GameServer(Path.Combine(AppContext.BaseDirectory, "data"));
        server.Start(args.Length > 0 ? int.Parse(args[0]) : 8080);
        Console.WriteLine("Game server stand-in on http://127.0.0.1:" + server.Port + "/ (point http_proxy here)");
        Thread.Sleep(Timeout.Infinite);
    }
}
