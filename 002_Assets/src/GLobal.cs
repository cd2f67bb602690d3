/*
 * Collects static helpers: screen density conversion, pointer-over-UI checks, time and
 * large-number formatting, coordinate extraction from ids, string splitting, curve interpolation,
 * recursive directory copy and delete, and blocking reads from streaming assets. The UI checks
 * share one static raycast list and the time formatters share one static StringBuilder. Each is
 * cleared at the start of a call, so nothing from an earlier call leaks into the next.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

using UnityEngine;

using UnityEngine.EventSystems;

public class GLobal
{
    static List<RaycastResult> _raycastResults = new List<RaycastResult>();

    public GLobal() { }

    public static float DipToPix(float dip)
    {
        // Scales by Screen.dpi over a 160 baseline, e.g. 10 dip at 320 dpi gives 20 px; a reported
        // dpi of 0 yields 0.
        return Screen.dpi / 160f * dip;
    }

    public static bool IsTouchOnUI()
    {
        // Raycasts through every raycaster of the current EventSystem at the mouse position; any
        // hit counts. With no EventSystem it returns false without raycasting.
        var e = EventSystem.current;

        if (e == null)
            return false;

        _raycastResults.Clear();

        PointerEventData ped = new PointerEventData(EventSystem.current);

        ped.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        e.RaycastAll(ped, _raycastResults);

        return _raycastResults.Count > 0;
    }

    public static bool IsTouchOnUI2_avoidWorldUI()
    {
        if (EventSystem.current == null) return false;
        _raycastResults.Clear();

        PointerEventData ped = new PointerEventData(EventSystem.current);

        ped.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        EventSystem.current.RaycastAll(ped, _raycastResults);

        if (_raycastResults.Count > 0)
        {
            foreach (var rr in _raycastResults)
            {
                // Only hits on layers below 20 count; a result list holding only layer 20 or
                // higher hits returns false.
                if (rr.gameObject.layer < 20)
                    return true;
            }
        }

        return false;
    }

    static readonly StringBuilder _stringBuilder = new StringBuilder(64);

	/// <summary>
	/// Leaves out zero units and pads units under ten. 3725 s gives "01h02min05sec", 60 s gives
	/// "01min" and 0 gives an empty string. With toDay, 90061 gives "1d01h01min01sec".
	/// </summary>
	public static string TimeFormat2(float ts, bool toDay = false)
	{
		_stringBuilder.Remove(0, _stringBuilder.Length);
		
		if (ts < 0f)
		{
			_stringBuilder.Append ("-");
			ts = -ts;
		}
		
		if (toDay)
		{
			int d = Mathf.FloorToInt(ts / 86400f);
			if (d > 0)
			{
				_stringBuilder.Append(d);
				_stringBuilder.Append( "d");
				ts %= 86400f;
			}
		}
		
		int h = Mathf.FloorToInt(ts / 3600f);
		if (h > 0)
		{
			if (h < 10)
				_stringBuilder.Append("0");
			_stringBuilder.Append(h);
			_stringBuilder.Append( "h");
		}
		ts %= 3600f;
		int m = Mathf.FloorToInt(ts / 60f);
		if (m > 0)
		{
			if (m < 10)
				_stringBuilder.Append("0");
			_stringBuilder.Append(m);
			_stringBuilder.Append( "min");
		}
		ts %= 60f;
		int s = Mathf.FloorToInt(ts);
		if (s > 0)
		{
			if (s < 10)
				_stringBuilder.Append("0");
			_stringBuilder.Append(s);
			_stringBuilder.Append( "sec");
		}
		
		return _stringBuilder.ToString();
	}

    /// <summary>
    /// Always prints hours and minutes as two-digit fields: 3725 s gives "01:02:05", or "01:02"
    /// with needSec false. Without toDay hours pass 24 (90000 gives "25:00:00"); with it 90061
    /// gives "1d 01:01:01".
    /// </summary>
    public static string TimeFormat(float ts, bool toDay = false, bool needSec = true)
    {
        _stringBuilder.Remove(0, _stringBuilder.Length);

        if (ts < 0)
        {
            _stringBuilder.Append("-");
            ts = -ts;
        }

        if (toDay)
        {
            int d = Mathf.FloorToInt(ts / 86400);
            if (d > 0)
            {
                _stringBuilder.Append(d);
                _stringBuilder.Append("d");

                _stringBuilder.Append(" ");

                ts %= 86400;
            }
        }

        int h = Mathf.FloorToInt(ts / 3600);
        if (h < 10)
            _stringBuilder.Append("0");
        _stringBuilder.Append(h);

        _stringBuilder.Append(":");

        ts %= 3600;
        int m = Mathf.FloorToInt(ts / 60);
        if (m < 10)
            _stringBuilder.Append("0");
        _stringBuilder.Append(m);
        if (needSec)
        {
            _stringBuilder.Append(":");
            ts %= 60;
            int s = Mathf.FloorToInt(ts);
            if (s < 10)
                _stringBuilder.Append("0");

            _stringBuilder.Append(s);
        }
        return _stringBuilder.ToString();
    }


    //百万千万 这种的
    public static string NumFormat_3(long num)
    {
        string ret = string.Empty;

        // Switches unit once the value reaches it, with two decimals: 1500 gives "1.50K" and
        // 2500000 gives "2.50M". Values below 1000, negatives included, print in full.
        if (num >= 1000000000)
        {
            ret = string.Format("{0:.00}B", num / 1000000000f);
        }
        else if (num >= 1000000)
        {
            ret = string.Format("{0:.00}M", num / 1000000f);
        }
        else if (num >= 1000)
        {
            ret = string.Format("{0:.00}K", num / 1000f);
        }
        else
        {
            ret = num + string.Empty;
        }

        return ret;
    }

    public static string NumFormat_2(long num)
    {
        string ret = string.Empty;

        // Switches only at a hundred of a unit and truncates by integer division: 99999 stays
        // "99999", 123456 gives "123K".
        if (num >= 100000000000L)
        {
            ret = string.Format("{0}B", num / 1000000000);
        }
        else if(num >= 100000000)
        {
            ret = string.Format("{0}M", num / 1000000);
        }
        else if (num >= 100000)
        {
            ret = string.Format("{0}K", num / 1000);
        }
        else
        {
            ret = num + string.Empty;
        }

        return ret;
    }

    public static string NumFormat(long num)
    {
        string ret = string.Empty;

        // Like NumFormat_2 but switching at ten of each unit: 12345 gives "12K".
        if (num >= 10000000000L)
        {
            ret = string.Format("{0}B", num / 1000000000);
        }
        else if (num >= 10000000)
        {
            ret = string.Format("{0}M", num / 1000000);
        }
        else if (num >= 10000)
        {
            ret = string.Format("{0}K", num / 1000);
        }
        else
        {
            ret = num + string.Empty;
        }

        return ret;
    }

    public static string NumFormatRes(long num)
    {
        string ret = string.Empty;

        // Has no K tier, so values under 10000000 print in full.
        if (num >= 10000000000L)
        {
            ret = string.Format("{0}B", num / 1000000000);
        }
        else if (num >= 10000000)
        {
            ret = string.Format("{0}M", num / 1000000);
        }
        else
        {
            ret = num + string.Empty;
        }

        return ret;
    }


    private const int Billon = 1000000000;
    private const int Millon = 1000000;
    private const int Kilo = 1000;

    public static Vector2 GetCoordByCastleId(int castleId)
    {
        Vector2 pos;

        // Keeps the low six decimal digits, x taking the upper three and y the lower three.
        // 12345678 gives m 345678, so x is 345 and y is 678.
        int m = castleId % Millon;
        pos.x = (int)(m / 1000f);
        pos.y = m % Kilo;

        return pos;
    }

    /// <summary>
    /// 解析
    /// </summary>
    public static string[] ParseWithMark(string str, char mark)
    {
        // Null or empty input gives an empty array, where Split alone would give one empty
        // element.
        if (string.IsNullOrEmpty(str))
            return new string[0];

        return str.Split(mark);
    }

    public static string[][] ParseWithMarks(string str, char mark1, char mark2)
    {
        // "a,b;c" with ';' then ',' gives [["a","b"],["c"]]. There is no null check, and "" yields
        // one row holding one empty field.
        var strs = str.Split(mark1);
        var len = strs.Length;
        var ret = new string[len][];
        for (var i = 0; i < strs.Length; i++)
        {
            var tempString = strs[i].Split(mark2);

            ret[i] = tempString;
        }

        return ret;
    }

    public static bool IsShip(int id)
    {
        return id > 10000000;
    }

    public static Vector3 CatmullRom(Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4, float t)
    {
        // Uniform Catmull-Rom: t 0 returns p2 and t 1 returns p3, with p1 and p4 shaping the end
        // tangents.
        return 0.5f * (
                (2f * p2) +
                (-p1 + p3) * t +
                (2f * p1 - 5f * p2 + 4f * p3 - p4) * Mathf.Pow(t, 2f) +
                (-p1 + 3f * p2 - 3f * p3 + p4) * Mathf.Pow(t, 3f)
               );
    }

    public static Vector3 Bezier2(Vector3 startPos, Vector3 controlPos, Vector3 endPos, float t)
    {
        // At t 0.5 this is 0.25 start + 0.5 control + 0.25 end.
        return (1 - t) * (1 - t) * startPos + 2 * t * (1 - t) * controlPos + t * t * endPos;
    }

    public static Vector3 Bezier3(Vector3 startPos, Vector3 controlPos1, Vector3 controlPos2, Vector3 endPos, float t)
    {
        var time = 1 - t;

        return time * time * time * startPos + 3 * t * time * time * controlPos1 + 3 * t * t * time * controlPos2 + t * t * t * endPos;
    }

    public static float GetMoveTimeSqr(float distance, float acc)
    {
        // From distance = ½·acc·t² this returns t², not t: distance 50 and acc 4 give 25, a time
        // of 5. acc 0 gives infinity, or NaN when distance is also 0.
        return 2 * distance / acc;
    }

	public static void DeleteDir(string path)
	{
		DirectoryInfo fromDir = new DirectoryInfo(path);
		if (fromDir.Exists)
			fromDir.Delete (true);
	}
	
    /// <summary>
    /// Merges into the destination, overwriting same-named files and keeping extra ones. The
    /// destination root is not created here, so it must exist before top-level files are copied.
    /// </summary>
    public static void CopyDir(string from, string to)
    {
        DirectoryInfo fromDir = new DirectoryInfo(from);

        DirectoryInfo toDir = new DirectoryInfo(to);

        DoCopyDir(fromDir, toDir.FullName);
    }

    static void DoCopyDir(DirectoryInfo fromDir, string toPath)
    {
        DirectoryInfo[] dirs = fromDir.GetDirectories();

        foreach (DirectoryInfo dir in dirs)
        {
            if (!dir.Exists)
                continue;

            string temppath = Path.Combine(toPath, dir.Name);
            Directory.CreateDirectory(temppath);

            DoCopyDir(dir, temppath);
        }

        //get list of files
        FileInfo[] files = fromDir.GetFiles();
        foreach (FileInfo file in files)
        {
            string temppath = Path.Combine(toPath, file.Name);
            file.CopyTo(temppath, true);
        }
    }

    /// <summary>
    /// With mustHave false a missing or failed file returns null instead of throwing.
    /// </summary>
    public static byte[] LoadFileFromStreamingAssets(string fileName, bool mustHave = true)
    {
        var path = Path.Combine(Application.streamingAssetsPath, fileName);

        byte[] data = null;

        if (path.Contains("://"))
        {
            var www = new WWW(path);
            while (!www.isDone) { }
            if(www.error != null)
            {
                if(mustHave)
                    throw new System.Exception(www.error);
            }
            else
            {
                data = www.bytes;
            }
        }
        else
        {
            if (File.Exists(path))
            {
                data = File.ReadAllBytes(path);
            }
            else
            {
                var error = string.Format("The file {0} is not exists", path);
                if(mustHave)
                    throw new System.Exception(error);
            }
        }

        return data;
    }

    public static string LoadFileTextFromStreamingAssets(string fileName, bool mustHave = true)
    {
        var path = Path.Combine(Application.streamingAssetsPath, fileName);

        string data = null;

        if (path.Contains("://"))
        {
            var www = new WWW(path);
            while (!www.isDone) { }
            if (www.error != null)
            {
                if (mustHave)
                    throw new System.Exception(www.error);
            }
            else
            {
                data = www.text;
            }
        }
        else
        {
            if (File.Exists(path))
            {
                data = File.ReadAllText(path);
            }
            else
            {
                var error = string.Format("The file {0} is not exists", path);
                if (mustHave)
                    throw new System.Exception(error);
            }
        }

        return data;
    }
}
