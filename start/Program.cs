// The start: `dotnet run --project start -- [--server URL] [--data DIR] [--fresh]`, then typed commands.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length == 3 && args[0] == "--make-db") return MakeDb(args[1], args[2]);
        string server = Environment.GetEnvironmentVariable("P16_SERVER_URL") ?? "http://127.0.0.1:8080";
        string data = Path.Combine(AppContext.BaseDirectory, "PersistentData");
        bool fresh = false;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--server") server = args[++i];
            else if (args[i] == "--data") data = args[++i];
            else if (args[i] == "--fresh") fresh = true;
        }
        if (fresh && Directory.Exists(data)) Directory.Delete(data, true);

        var commands = new BlockingCollection<string>();
        new Thread(() => { string l; while ((l = Console.ReadLine()) != null) commands.Add(l); commands.Add("quit"); }) { IsBackground = true }.Start();

        Boot.Start(data, server);
        while (!Engine.QuitRequested)
        {
            Engine.Step(Boot.Step);
            Thread.Sleep((int)(Boot.Step * 1000));
            if (commands.TryTake(out var line))
            {
                Console.WriteLine(Boot.Command(line, true));
                Console.WriteLine("> ");
            }
        }
        Environment.Exit(0); // the process ends as the engine's would, with the sockets' threads in it
        return 0;
    }

    /// <summary>The build step: runs the config SQL text into a fresh SQLite file (StreamingAssets/p16.db).</summary>
    static int MakeDb(string sql, string db)
    {
        File.Delete(db);
        using (var c = new SQLite.SQLiteConnection(db))
        {
            if (SQLitePCL.raw.sqlite3_exec(c.Handle, "BEGIN;" + File.ReadAllText(sql) + "\nCOMMIT;") == 0) return 0;
            Console.Error.WriteLine(sql + ": " + SQLite.SQLite3.GetErrmsg(c.Handle));
        }
        File.Delete(db);
        return 1;
    }
}
