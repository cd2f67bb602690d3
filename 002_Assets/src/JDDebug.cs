/*
 * Collects debugging helpers, starting with a recursive dumper that renders an object as indented
 * text in one shared static StringBuilder. A table of start times, indexed by slot, measures
 * elapsed real time. Error turns a format string into a thrown exception. DumpAsString resets the
 * buffer, writes a header and hands off to DoDump, which recurses through lists, dictionaries and
 * public fields.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;

public class JDDebug
{
    /// <summary>
    /// 开启外部 log
    /// </summary>
    public static bool EnableLog = false;

    static bool _hasInited;
    public static void Init()
    {
        if (_hasInited)
        {
            return;
        }
        _hasInited = true;
    }

    /// <summary>
    /// Shared by every dump: DumpAsString empties it first and copies it out with ToString, so each
    /// returned string is independent of later dumps.
    /// </summary>
    static StringBuilder _text = new StringBuilder(string.Empty, 1024);

    private static void AppendIndent(int nest)
    {
        _text.Append(' ', nest * 2);
    }

    /// <summary>
    /// indent counts nesting in steps of two, and AppendIndent doubles it into spaces; needIndent
    /// is false when the value follows a "key = " prefix on the current line. For a List&lt;int&gt;
    /// {5, 7} at indent 2, the output is four spaces and "[". Then "0 = 5" and "1 = 7" follow, each
    /// after eight spaces. Last come four spaces and "]".
    /// </summary>
    private static void DoDump(object obj, int indent = 2, bool needIndent = true)
    {
        if (obj == null)
        {
            if (needIndent)
            {
                AppendIndent(indent);
            }
            _text.Append("null");
            _text.Append("\n");
            return;
        }
        var type = obj.GetType();
        // Structs take this branch too, so their fields are not expanded and only their ToString
        // text appears.
        if (obj is ValueType || obj is string)
        {
            if(needIndent)
            {
                AppendIndent(indent);
            }
            _text.Append(obj);
            _text.Append("\n");
        }
        else if (obj is System.Collections.IList)
        {
            var list = obj as System.Collections.IList;
            if (needIndent)
            {
                AppendIndent(indent);
            }
            indent += 2;
            _text.Append("[\n");
            for (int i = 0, max = list.Count; i < max; ++i)
            {
                AppendIndent(indent);
                _text.Append(i);
                _text.Append(" = ");
                DoDump(list[i], indent, false);
            }
            indent -= 2;

            AppendIndent(indent);
            _text.Append("]\n");
        }
        else if (obj is System.Collections.IDictionary)
        {
            if (needIndent)
            {
                AppendIndent(indent);
            }
            var dict = obj as System.Collections.IDictionary;
            indent += 2;
            _text.Append(string.Format("<{0}>", type.Name));
            _text.Append("{\n");
            foreach (var key in dict.Keys)
            {
                AppendIndent(indent);
                _text.Append(key);
                _text.Append(" = ");
                DoDump(dict[key], indent, false);
            }
            indent -= 2;
            AppendIndent(indent);
            _text.Append("}\n");
        }
        else if (type.IsClass)
        {
            if (needIndent)
            {
                AppendIndent(indent);
            }
            indent += 2;
            _text.Append(string.Format("<{0}>", type.Name));
            // Type.GetFields() without binding flags returns public fields only, so non-public
            // state never appears in the dump.
            var fields = type.GetFields();
            if (fields.Length > 0)
            {
                _text.Append("{\n");
                foreach (var f in fields)
                {
                    AppendIndent(indent);
                    _text.Append(f.Name);
                    _text.Append(" = ");
                    DoDump(f.GetValue(obj), indent, false);
                }
                indent -= 2;
                AppendIndent(indent);
                _text.Append("}\n");
            }
            else
            {
                // With no public fields, the object's ToString text is printed inside braces on
                // one line.
                _text.Append("{ ");
                _text.Append(obj);
                _text.Append(" }\n");
            }
        }
        else
        {
            _text.Append(obj);
        }
    }

    public static string DumpAsString(object obj, string hint = "")
    {
        // Interpreted instances and cross-binding adaptors get this fixed reply instead of a
        // reflection dump.
        if(obj is ILTypeInstance || obj is CrossBindingAdaptorType)
        {
            return "dll code use Dumper.dump instead!";
        }
        _text.Remove(0, _text.Length);
        _text.Append("Dump: ");
        _text.Append(hint);
        _text.Append("\n{\n");
        DoDump(obj);
        _text.Append("}");
        return _text.ToString();
    }

    public static void Dump(object obj, string hint = "")
    {
    }

    static float[] _time = new float[16];
    public static void TimeStart(int index)
    {
        // Doubles the array until the slot fits, keeping earlier start times: index 40 with 16
        // slots grows to 32 and then to 64.
        while (index >= _time.Length)
        {
            var tempTime = new float[_time.Length * 2];
            _time.CopyTo(tempTime, 0);
            _time = tempTime;
        }

        _time[index] = Time.realtimeSinceStartup;
    }

    public static float TimeEnd(int index, string msg = "")
    {
        // Returns seconds since TimeStart stored this slot; a slot that was never started still
        // holds 0, giving the time since startup.
        var delta = Time.realtimeSinceStartup - _time[index];
        return delta;
    }

    public static void Error(string msg, params object[] p)
    {
        throw new Exception(string.Format(msg, p));
    }
}
