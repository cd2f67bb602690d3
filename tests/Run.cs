using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;

// Test helper: the stand-in server and the start, run as their README says, as separate programs.
public sealed class Run : IDisposable
{
    static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
    static readonly string Config = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
    static string Dll(string project, string name) => Path.Combine(Root, project, "bin", Config, "net10.0", name + ".dll");

    Process _server;
    public int HttpPort, TcpPort;
    public readonly string Data = Path.Combine(Path.GetTempPath(), "p16-test-" + Guid.NewGuid().ToString("N"));
    public readonly StringBuilder ServerLog = new StringBuilder();

    /// The stand-in server with the given settings besides its ports (e.g. "--level 40", "--map-step 50").
    public static Run WithServer(params string[] settings)
    {
        var run = new Run();
        var psi = new ProcessStartInfo("dotnet", "\"" + Dll("stubs/GameServer", "GameServer") + "\" --http 0 --tcp 0 " + string.Join(" ", settings)) { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
        run._server = Process.Start(psi);
        string line;
        while ((line = run._server.StandardOutput.ReadLine()) != null && !line.StartsWith("listening")) { }
        var p = line.Split(' ', ':');
        run.HttpPort = int.Parse(p[3]);
        run.TcpPort = int.Parse(p[6]);
        new System.Threading.Thread(() =>
        {
            string l;
            while ((l = run._server.StandardOutput.ReadLine()) != null) lock (run.ServerLog) run.ServerLog.AppendLine(l);
        }) { IsBackground = true }.Start();
        return run;
    }

    public static Run WithoutServer() => new Run { HttpPort = 1 };

    /// Runs the start with the commands (a quit is added) and gives back all it printed; "stop server" among them stops the
    /// server there, "server COMMAND" types the command into the server's console there.
    public string Client(params string[] commands)
    {
        var psi = new ProcessStartInfo("dotnet", "\"" + Dll("start", "Start") + "\" --data \"" + Data + "\"")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false
        };
        psi.Environment["P16_SERVER_URL"] = "http://127.0.0.1:" + HttpPort;
        var client = Process.Start(psi);
        var output = new StringBuilder();
        client.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
        client.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
        client.BeginOutputReadLine();
        client.BeginErrorReadLine();
        int sent = 0;
        foreach (var c in commands)
        {
            if (c != "stop server" && !c.StartsWith("server ")) { client.StandardInput.WriteLine(c); sent++; continue; }
            // once the client has run all commands before this one
            while (!client.HasExited) { lock (output) if (output.ToString().Split("\n> ").Length > sent) break; Thread.Sleep(100); }
            if (c == "stop server") _server.Kill(); else _server.StandardInput.WriteLine(c.Substring(7));
        }
        client.StandardInput.WriteLine("quit");
        if (!client.WaitForExit(300000)) client.Kill();
        client.WaitForExit();
        lock (output) return output.ToString();
    }

    /// The commands that bring a new account from the login screen into the city (as CityTests), then the given ones.
    public static string[] IntoCity(string account, params string[] then)
    {
        var c = new System.Collections.Generic.List<string> { "wait 3", "type AccountField " + account, "type PasswordField pw", "click _btnLogin",
            "click _btnStartGame", "wait 10", "click _btnSkip", "wait 5", "click IntoGameButton", "wait 15" };
        c.AddRange(then);
        return c.ToArray();
    }

    public void Dispose()
    {
        if (_server != null && !_server.HasExited) _server.Kill();
        if (Directory.Exists(Data)) Directory.Delete(Data, true);
    }
}
