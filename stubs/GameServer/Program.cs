// The stand-in game server: start-up and settings.
using System.Net;

namespace P16.GameServer;

/// <summary>
/// Settings, each from a command-line option or else an environment variable:
/// --http / P16_HTTP_PORT (8080), --tcp / P16_TCP_PORT (9090), --key / P16_XOR_KEY (Codec.cs's key),
/// --news / P16_NEWS (text of a notice put in the server list; none when unset), --level / P16_LEVEL (the
/// commander level a new account starts at, exp 0 in it; 1), --map-step / P16_MAP_STEP (the world's map
/// step a new account starts at; 0), --produce / P16_PRODUCE (the seconds a neutral planet's production
/// takes; 8 hours), --prepare / P16_PREPARE (the seconds a group battle on a neutral planet prepares; the time
/// of its level's row in CreateGroup's table). Port 0 takes a free port.
/// Both listeners bind 127.0.0.1 only.
/// </summary>
public sealed class Settings
{
    public int HttpPort = 8080;
    public int TcpPort = 9090;
    public string Key = Framing.DefaultKey;
    public string News;
    public int Level = 1, MapStep, Produce = 8 * 3600, Prepare;

    /// <summary>The settings the server was started with.</summary>
    public static Settings Current = new();

    public static Settings From(string[] args)
    {
        string Get(string opt, string env)
        {
            int i = Array.IndexOf(args, opt);
            return i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable(env);
        }
        var s = new Settings();
        if (Get("--http", "P16_HTTP_PORT") is { Length: > 0 } h) s.HttpPort = int.Parse(h);
        if (Get("--tcp", "P16_TCP_PORT") is { Length: > 0 } t) s.TcpPort = int.Parse(t);
        if (Get("--key", "P16_XOR_KEY") is { Length: > 0 } k) s.Key = k;
        if (Get("--news", "P16_NEWS") is { Length: > 0 } n) s.News = n;
        if (Get("--level", "P16_LEVEL") is { Length: > 0 } l) s.Level = int.Parse(l);
        if (Get("--map-step", "P16_MAP_STEP") is { Length: > 0 } m) s.MapStep = int.Parse(m);
        if (Get("--produce", "P16_PRODUCE") is { Length: > 0 } d) s.Produce = int.Parse(d);
        if (Get("--prepare", "P16_PREPARE") is { Length: > 0 } r) s.Prepare = int.Parse(r);
        return s;
    }
}

public static class Program
{
    public static void Main(string[] args)
    {
        var settings = Settings.Current = Settings.From(args);
        var tcp = new TcpServer(IPAddress.Loopback, settings.TcpPort, settings.Key.Select(c => (byte)c).ToArray());
        var http = new HttpServer(IPAddress.Loopback, settings.HttpPort, tcp, settings.News);
        tcp.Start();
        http.Start();
        Console.WriteLine($"listening http 127.0.0.1:{http.Port} tcp 127.0.0.1:{tcp.Port}");
        // the console: a command typed on standard input (World.Command) is answered on a line
        new Thread(() => { for (string l; (l = Console.ReadLine()) != null;) Log(World.Command(l)); }) { IsBackground = true }.Start();
        var done = new ManualResetEventSlim();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; done.Set(); };
        AppDomain.CurrentDomain.ProcessExit += (_, _) => done.Set();
        done.Wait();
        http.Stop();
        tcp.Stop();
    }

    private static readonly object LogLock = new();

    public static void Log(string text)
    {
        lock (LogLock) Console.WriteLine(text);
    }
}
