// The stand-in game server: the HTTP part (server list, notice, version check), a tiny HTTP/1.1 over TcpListener.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;

namespace P16.GameServer;

/// <summary>
/// Answers GET &lt;any prefix&gt;/server_list.php?func=serverlist|servernews and
/// &lt;any prefix&gt;/update2.php?func=checkver (the client uses .../p16s/p16s_main/); anything else is 404.
/// One request per connection, answered with Connection: close.
/// </summary>
public sealed class HttpServer(IPAddress address, int port, TcpServer tcp, string news)
{
    private readonly TcpListener _listener = new(address, port);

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
                _ = Task.Run(() => Serve(c));
            }
        });
    }

    public void Stop() => _listener.Stop();

    private async Task Serve(TcpClient client)
    {
        using (client)
        {
            try
            {
                var stream = client.GetStream();
                var head = new StringBuilder();
                var buf = new byte[4096];
                while (!head.ToString().Contains("\r\n\r\n"))
                {
                    int n = await stream.ReadAsync(buf);
                    if (n <= 0) return;
                    head.Append(Encoding.ASCII.GetString(buf, 0, n));
                }
                string[] line = head.ToString().Split("\r\n")[0].Split(' ');
                var (status, body) = line.Length >= 2 ? Answer(line[0], line[1]) : (400, "bad request");
                Program.Log($"http {line[0]} {(line.Length > 1 ? line[1] : "")} -> {status}");
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                string reason = status == 200 ? "OK" : status == 404 ? "Not Found" : "Bad Request";
                string header = $"HTTP/1.1 {status} {reason}\r\nContent-Type: text/plain; charset=utf-8\r\n" +
                                $"Content-Length: {bytes.Length}\r\nConnection: close\r\n\r\n";
                await stream.WriteAsync(Encoding.ASCII.GetBytes(header));
                if (line[0] != "HEAD") await stream.WriteAsync(bytes);
            }
            catch (Exception e)
            {
                Program.Log("http error: " + e.Message);
            }
        }
    }

    private (int, string) Answer(string method, string target)
    {
        int q = target.IndexOf('?');
        string path = q < 0 ? target : target[..q];
        var query = System.Web.HttpUtility.ParseQueryString(q < 0 ? "" : target[(q + 1)..]);
        string func = query["func"];
        if (path.EndsWith("/server_list.php") && func == "serverlist") return (200, ServerList());
        if (path.EndsWith("/server_list.php") && func == "servernews") return (200, ServerNews());
        if (path.EndsWith("/update2.php") && func == "checkver") return (200, CheckVer(query["ver"]));
        return (404, "not found");
    }

    /// <summary>P_ServerList, read with JsonUtility: this server as the one entry, index "1".</summary>
    private string ServerList() => new JsonObject
    {
        ["serverlist"] = new JsonArray(new JsonObject
        {
            ["address"] = $"127.0.0.1:{tcp.Port}", ["index"] = "1", ["name"] = "Local",
            ["platform"] = "local", ["state"] = 1,
        }),
        ["news"] = news == null ? new JsonArray() : new JsonArray(NewsItem()),
        ["qq"] = 0,
    }.ToJsonString(Json.Options);

    /// <summary>P_ServerNotice {news:{news,is_force,news_id}}, fetched after a login answered -3.</summary>
    private string ServerNews() => new JsonObject { ["news"] = NewsItem() }.ToJsonString(Json.Options);

    private JsonObject NewsItem() => new() { ["news"] = news ?? "", ["is_force"] = 0, ["news_id"] = 1 };

    /// <summary>P_UpdateData, read with JsonUtility: an empty file list means no update.</summary>
    private static string CheckVer(string ver) => new JsonObject
    {
        ["data"] = "", ["force"] = 0, ["newver"] = ver ?? "", ["url_hotfix"] = "",
    }.ToJsonString(Json.Options);
}
