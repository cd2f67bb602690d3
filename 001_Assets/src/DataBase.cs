using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;

/// <summary>
/// Read access to the config database (sqlite-net): a table is read into its row class of the
/// same name, columns mapped by name to the class's public get/set properties.
/// </summary>
public static class DataBase
{
    private static SQLiteConnection _connection;

    /// <summary>
    /// Opens the writable copy of the database; a connection already open is kept.
    /// </summary>
    public static bool Connect()
    {
        if (_connection == null)
        {
            string path = FileStrategy.FindOrCopyDB(Config.DatabaseName);
            _connection = new SQLiteConnection(new SQLiteConnectionString(path,
                SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.FullMutex, true, Config.DataBasePassword));
        }
        return true;
    }

    public static void Close()
    {
        if (_connection != null)
        {
            _connection.Close();
            _connection = null;
        }
    }

    public static List<T> TableAsList<T>() where T : new()
    {
        return _connection.Table<T>().ToList();
    }

    /// <summary>
    /// A duplicate key throws. condition is empty at every caller and not used.
    /// </summary>
    public static Dictionary<K, T> TableAsDictionary<K, T>(Func<T, K> keySelector, string condition = "") where T : new()
    {
        return _connection.Table<T>().ToDictionary(keySelector);
    }

    public static List<T> Query<T>(string sql) where T : new()
    {
        return _connection.Query<T>(sql);
    }

    /// <summary>
    /// Every row of the table, column name to value as text (NULL as "").
    /// </summary>
    public static List<Dictionary<string, string>> TableAsCollection(string table)
    {
        var rows = new List<Dictionary<string, string>>();
        var stmt = SQLite3.Prepare2(_connection.Handle, "SELECT * FROM \"" + table.Replace("\"", "\"\"") + "\"");
        try
        {
            int columns = SQLite3.ColumnCount(stmt);
            while (SQLite3.Step(stmt) == SQLite3.Result.Row)
            {
                var row = new Dictionary<string, string>(columns);
                for (int i = 0; i < columns; i++)
                {
                    row[SQLite3.ColumnName16(stmt, i)] = SQLite3.ColumnString(stmt, i) ?? "";
                }
                rows.Add(row);
            }
        }
        finally
        {
            SQLite3.Finalize(stmt);
        }
        return rows;
    }
}
