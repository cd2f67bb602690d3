// Stand-in game server: the config data (the client's p16.sql, loaded into an in-memory SQLite database).
using SQLite;

public static class Config
{
    static SQLiteConnection _db;

    /// <summary>The config database; rows map by column name, e.g. Db.Query&lt;Row&gt;("select * from cfg_lv_building where type = ?", t).</summary>
    public static SQLiteConnection Db
    {
        get
        {
            if (_db != null) return _db;
            var db = new SQLiteConnection(":memory:");
            SQLitePCL.raw.sqlite3_exec(db.Handle, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "p16.sql")));
            return _db = db;
        }
    }
}
