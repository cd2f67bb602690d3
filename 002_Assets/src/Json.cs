/*
 * Serialises its arguments as one JSON array through LitJson, reusing a static ArrayList cleared
 * per call.
 */
using System.Collections;
using LitJson;

public class Json
{
    readonly static ArrayList _arrayList = new ArrayList(32);

    public Json() {}

    public static string ToJsonString(params object[] objs)
    {
        _arrayList.Clear();

        for (var i = 0; i < objs.Length; i++)
        {
            _arrayList.Add(objs[i]);
        }

        return JsonMapper.ToJson(_arrayList);
    }
}
