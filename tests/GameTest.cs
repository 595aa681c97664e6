// Runs each test on a fresh world: the example's scenes, a game server stand-in of its own on a
// free loopback port (the game's URLs reach it through the proxy setting), no other address.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected GameServer server;

    protected GameTest()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Host.Reset();
        UnityEngine.Random.InitState(7);
        server = new GameServer(Path.Combine(AppContext.BaseDirectory, "data"));
        server.Start(0);
        Online();
    }

    public void Dispose() { server.Stop(); if (slow != null) slow.Stop(); }

    protected void Online() { ProxyAt(server.Port); }

    // The game's URLs go through the loopback port given.
    static void ProxyAt(int port) { HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port); }

    // The same users, another ad priority list: the online check reads this one.
    protected void ServeAds(string list)
    {
        string dir = Path.Combine(Path.GetTempPath(), "ads-" + Guid.NewGuid());
        Directory.CreateDirectory(dir);
        File.Copy(Path.Combine(AppContext.BaseDirectory, "data", "users.txt"), Path.Combine(dir, "users.txt"));
        File.WriteAllText(Path.Combine(dir, "unityAddsPriority.txt"), list);
        server.Stop();
        server = new GameServer(dir);
        server.Start(0);
        Online();
    }

    // Points the game at a loopback port where nothing listens: every request is refused at once.
    protected static void Offline()
    {
        TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        int port = ((IPEndPoint)closed.LocalEndpoint).Port;
        closed.Stop();
        ProxyAt(port);
    }

    // A slow connection: the game reaches its server through a link that holds each request for
    // the given real milliseconds, longer than the game's frames take to pass its own waits.
    TcpListener slow;
    protected void SlowOnline(int ms)
    {
        slow = new TcpListener(IPAddress.Loopback, 0);
        slow.Start();
        TcpListener link = slow;
        int port = server.Port;
        new Thread(() =>
        {
            while (true)
            {
                TcpClient game;
                try { game = link.AcceptTcpClient(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    Thread.Sleep(ms);
                    try
                    {
                        using (game)
                        using (TcpClient to = new TcpClient("127.0.0.1", port))
                        {
                            game.GetStream().CopyToAsync(to.GetStream());
                            to.GetStream().CopyTo(game.GetStream());
                        }
                    }
                    catch (Exception) { }   // the test ended and its server stopped
                });
            }
        }) { IsBackground = true }.Start();
        ProxyAt(((IPEndPoint)slow.LocalEndpoint).Port);
    }

    protected static GameObject Find(string name) { return Host.FindAny(name); }
    protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

    // A war as the player starts it: loaded, and the swipe help closed when it shows after 2 s.
    protected static heroS StartWar(string scene)
    {
        Host.Load(scene);
        Host.Wait(2.1f);
        Find("controller").SendMessage("release4mUserinfo");
        return Get<heroS>("hero");
    }

    // Errors other than the two the game is known to log: blst sent to a coin, and multiTouchS.alm, which no script holds.
    protected static void NoErrors()
    {
        string[] errors = Host.log.Where(l => !l.StartsWith("Log:") && !l.Contains("blst has no receiver") && !l.Contains("multiTouchS.alm")).ToArray();
        Assert.True(errors.Length == 0, string.Join("\n", errors));
    }
}
