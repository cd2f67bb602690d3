/*
 * Turns localization keys and server text into display strings on top of LangBase.Get. Keys are
 * trimmed, and database strings shaped like key_args{a,b} are translated part by part and
 * formatted. {key} placeholders are replaced only when they name a known term. Server error JSON
 * with text and args fields is unpacked before the same steps.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LitJson;
using UnityEngine;

public class Lang : LangBase
{
	/// <summary>
	/// Applied before the backslash removal in TranslateJsonString, which would otherwise leave
	/// these as plain letters.
	/// </summary>
	private static Dictionary<string, string> _replaceDic = new Dictionary<string, string>()
	{
		{"\\n","\n"},
		{"\\t","\t"},
		{"\\u201c","“"},
		{"\\u201d","”"}
	};

    public new static string Get(string Term)
    {
        return LangBase.Get(Term.Trim());
    }

    private static readonly Regex dbArgsKey = new Regex(@"^(.+?)_args\{(.+?)\}$");

    /// <summary>
    /// For k_hi_args{a, b}, the base term k_hi and the args a and b are each translated, then
    /// string.Format fills {0} and {1} in the base text; other strings are translated whole.
    /// Escaped \n and \t become real characters first.
    /// </summary>
    public static string TranslateFromDb(string str)
    {
        if (str == null)
        {
            return null;
        }
        // 如果是带参数的Key
        Match m1 = dbArgsKey.Match(str);
        if (m1.Success)
        {
            string baseText = Get(m1.Groups[1].Value.Trim().Replace("\\n", "\n").Replace("\\t", "\t"));
            string[] args = m1.Groups[2].Value.Split(',');
            for (int i = 0, cnt = args.Length; i < cnt; i++)
            {
                args[i] = Get(args[i].Trim().Replace("\\n", "\n").Replace("\\t", "\t"));
            }
            return string.Format(baseText, args);
        }
        // 不带参数
        return Get(str.Trim().Replace("\\n", "\n").Replace("\\t","\t"));
    }

    private static readonly Regex RegexKey = new Regex(@"\{([^\{\}]+?)\}");

    /// <summary>
    /// Placeholders that aren't known terms, such as {0}, survive for a later string.Format. The
    /// whole result is then looked up once more as a term, and the caller's string is updated
    /// through ref.
    /// </summary>
    public static string Translate(ref string msg)
    {
        MatchCollection mc = RegexKey.Matches(msg);
        for (int i = 0; i < mc.Count; i++)
        {
            Match m = mc[i];
            string origin = m.Value;
            if (origin.Length == 0)
            {
                continue;
            }

            string key = m.Groups[1].Value;
            if (!LangBase.HasKey(key))
            {
                continue;
            }
            string value = Get(key);
            msg = msg.Replace(origin, value);
        }

        return msg = Get(msg);
    }

    public static string Translate(string msg)
    {
        return Translate(ref msg);
    }
    
    /// <summary>
    /// Each argument is translated in place, changing the caller's array, before the translated
    /// message is formatted.
    /// </summary>
    public static string TranslateArgsText(ref string msg, string[] args)
    {
        if (args.Length == 0)
        {
            return Translate(ref msg);
        }

        string[] params_ = new string[args.Length];
        for (int i = 0; i < args.Length; i++)
        {
            params_[i] = Translate(ref args[i]);
        }
        return msg = string.Format(Translate(ref msg), params_);
    }

    private class P_FaultMsg
    {
        public string text;
        public string[] args;
    }

    /// <summary>
    /// If the cleaned string doesn't map to text and args, the catch translates the cleaned string
    /// as plain text.
    /// </summary>
    public static string TranslateJsonString(string jsonStr)
    {
        if (string.IsNullOrEmpty(jsonStr))
        {
            return jsonStr;
        }
        try
        {
		    foreach (KeyValuePair<string, string> keyValuePair in _replaceDic)
		    {
			    jsonStr = jsonStr.Replace(keyValuePair.Key, keyValuePair.Value);
		    }
		    jsonStr = jsonStr.Replace("\\", string.Empty);
		    P_FaultMsg r = JsonMapper.ToObject<P_FaultMsg>(jsonStr);
		    TranslateArgsText(ref r.text, r.args);
		    return r.text;
        }
        catch (Exception)
        {
			return Translate(ref jsonStr);
	    }
    }
}
