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
/// answered with P_Chat messages on opcode 1021. Channel 1 is the faction chat (channel2 = the
/// faction; only its players see it), channel 100 the star broadcast, paid with one item 14001
/// (success 0 without one, and then only the sender gets it back); other channels reach everyone.
/// </summary>
public static class Chat
{
    private static readonly List<JsonObject> History = Handlers.ChatSeed();

    public static void Handle(Session s, PayloadReader r)
    {
        int sub = r.Int();
        var p = s.Profile;
        if (sub == 1)
        {
            JsonObject[] old;
            lock (History) old = History.Where(m => Sees(p, m)).ToArray();
            foreach (var m in old)
            {
                var h = m.DeepClone();
                h["isHistory"] = 1;
                s.Send(0, Session.OpChat, h.ToJsonString(Json.Options));
            }
            return;
        }
        if (sub != 2) return;
        int channel = r.Int(), channel2 = r.Int();
        string text = r.Str();
        JsonObject msg;
        bool paid;
        lock (p)
        {
            paid = channel != 100 || Handlers.ChatPay(p);
            msg = Message(p.Uid, p.Player, text, 1, channel, channel2);
        }
        msg["success"] = paid ? 1 : 0;
        if (paid) Post(s.Server, msg);
        else s.Send(0, Session.OpChat, msg.ToJsonString(Json.Options));
    }

    /// <summary>
    /// A P_Chat message of the player uid whose P_PlayerInfo is info (world_pos: the area of its castle).
    /// A card (type above 0) is clickable in the list: mid names a shared report, data carries the shared
    /// ship or scout report, planet a planet to jump to (_D_Talk.ClickMessage).
    /// </summary>
    public static JsonObject Message(int uid, JsonObject info, string text, int mtype, int channel, int channel2,
        int type = 0, int mid = 0, string data = "", int planet = 0) => new()
    {
        ["msg"] = text, ["uname"] = info["uname"]?.DeepClone(), ["mtype"] = mtype,
        ["usex"] = info["usex"]?.DeepClone(), ["ulevel"] = info["ulevel"]?.DeepClone(),
        ["uoffice_lv"] = info["uoffice_lv"]?.DeepClone(), ["channel"] = channel, ["channel2"] = channel2,
        ["ustate"] = info["ustate"]?.DeepClone(), ["uid"] = uid, ["face"] = "", ["world_pos"] = Area(N(info["castle_id"])),
        ["uchief"] = info["uchief"]?.DeepClone(), ["uphoto"] = info["uphoto"]?.DeepClone(), ["isHistory"] = 0,
        ["ts"] = Json.Now, ["vip"] = info["vip"]?.DeepClone(), ["success"] = 1,
        ["data"] = new JsonObject { ["mtype"] = mtype, ["planet_id"] = planet, ["mid"] = mid, ["type"] = type, ["data"] = data },
    };

    /// <summary>Keeps a message in the history (the last 50) and sends it to the signed-in players who see it.</summary>
    public static void Post(TcpServer server, JsonObject msg)
    {
        lock (History)
        {
            History.Add(msg);
            if (History.Count > 50) History.RemoveAt(0);
        }
        string body = msg.ToJsonString(Json.Options);
        foreach (var other in server?.Sessions() ?? [])
            if (Sees(other.Profile, msg)) other.Send(0, Session.OpChat, body);
    }

    /// <summary>The faction chat (channel 1) is its faction's (channel2) only.</summary>
    private static bool Sees(Profile p, JsonObject m) => N(m["channel"]) != 1 || N(m["channel2"]) == N(p.Player["ustate"]);

    /// <summary>The world area (0-24) of a planet id 1000000 + x*1000 + y (WorldPositionCul.GetAreaIndex).</summary>
    public static int Area(int planet) => 5 * ((planet / 1000 % 1000 - 1) / 100) + (planet % 1000 - 1) / 100;

    private static int N(JsonNode n) => n == null ? 0 : int.Parse(n.ToJsonString());
}
