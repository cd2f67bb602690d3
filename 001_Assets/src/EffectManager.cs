/*
 * Keeps one static registry of live effects and looks them up by parent transform, tag and exact
 * type. Effects enter through OnCreate and leave through OnRemove or Clear. Each finder runs
 * DefaultCheck on its match and searches again when that check fails.
 */
using System.Collections.Generic;
using System.Linq;

public static class EffectManager
{
    private static List<EffectManageable> _effectsList = new List<EffectManageable>();


    // Get
    public static T FindEffectByTransform<T>(UnityEngine.Transform parent) where T : EffectManageable
    {
        var r = _effectsList.FirstOrDefault(d =>
        {
            // GetType() == typeof(T) matches the exact class only, so a subclass of T registered
            // on the same parent is not returned.
            return (d.Parent == parent && d.GetType() == typeof(T));
        });
        T n = r as T;
        if (n != null && !n.DefaultCheck())
        {
            // A failed DefaultCheck, as in EffectClickableWorld's override, removes the entry from
            // the list, so the retry moves on to the next match or returns null.
            return FindEffectByTransform<T>(parent);
        }
        return n;
    }
    public static T FindEffect<T>(UnityEngine.Transform parent, int iconTag) where T : EffectManageable
    {
        var r = _effectsList.FirstOrDefault(d =>
        {
            return (d.Parent == parent && d.GetType() == typeof(T) && d.Tag == iconTag);
        });
        T n = r as T;
        if (n != null && !n.DefaultCheck())
        {
            return FindEffect<T>(parent, iconTag);
        }
        return n;
    }

    public static T FindEffectByTag<T>(int iconTag) where T : EffectManageable
    {
        var r = _effectsList.FirstOrDefault(d =>
        {
            return (d.Tag == iconTag && d.GetType() == typeof(T));
        });
        T n = r as T;
        if (n != null && !n.DefaultCheck())
        {
            return FindEffectByTag<T>(iconTag);
        }
        return n;
    }

    public static List<T> FindEffects<T>(int iconTag) where T : EffectManageable
    {
        List<EffectManageable> n = _effectsList.FindAll(d =>
        {
            return (d.Tag == iconTag && d.GetType() == typeof(T));
        });
        System.Collections.Generic.List<T> result = new System.Collections.Generic.List<T>();
        // Walking n backwards puts the results in reverse registration order, newest first.
        for (int i = n.Count - 1; i >= 0; i--)
        {
            EffectManageable e = n[i];
            result.Add(e as T);
        }
        bool n_ = false;
        for (int i = result.Count - 1; i >= 0; i--)
        {
            T res = result[i];
            if (!res.DefaultCheck())
            {
                n_ = true;
            }
        }
        // If any entry was stale, the whole search is rerun on the updated list rather than
        // filtering the current result.
        if (n_)
        {
            return FindEffects<T>(iconTag);
        }
        return result;
    }

    // Add & Remove
    public static void OnCreate<T>(T effect) where T : EffectManageable
    {
        _effectsList.Add(effect);
    }

    public static void OnRemove<T>(T effect) where T : EffectManageable
    {
        _effectsList.Remove(effect);
    }

    public static void Clear()
    {
        _effectsList.Clear();
    }
}
