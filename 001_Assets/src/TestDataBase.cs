/*
 * Database exercise that connects, reads cfg_act as a list and as a dictionary keyed by aid, and
 * gathers field strings containing Chinese characters before closing the connection. The gathering
 * step walks every sqlite table except cfg_sound and cfg_rebel_chapter. It keeps each distinct
 * value that has at least one such character in _dbStrings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;


public class TestDataBase
{
    public static void Test()
    {
        DataBase.Connect();

        var result = DataBase.TableAsList<cfg_act>();
        foreach (var r in result)
        {
        }

        var dic = DataBase.TableAsDictionary<int, cfg_act>(cfg_act=>cfg_act.aid);
        foreach (var v in dic.Values)
        {
        }

        LoadStringInDb();
        DataBase.Close();
    }

    public class TableName
    {
        public string name { get; set; }
    }

    private static readonly List<String> _dbStrings = new List<string>();
    /// <summary>
    /// Matches one character from U+4E00 to U+9FA5, the common CJK unified ideograph range, so a
    /// single such character anywhere in a value is a match.
    /// </summary>
    private static readonly Regex _chineseRegex = new Regex(@"[\u4e00-\u9fa5]");
    
    static void LoadStringInDb()
    {
        // Clearing first makes each call rebuild the list instead of appending to the strings from
        // the previous call.
        _dbStrings.Clear();
        // This method connects by itself and does nothing more if Connect returns false.
        if (DataBase.Connect())
        {
            // sqlite_master lists schema objects. type='table' keeps only tables, and the names
            // come back sorted.
            var tables = DataBase.Query<TableName>("SELECT name FROM sqlite_master WHERE type='table' order by name");
            for (int i = 0; i < tables.Count; i++)
            {
                var table = tables[i];
                if (table.name == "cfg_sound" || table.name == "cfg_rebel_chapter")
                {
                    continue;
                }
                var rows = DataBase.TableAsCollection(string.Format(table.name));
                for (int j = 0; j < rows.Count; j++)
                {
                    var fields = rows[j];
                    foreach (var v in fields.Values)
                    {
                        // Contains scans the list linearly, so each check costs more as more
                        // strings are collected.
                        if (_chineseRegex.IsMatch(v) && !_dbStrings.Contains(v))
                        {
                            _dbStrings.Add(v);
                        }
                    }
                }
            }
        }
    }
}
