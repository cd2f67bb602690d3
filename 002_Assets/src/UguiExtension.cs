/*
 * Extension helpers for uGUI. SetListener replaces a button's script-added click handlers with one
 * handler. The Find family looks up a child by path or index and returns a component on it, or the
 * child GameObject itself, throwing when mustHave is set and nothing is found.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
using UnityEngine.UI;

public static class UguiExtension {

    public static void SetListener(this Button.ButtonClickedEvent onClick, UnityAction listener) {
        // RemoveAllListeners clears only listeners added from script; persistent ones set in the
        // Inspector still fire.
        onClick.RemoveAllListeners();
        onClick.AddListener(listener);
    }

    public static void SetListener(this Button button, UnityAction listener) {
        button.onClick.SetListener(listener);
    }

    public static Button FindButton(this Transform transform, string path, bool mustHave = true) {
        return transform.Find<Button>(path, mustHave);
    }

    public static Text FindText(this Transform transform, string path, bool mustHave = true) {
        return transform.Find<Text>(path, mustHave);
    }

    public static Image FindImage(this Transform transform, string path, bool mustHave = true) {
        return transform.Find<Image>(path, mustHave);
    }

    public static T Find<T>(this Transform transform, string path, bool mustHave = true) where T : UnityEngine.Object {
        var child = transform.Find(path);
        T t = null;
        if (child) {
            // GameObject is not a component, so it is taken straight from the child instead of
            // through GetComponent.
            if (typeof(T) == typeof(GameObject)) {
                t = child.gameObject as T;
            }
            else {
                t = child.GetComponent<T>();
            }
        }
        else if (mustHave) {
            throw new Exception(string.Format("Can't find the child: {0} - {1}", transform.gameObject.name, path));
        }

        // UnityEngine.Object's bool conversion is false for null and for destroyed objects. With
        // mustHave false, a missing child or component returns null instead of throwing.
        if (mustHave && !t) {
            var transPath = transform.gameObject.name + "/" + path;
            throw new Exception(string.Format("Can't find the component: {0} - {1}", transPath, typeof(T).FullName));
        }

        return t;
    }

    public static T Find<T>(this Transform transform, int childIndex, bool mustHave = true) where T : UnityEngine.Object {
        // GetChild throws for an index outside 0 to childCount minus 1, whatever mustHave is.
        var child = transform.GetChild(childIndex);
        T t = null;
        if (child) {
            if (typeof(T) == typeof(GameObject)) {
                t = child.gameObject as T;
            }
            else {
                t = child.GetComponent<T>();
            }
        }
        else if (mustHave) {
            throw new Exception(string.Format("Can't find the child: {0} - index: {1}", transform.gameObject.name, childIndex));
        }
        if (mustHave && !t) {
            var transPath = transform.gameObject.name + "/" + child.gameObject.name;
            throw new Exception(string.Format("Can't find the component: {0} - {1}", transPath, typeof(T).FullName));
        }
        return t;
    }
}
