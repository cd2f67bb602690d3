/*
 * Spawns alert prefabs (OK, error, yes/no, loading) and parents each one under a single shared
 * root that survives scene loads. Each factory creates its prefab and sets its text, then calls
 * SetRootForParent. That call puts the new alert's Canvas one sorting order above the previous
 * last child, so newer alerts draw on top. Destroy removes the root along with every alert, and
 * the next alert creates a new root.
 */
using System;
using UnityEngine;

public static class Alert {

    /// <summary>
    /// Created lazily by SetRootForParent and reset to null by Destroy; every live alert is a child
    /// of it.
    /// </summary>
    private static Transform _root;

	public static void Destroy() {
        if (_root != null) {
            UnityEngine.Object.Destroy(_root.gameObject);
            _root = null;
        }
    }

    public static void DestroyAllAlerts() {
        if (_root != null) {
            // Object.Destroy is deferred to the end of the frame, so childCount does not shrink
            // during this loop and each child is reached.
            for (int i = 0; i < _root.childCount; i++) {
                UnityEngine.Object.Destroy(_root.GetChild(i).gameObject);
            }
        }
    }

    private static void SetRootForParent(Transform t) {
        if (_root == null) {
            var go = new GameObject("AlertRoot");
            _root = go.transform;
            UnityEngine.Object.DontDestroyOnLoad(go);
        }

        // Both the previous last child and t need a Canvas. Example: if the last alert has
        // sortingOrder 5, the new one gets 6.
        var childCount = _root.childCount;
        if (childCount > 0) {
            var preChild = _root.GetChild(childCount - 1);
            var preCanvas = preChild.GetComponent<Canvas>();
            var canvas = t.GetComponent<Canvas>();
            canvas.sortingOrder = preCanvas.sortingOrder + 1;
        }

        t.SetParent(_root);
    }

    public static _AlertOk Ok(string msg) {
        var go = (GameObject)UnityEngine.Object.Instantiate(JDResources.Load<GameObject>("AlertOK"));
        var alert = go.GetComponent("_AlertOk") as _AlertOk;
        if (alert != null) {
            // A 1500-character message is cut to its first 1000 characters.
            if (msg.Length > 1000) {
                msg = msg.Substring(0, 1000);
            }
            alert.SetText(msg);
        }
        SetRootForParent(go.transform);
        return alert;
    }

    public static _AlertOk Ok(string msg, params object[] args) {
        return Ok(string.Format(msg, args));
    }

    public static _AlertError Error(string msg) {
        var go = (GameObject)UnityEngine.Object.Instantiate(JDResources.Load<GameObject>("AlertError"));
        var alert = go.GetComponent("_AlertError") as _AlertError;
        if (alert != null) {
            if (msg.Length > 1000) {
                msg = msg.Substring(0, 1000);
            }
            alert.SetText(msg);
        }
        SetRootForParent(go.transform);
        return alert;
    }

    public static _AlertYesNo YesNo(string msg) {
        var go = (GameObject)UnityEngine.Object.Instantiate(JDResources.Load<GameObject>("AlertYesNo"));
        var alert = go.GetComponent("_AlertYesNo") as _AlertYesNo;
        if (alert != null) {
            if (msg.Length > 1000) {
                msg = msg.Substring(0, 1000);
            }
            alert.SetText(msg);
        }
        SetRootForParent(go.transform);
        return alert;
    }

    public static _AlertYesNo YesNo(string msg, params object[] args) {
        return YesNo(string.Format(msg, args));
    }

    public static _AlertLoading Loading(string msg) {
        var go = (GameObject)UnityEngine.Object.Instantiate(JDResources.Load<GameObject>("AlertLoading"));
        // Unlike the other factories, this one does not truncate the text, and it parents the
        // alert before looking up its component.
        SetRootForParent(go.transform);
        var comp = go.GetComponent<_AlertLoading>();
        comp.SetText(msg);
        return comp;
    }
}
