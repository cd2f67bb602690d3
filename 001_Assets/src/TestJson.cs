/*
 * LitJson checks: parses a float property from a literal string, then serializes a JsonTest and
 * reads it back.
 */
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class TestJson
{
    void Test()
    {
    var a = "{\"pos\":1.22234}";
    JsonMapper.ToObject<J1>(a);
 
        var js = new JsonTest{id = 10, name = "hehe"};
        string jsonString = JsonMapper.ToJson(js);
        JsonMapper.ToObject<JsonTest>(jsonString);
        
        

    }

    public class JsonTest
    {
        public int id;
        public string name;
    }

    /// <summary>
    /// J1 maps pos through a property while JsonTest uses public fields, so both member styles are
    /// exercised.
    /// </summary>
    internal class J1
    {
        public float pos { get; set; }
    }
    
}
