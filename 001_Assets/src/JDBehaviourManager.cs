/*
 * JDBehaviourManager runs a small component system outside MonoBehaviour. It keeps JDBehaviour
 * objects per GameObject in static tables, ticks the ones that implement IUpdate in Update, and
 * steps IEnumerator coroutines in CoroutineUpdate. Both ticking methods have to be called from
 * elsewhere each frame. DestroyGameObject forgets an object's behaviours and coroutines and then
 * destroys it, and Clear empties every table.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JDBehaviourManager
{
    /// <summary>
    /// Holds the coroutines waiting on each GameObject. A list can become empty and stays in the
    /// table until StopCoroutines, DestroyGameObject or Clear removes it.
    /// </summary>
    private static readonly Dictionary<GameObject, List<IEnumerator>> CoroutineList = new Dictionary<GameObject, List<IEnumerator>>();
    private static readonly List<IUpdate> UpdateList = new List<IUpdate>();
    /// <summary>
    /// Collects finished coroutines during a CoroutineUpdate pass so they are removed only after
    /// every coroutine has been stepped.
    /// </summary>
    private static readonly Dictionary<IEnumerator, GameObject> RemoveDict = new Dictionary<IEnumerator, GameObject>();
    private static readonly Dictionary<GameObject, List<JDBehaviour>> DictBehaviours = new Dictionary<GameObject, List<JDBehaviour>>();

    private static void AddCoroutine(GameObject go, IEnumerator enumerator)
    {
        if ( !CoroutineList.ContainsKey(go))
        {
            CoroutineList.Add(go, new List<IEnumerator>());
        }
        CoroutineList[go].Add(enumerator);
    }

    private static void RemoveCoroutine(GameObject go, IEnumerator enumerator)
    {
        if (CoroutineList.ContainsKey(go))
        {
            CoroutineList[go].Remove(enumerator);
        }
    }

    private static void RemoveCoroutinesOfGameObject(GameObject go)
    {
        if (CoroutineList.ContainsKey(go))
        {
            CoroutineList.Remove(go);
        }
    }

    public static void StartCoroutine(GameObject go, IEnumerator enumerator)
    {
        AddCoroutine(go, enumerator);
    }

    public static void StopCoroutines(GameObject go)
    {
        RemoveCoroutinesOfGameObject(go);
    }

    /// <summary>
    /// Advances a coroutine by one tick and returns false only when it has finished. If Current is
    /// a nested IEnumerator, that one is advanced first, recursively, and the parent waits until it
    /// ends. If Current is a WWW, the parent waits until isDone. Otherwise the parent moves on. For
    /// example, if the parent yields an inner enumerator that yields twice, the parent stays parked
    /// for those two ticks.
    /// </summary>
    private static bool MoveNext(IEnumerator subTask)
    {
        object current = subTask.Current;
        if (current is IEnumerator && MoveNext(current as IEnumerator))
        {
            return true;
        }
        if (current is WWW && !(current as WWW).isDone)
        {
            return true;
        }
        if (subTask.MoveNext())
        {
            return true;
        }
        return false;
    }

    public static void Update()
    {
        if (UpdateList != null)
        {
            // Walks the list backwards so that RemoveAt can drop entries that are null, or whose
            // gameObject compares null as a destroyed Unity object does, without skipping the next
            // entry. Objects that are inactive in the hierarchy stay registered but are not
            // ticked.
            for (int i = UpdateList.Count - 1; i >= 0; i--)
            {
                IUpdate update = UpdateList[i];
                if (update == null || update.gameObject == null)
                {
                    UpdateList.RemoveAt(i);
                    continue;
                }
                if (update.gameObject.activeInHierarchy)
                {
                    update.Update();
                }
            }
        }
    }

    public static void CoroutineUpdate()
    {
        
        // Iterates a copy of the map and of each list, so starting or stopping coroutines during a
        // step does not break the enumeration.
        foreach (var item in new List<KeyValuePair<GameObject, List<IEnumerator>>>(CoroutineList))
        {
            GameObject go = item.Key;
            foreach (var itEnumerator in item.Value.ToArray())
            {
                // A finished coroutine is queued only once even if it appears more than once, and
                // it is removed after the pass.
                if (!MoveNext(itEnumerator) && !RemoveDict.ContainsKey(itEnumerator))
                {
                    RemoveDict.Add(itEnumerator, go);
                }
            }
        }
        foreach (var itemDict in RemoveDict)
        {
            RemoveCoroutine(itemDict.Value, itemDict.Key);
        }
        RemoveDict.Clear();
        

    }

    public static void RegisterUpdateBehaviour(IUpdate behaviour)
    {
        UpdateList.Add(behaviour);
    }

    /// <summary>
    /// Empties all four tables, so behaviours already handed out are no longer ticked or found by
    /// GetBehaviour.
    /// </summary>
    public static void Clear()
    {
        CoroutineList.Clear();
        RemoveDict.Clear();
        UpdateList.Clear();
        DictBehaviours.Clear();
    }

    //--------------------------behaviour----------------------
    public static T AddBehaviour<T>(GameObject go) where T : JDBehaviour
    {
        return (T)AddBehaviour(go, typeof(T));
    }

    public static JDBehaviour AddBehaviour(GameObject go, System.Type type)
    {
        // EnableNew is true only around CreateInstance, which marks creations made here. The type
        // needs a public parameterless constructor and must be a JDBehaviour, or the cast throws.
        JDBehaviour.EnableNew = true;
        JDBehaviour b = (JDBehaviour)System.Activator.CreateInstance(type);
        JDBehaviour.EnableNew = false;
        b.gameObject = go;
        List<JDBehaviour> behaviours;
        // Each GameObject has one list that keeps behaviours in the order they were added. Adding
        // the same type twice keeps both.
        if (DictBehaviours.TryGetValue(go, out behaviours))
        {
            behaviours.Add(b);
        }
        else
        {
            DictBehaviours.Add(
                go,
                new List<JDBehaviour>() { b }
            );
        }
        // Behaviours that implement IUpdate also go into UpdateList, so Update ticks them.
        if (b is IUpdate)
        {
            RegisterUpdateBehaviour(b as IUpdate);
        }
        return b;
    }

    /// <summary>
    /// Returns the first behaviour, in add order, that is a T or derives from it. It returns null
    /// when nothing matches or the object has no behaviours.
    /// </summary>
    public static T GetBehaviour<T>(GameObject go) where T : JDBehaviour
    {
        List<JDBehaviour> behaviours;
        if (DictBehaviours.TryGetValue(go, out behaviours))
        {
            foreach (var item in behaviours)
            {
                if (item is T)
                    return item as T;
            }
        }
        return default(T);
    }

    /// <summary>
    /// Removes the object's behaviours and coroutines before destroying it. Its IUpdate entries
    /// stay in UpdateList until Update finds that their gameObject compares null.
    /// </summary>
    public static void DestroyGameObject(GameObject go)
    {
        if (DictBehaviours.ContainsKey(go))
        {
            DictBehaviours.Remove(go);
        }
        RemoveCoroutinesOfGameObject(go);
        Object.Destroy(go);
    }
}
