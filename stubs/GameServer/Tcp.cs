// The stand-in game server: the TCP part (connections, message types, answers and pushes).
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;

namespace P16.GameServer;

public sealed class TcpServer(IPAddress address, int port, byte[] key)
{
    private readonly TcpListener _listener = new(address, port);
    private readonly List<Session> _sessions = new();

    public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

    public void Start()
    {
        _listener.Start();
        _ = Task.Run(async () =>
        {
            while (true)
            {
                TcpClient c;
                try { c = await _listener.AcceptTcpClientAsync(); }
                catch (Exception) { return; }
                var s = new Session(this, c, key);
                lock (_sessions) _sessions.Add(s);
                _ = Task.Run(async () =>
                {
                    await s.Run();
                    lock (_sessions) _sessions.Remove(s);
                });
            }
        });
    }

    public void Stop() => _listener.Stop();

    /// <summary>The signed-in sessions, e.g. for chat.</summary>
    public Session[] Sessions()
    {
        lock (_sessions) return _sessions.Where(s => s.Profile != null).ToArray();
    }
}

/// <summary>
/// One client connection. Message types: 1 heartbeat (answered 1001), 2 answer to a server heartbeat
/// (ignored), 10 login (answered 1100 index -1), 100 RPC (answered 1100 with the request's index),
/// 17 chat (answered with 1021 messages).
/// </summary>
public sealed class Session(TcpServer server, TcpClient client, byte[] key)
{
    public const int OpHeartBeat = 1001, OpChat = 1021, OpAnswer = 1100;

    private readonly NetworkStream _stream = client.GetStream();
    private readonly object _writeLock = new();

    public Profile Profile { get; private set; }
    public TcpServer Server => server;

    public async Task Run()
    {
        client.NoDelay = true;
        var reader = new FrameReader(key);
        var buf = new byte[8192];
        Program.Log("tcp connected " + client.Client.RemoteEndPoint);
        try
        {
            while (true)
            {
                int n = await _stream.ReadAsync(buf);
                if (n <= 0) break;
                reader.Add(buf, n);
                for (byte[] p = reader.Next(); p != null; p = reader.Next()) Handle(new PayloadReader(p));
            }
        }
        catch (Exception e)
        {
            Program.Log("tcp error: " + e.Message);
        }
        if (Profile?.Session == this) Profile.Session = null;
        client.Dispose();
        Program.Log("tcp closed");
    }

    private void Handle(PayloadReader r)
    {
        int index = r.Int(), type = r.Int();
        switch (type)
        {
            case 1:
                Send(index, OpHeartBeat, null);
                break;
            case 2:
                break;
            case 10:
                Login(r.Str());
                break;
            case 100:
                Rpc(index, r.Str(), r.Available > 0 ? r.Str() : "[]");
                break;
            case 17:
                if (Profile != null) Chat.Handle(this, r);
                break;
            default:
                Program.Log($"tcp unknown message type {type} (index {index})");
                break;
        }
    }

    /// <summary>
    /// Login params (_Login.DoLogin): [platform, login_id, login_session, channel, version_num, lang,
    /// device, udid, server index, idfa, pkgName]. Success: [1,[0,uid,uidkey,isNew,0,0,"create ts"],[0,account]];
    /// refusal: [0,"msg"] (the client shows msg and its account panel).
    /// </summary>
    private void Login(string json)
    {
        JsonArray a;
        try { a = JsonNode.Parse(json).AsArray(); }
        catch (Exception) { a = new JsonArray(); }
        string Arg(int i) => i < a.Count && a[i] != null ? a[i].ToString() : "";
        string platform = Arg(0), name = Arg(1), password = Arg(2);
        Program.Log($"login platform={platform} name={name}");
        string refusal = platform != "local" ? "only the local platform's accounts can sign in here"
            : name.Trim().Length == 0 ? "account name is empty" : null;
        Profile p = refusal == null ? Profile.SignIn(name, password, out refusal) : null;
        if (p == null)
        {
            Send(-1, OpAnswer, new JsonArray(0, refusal).ToJsonString(Json.Options));
            return;
        }
        Profile = p;
        p.Session = this;
        var answer = new JsonArray(1,
            new JsonArray(0, p.Uid, p.UidKey, p.IsNew, 0, 0, p.CreateTs.ToString()),
            new JsonArray(0, p.Name));
        Send(-1, OpAnswer, answer.ToJsonString(Json.Options));
    }

    private void Rpc(int index, string func, string args)
    {
        string answer;
        if (Profile == null)
        {
            answer = new JsonArray(-4, "not signed in").ToJsonString(Json.Options);
        }
        else
        {
            JsonArray a;
            try { a = JsonNode.Parse(args) as JsonArray ?? new JsonArray(); }
            catch (Exception) { a = new JsonArray(); }
            answer = Handlers.Call(Profile, func, a);
        }
        Send(index, OpAnswer, answer);
    }

    /// <summary>A push (opcodes 2002-2999): the body is the raw string the client's handler reads.</summary>
    public void Push(int opcode, string body)
    {
        if (opcode is < 2002 or > 2999) throw new ArgumentOutOfRangeException(nameof(opcode), "pushes are 2002-2999");
        Send(0, opcode, body);
    }

    public void Send(int index, int opcode, string body)
    {
        byte[] frame = Framing.Build(index, opcode, body);
        try
        {
            lock (_writeLock) _stream.Write(frame);
        }
        catch (Exception e)
        {
            Program.Log("tcp send failed: " + e.Message);
        }
    }
}

/// <summary>
/// Chat (type 17): sub 1 asks for the history, sub 2 sends [channel, channel2, text]. Both are
/// answered with P_Chat messages on opcode 1021; a sent message goes to every signed-in session.
/// </summary>
public static class Chat
{
    private static readonly List<JsonObject> History = new();

    public static void Handle(Session s, PayloadReader r)
    {
        int sub = r.Int();
        if (sub == 1)
        {
            JsonObject[] old;
            lock (History) old = History.ToArray();
            foreach (var m in old)
            {
                var h = (JsonObject)m.DeepClone();
                h["isHistory"] = 1;
                s.Send(0, Session.OpChat, h.ToJsonString(Json.Options));
            }
            return;
        }
        if (sub != 2) return;
        int channel = r.Int(), channel2 = r.Int();
        string text = r.Str();
        var p = s.Profile;
        var msg = new JsonObject
        {
            ["msg"] = text, ["uname"] = p.Player["uname"]?.DeepClone(), ["mtype"] = 1,
            ["usex"] = p.Player["usex"]?.DeepClone(), ["ulevel"] = p.Player["ulevel"]?.DeepClone(),
            ["uoffice_lv"] = p.Player["uoffice_lv"]?.DeepClone(), ["channel"] = channel, ["channel2"] = channel2,
            ["ustate"] = p.Player["ustate"]?.DeepClone(), ["uid"] = p.Uid, ["face"] = "",
            ["world_pos"] = p.Player["castle_id"]?.DeepClone(), ["uchief"] = p.Player["uchief"]?.DeepClone(),
            ["uphoto"] = p.Player["uphoto"]?.DeepClone(), ["isHistory"] = 0, ["ts"] = Json.Now,
            ["vip"] = p.Player["vip"]?.DeepClone(), ["success"] = 1,
            ["data"] = new JsonObject { ["mtype"] = 1, ["planet_id"] = 0, ["mid"] = 0, ["type"] = 0, ["data"] = "" },
        };
        lock (History)
        {
            History.Add(msg);
            if (History.Count > 50) History.RemoveAt(0);
        }
        string body = msg.ToJsonString(Json.Options);
        foreach (var other in s.Server.Sessions()) other.Send(0, Session.OpChat, body);
    }
}
