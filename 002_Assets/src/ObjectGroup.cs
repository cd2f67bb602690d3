/*
 * Looks up UI objects under this GameObject by name and caches them in one dictionary. The
 * serialized reference and injection lists are loaded into the dictionary on the first Get or Ref.
 * After that, Get returns a GameObject from the cache or from a depth-first search of descendants
 * that does not enter children carrying their own ObjectGroup, then fetches and caches the
 * requested component from it. Ref only reads the dictionary and never searches, so it sees only
 * serialized entries and what Get has already cached.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class ObjectGroup : MonoBehaviour
{
    private static readonly Type TypeGo = typeof(GameObject);  
    private bool inited;

    [SerializeField]
    private List<Injection> _injections;

    [SerializeField]
    private List<Reference> _references;

    /// <summary>
    /// GameObjects are keyed by their plain name, and components by name plus "[" plus type name,
    /// e.g. "Title[Text" for Get&lt;Text&gt;("Title").
    /// </summary>
    private readonly Dictionary<string, UnityEngine.Object> _dicObj = new Dictionary<string, UnityEngine.Object>();

    private void Init()
    {
        inited = true;

        if (_references != null)
        {
            foreach (var reference in _references)
            {
                if (!string.IsNullOrEmpty(reference.name) && reference.value != null)
                {
                    // Dictionary.Add throws ArgumentException if a name repeats, whether within
                    // one list or across both lists.
                    _dicObj.Add(reference.name, reference.value);
                }
            }
        }

        if (_injections == null)
            return;

        foreach (var injection in _injections)
        {
            if (!string.IsNullOrEmpty(injection.name) && injection.value != null)
            {
                _dicObj.Add(injection.name, injection.value);
            }
        }
    }

    public T Get<T>(string objName) where T : UnityEngine.Object
    {
        if (!inited)
        {
            Init();
        }

        Type t = typeof(T);

        string goINameKey = GetGameObjectName(objName);
        GameObject go;
        if (_dicObj.ContainsKey(goINameKey))
        {
            // Names used with Get must hold GameObjects at this key; a Reference of another type
            // stored under the same name makes this cast throw.
            go = (GameObject)_dicObj[goINameKey];
        }
        else
        {
            go = SeekWithRecord(objName);
        }
        if (go == null)
        {
            return null;
        }
        if (t == TypeGo)
        {
            return go as T;
        }

        string objInterName = GetInterName<T>(objName);
        if (_dicObj.ContainsKey(objInterName))
        {
            return (T)_dicObj[objInterName];
        }

        // A missing component is not cached, so each later call for it repeats GetComponent.
        T component = go.GetComponent<T>();
        if (component == null)
        {
            return null;
        }
        _dicObj.Add(objInterName, component);

        return component;
    }

    // Public Method
    public GameObject GetGO(string objName)
    {
        return Get<GameObject>(objName);
    }

    public Text Text(string objName)
    {
        return Get<Text>(objName);
    }

    public Image Image(string objName)
    {
        return Get<Image>(objName);
    }

    public Button Button(string objName)
    {
        return Get<Button>(objName);
    }

    public Transform Transform(string objName)
    {
        return Get<Transform>(objName);
    }

    public GameObject this[string objName]
    {
        get { return Get<GameObject>(objName); }
    }

    /// <summary>
    /// Returns null when the name is absent or when the stored object is not a T.
    /// </summary>
    public T Ref<T>(string objName) where T : UnityEngine.Object
    {
        if (!inited)
        {
            Init();
        }
        UnityEngine.Object @object;
        _dicObj.TryGetValue(objName, out @object);
        return @object as T;
    }

    public Sprite Sprite(string objName)
    {
        return Ref<Sprite>(objName);
    }

    /// <summary>
    /// Only successful lookups are recorded; a name that is not found is searched for again on
    /// every call.
    /// </summary>
    private GameObject SeekWithRecord(string objName)
    {
        GameObject objNode = SeekChildWithName(this.gameObject, objName);
        if (objNode == null)
        {
            return null;
        }
        string goINameKey = GetGameObjectName(objName);
        _dicObj.Add(goINameKey, objNode);
        return objNode;
    }

    private static string GetInterName<T>(string objName) where T : UnityEngine.Object
    {
        Type t = typeof(T);
        if (t == TypeGo)
        {
            return GetGameObjectName(objName);
        }
        return objName + "[" + t.Name;
    }

    private static string GetGameObjectName(string objName)
    {
        return objName;
    }

    public static ObjectGroup AddOrGet(GameObject go)
    {
        ObjectGroup og = go.GetComponent<ObjectGroup>();
        if (og == null)
        {
            og = go.AddComponent<ObjectGroup>();
        }
        return og;
    }

    /// <summary>
    /// Checks the node itself, then each child in order, returning the first match. A child with
    /// its own ObjectGroup is matched by name only, and its subtree is left to that group.
    /// </summary>
    private static Transform SeekChildWithName(Transform trs, string name)
    {
        if (trs.name == name)
        {
            return trs;
        }
        Transform goRet = null;
        for (int i = 0; i < trs.childCount; i++)
        {
            var child = trs.GetChild(i);
            if (HasComponent<ObjectGroup>(child))
            {
                if (child.name == name)
                {
                    return child;
                }
                continue;
            }

            goRet = SeekChildWithName(child, name);
            if (goRet != null)
            {
                break;
            }
        }

        return goRet;
    }
    /// <summary>
    /// Unlike the Transform overload, this returns the GameObject, or null when nothing matches.
    /// </summary>
    public static GameObject SeekChildWithName(GameObject obj, string name)
    {
        if (obj.name == name)
        {
            return obj;
        }
        var child = SeekChildWithName(obj.transform, name);
        return child == null ? null : child.gameObject;
    }

    public static bool HasComponent<T>(Transform trs) where T : Component
    {
        return trs.GetComponent<T>() != null;
    }
}

[System.Serializable]
public class Injection
{
    public string name;
    public GameObject value;
}

[System.Serializable]
public class Reference
{
    public string name;
    public UnityEngine.Object value;
}
