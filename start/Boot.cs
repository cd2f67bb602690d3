// The start's work, in the engine's place: data folders, the boot scene's objects, the frame loop,
// the printed screen and a person's input (used by Program and by the tests).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Boot
{
    public const float Step = 1f / 30;

    /// Sets the data folders and builds what the Login scene holds (again each time the game loads it).
    public static void Start(string persistentDir, string serverUrl)
    {
        foreach (var line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "prefabs.txt")))
        {
            var p = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0 || p[0].StartsWith("#")) continue;
            if (!p[0].EndsWith("/")) Engine.PrefabScripts[p[0]] = p.Skip(1).ToArray();
            else foreach (var child in p.Skip(1)) if (!Engine.PrefabScripts.ContainsKey(p[0] + child)) Engine.PrefabScripts[p[0] + child] = new string[0];
        }
        Application.persistentDataPath = persistentDir;
        Application.streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        Directory.CreateDirectory(persistentDir);
        if (!string.IsNullOrEmpty(serverUrl)) Environment.SetEnvironmentVariable("P16_SERVER_URL", serverUrl);
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) => { if (scene.name == "Login") LoginScene(); };
        LoginScene();
    }

    /// The Login scene: the camera, the event system, the login background and `Main`
    /// (with __Game__, SDKInterface, _JDHttp and the child pfb_Network).
    static void LoginScene()
    {
        new GameObject("Main Camera").AddComponent<Camera>().tag = "MainCamera";
        var events = new GameObject("EventSystem");
        events.AddComponent<EventSystem>();
        events.AddComponent<StandaloneInputModule>();
        new GameObject("LoginBg").AddComponent<_LoginBg>();

        var main = new GameObject("Main");
        main.AddComponent<SDKInterface>();
        main.AddComponent<_JDHttp>();
        var network = new GameObject("pfb_Network");
        network.AddComponent<_JDSocketManager>();
        network.transform.SetParent(main.transform, false);
        // The desktop's platform (the Android and iOS platforms need their device SDKs); it looks up Main.
        PlatformSdk.Switch(PlatformType.Local);
        // __Game__ gets its scene-serialized fields before its Awake.
        main.SetActive(false);
        var game = main.AddComponent<__Game__>();
        Set(game, "_fpsCounter", Engine.Placeholder("pfb_FpsCounter", typeof(GameObject)));
        Set(game, "_assetManager", Engine.Placeholder("pfb_AssetsManager", typeof(GameObject)));
        main.SetActive(true);
    }

    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// Runs frames for the given game time; in real time when asked (a person), else without waiting (tests).
    public static void Run(float seconds, bool realTime = false)
    {
        for (float t = 0; t < seconds && !Engine.QuitRequested; t += Step)
        {
            Engine.Step(Step);
            if (realTime) System.Threading.Thread.Sleep((int)(Step * 1000));
        }
    }

    /// Runs frames until the condition holds or the game time runs out; true when it held.
    public static bool RunUntil(Func<bool> done, float seconds = 30)
    {
        for (float t = 0; t < seconds && !Engine.QuitRequested; t += Step)
        {
            if (done()) return true;
            Engine.Step(Step);
            System.Threading.Thread.Sleep(1);
        }
        return done();
    }

    static IEnumerable<Transform> Active(Transform t)
    {
        if (!t.gameObject.activeInHierarchy) yield break;
        yield return t;
        for (int i = 0; i < t.childCount; i++)
            foreach (var c in Active(t.GetChild(i))) yield return c;
    }

    public static IEnumerable<Transform> Shown()
    {
        return Engine.Roots().SelectMany(r => Active(r.transform));
    }

    public static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    /// The screen a person would see: each active object with a text, button, input, toggle or slider.
    public static string Screen()
    {
        var sb = new StringBuilder();
        foreach (var t in Shown())
        {
            var parts = new List<string>();
            // Components are read without GetComponent<T>, which adds a missing one inside a placeholder.
            var comps = t.GetComponents<Component>();
            var text = comps.OfType<Text>().FirstOrDefault();
            if (text != null && text.enabled && !string.IsNullOrEmpty(text.text)) parts.Add("\"" + text.text.Replace("\n", "\\n") + "\"");
            var button = comps.OfType<Button>().FirstOrDefault();
            if (button != null) parts.Add(button.interactable ? "[button]" : "[button, off]");
            var input = comps.OfType<InputField>().FirstOrDefault();
            if (input != null) parts.Add("[input: " + input.text + "]");
            var toggle = comps.OfType<Toggle>().FirstOrDefault();
            if (toggle != null) parts.Add(toggle.isOn ? "[x]" : "[ ]");
            var slider = comps.OfType<Slider>().FirstOrDefault();
            if (slider != null) parts.Add("[slider " + slider.value.ToString("0.##") + "]");
            if (parts.Count > 0) sb.Append(PathOf(t)).Append(' ').AppendLine(string.Join(" ", parts));
        }
        return sb.ToString();
    }

    /// An active object by its path, or by the end of its path, or by the text it (or a child) shows.
    public static GameObject Find(string what)
    {
        var shown = Shown().ToList();
        var t = shown.FirstOrDefault(x => PathOf(x) == what)
            ?? shown.LastOrDefault(x => PathOf(x).EndsWith("/" + what))
            ?? shown.LastOrDefault(x => x.GetComponents<Component>().Any(c => c is Selectable || c is IPointerClickHandler)
                && x.GetComponentsInChildren<Text>().Any(tx => tx.text == what));
        return t == null ? null : t.gameObject;
    }

    /// One typed command: click PATH|TEXT, tap PATH|TEXT|X Y, type PATH TEXT, key escape, wait SECONDS, screen, quit.
    public static string Command(string line, bool realTime = false)
    {
        var words = line.Trim().Split(new[] { ' ' }, 2);
        var arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                var go = Find(arg);
                if (go == null) return "not shown: " + arg;
                // A model (a building, a ship) takes the mouse messages that the engine's collider raycast sends.
                if (go.GetComponents<MonoBehaviour>().Any(m => m.GetType().GetMethod("OnMouseUpAsButton", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null))
                {
                    go.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
                    go.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
                    go.SendMessage("OnMouseUpAsButton", null, SendMessageOptions.DontRequireReceiver);
                }
                else UIInput.Click(go);
                break;
            case "tap":
                // The pointer pressed and released at a screen point "X Y", or over a shown object (a path, its end or its
                // text) as the main camera sees it: what reads Input (a map's touch handler) takes it.
                var xy = arg.Split(' ');
                Vector3 at;
                if (xy.Length == 2 && float.TryParse(xy[0], out var x) && float.TryParse(xy[1], out var y)) at = new Vector3(x, y, 0);
                else
                {
                    var obj = Find(arg) ?? Shown().LastOrDefault(s => s.GetComponents<Component>().OfType<Text>().Any(tx => tx.text == arg))?.gameObject;
                    if (obj == null) return "not shown: " + arg;
                    at = Camera.main.WorldToScreenPoint(obj.transform.position);
                }
                Input.mousePosition = at;
                Input.SetMouseButton(0, true);
                Engine.Step(Step);
                Input.SetMouseButton(0, false);
                break;
            case "type":
                var sp = arg.Split(new[] { ' ' }, 2);
                var field = Find(sp[0]);
                if (field == null) return "not shown: " + sp[0];
                UIInput.Type(field, sp.Length > 1 ? sp[1] : "");
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(arg, true));
                break;
            case "wait":
                Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture), realTime);
                return Screen();
            case "quit":
                Application.Quit();
                return "";
            case "screen":
                return Screen();
            default:
                return "commands: click PATH|TEXT, tap PATH|TEXT|X Y, type PATH TEXT, key escape, wait SECONDS, screen, quit";
        }
        Run(0.5f, realTime);
        return Screen();
    }
}
