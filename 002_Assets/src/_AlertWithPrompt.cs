/*
 * Creates alert dialogs from prefabs loaded through JDResources and parents them all under one
 * root, created on first use and kept across scene loads. Each new alert's canvas is placed one
 * sorting order above the last child, so the newest draws on top. Destroy removes the root with
 * every alert, while DestroyAllAlerts keeps the root.
 */
using UnityEngine;
using System;

public static class _AlertWithPrompt
{
    private static Transform _root;

    public static void Destroy()
    {
        if (_root != null)
        {
            UnityEngine.Object.Destroy(_root.gameObject);
            _root = null;
        }
    }

    public static void DestroyAllAlerts()
    {
        if (_root != null)
        {
            int childCount = _root.childCount;
            for (int i = 0; i < childCount; i++)
            {
                // Object.Destroy is deferred to the end of the frame, so children keep their
                // indices while this loop runs.
                UnityEngine.Object.Destroy(_root.GetChild(i).gameObject);
            }
        }
    }

    private static void SetRootForParent(Transform t)
    {
        if (_root == null)
        {
            var rootGO = new GameObject("AlertRoot");
            _root = rootGO.transform;
            UnityEngine.Object.DontDestroyOnLoad(rootGO);
        }

        // Alerts are parented after Instantiate, so an order set in Awake, such as ZOrder.Alert,
        // is overwritten here. For example, alerts at 500 and 501 make the next one 502. Both the
        // new object and the last child need a Canvas, or GetComponent returns null and this
        // throws.
        int n = _root.childCount;
        if (n > 0)
        {
            var canvas = _root.GetChild(n - 1).GetComponent<Canvas>();
            t.GetComponent<Canvas>().sortingOrder = canvas.sortingOrder + 1;
        }
        t.SetParent(_root);
    }
    /// <summary>
    /// 创建弹窗口– AlertOk
    /// </summary>
    /// <returns>The ok.</returns>
    /// <param name="msg">Message.</param>
    public static _AlertOk Ok(string msg)
    {
        var go = GameObject.Instantiate(JDResources.Load<GameObject>("AlertOK"));
        var alertOk = go.GetComponent("_AlertOk") as _AlertOk;
        // If the component is missing, the text is skipped, but the object is still parented and
        // null is returned.
        if (alertOk != null)
        {
            alertOk.SetText(msg);
        }

        SetRootForParent(go.transform);
        return alertOk;
    }

    public static _AlertOk Ok(string msg, params object[] args)
    {
        // msg is a composite format string, so literal braces must be doubled or Format throws.
        string message = String.Format(msg, args);
        return Ok(message);
    }

    public static _AlertError Error(string msg)
    {
        var go = GameObject.Instantiate(JDResources.Load<GameObject>("AlertError"));
        var alertOk = go.GetComponent("_AlertError") as _AlertError;
        if (alertOk != null)
        {
            alertOk.SetText(msg);
        }

        SetRootForParent(go.transform);
        return alertOk;
    }

    /// <summary>
    /// 创建弹窗口：AlertYesNoWithPrompt
    /// </summary>
    /// <returns>The no with prompt.</returns>
    /// <param name="msg">Message.</param>
    /// <param name="price">Price.</param>
    /// <param name="prompt">If set to <c>true</c> prompt.</param>
    public static _AlertYesNoWithPrompt YesNo(string msg, float price = 0, bool prompt = true)
    {
        var go = GameObject.Instantiate(JDResources.Load<GameObject>("AlertYesNoWithPrompt"));
        var alert = go.GetComponent("_AlertYesNo") as _AlertYesNoWithPrompt;
        if (alert != null)
        {
            alert.SetText(msg);
            if (price > 0 && prompt)
            {
                alert.SetPrompt(price, prompt);
            }
        }

        SetRootForParent(go.transform);
        return alert;
    }

    public static _AlertLoading Loading(string msg)
    {
        var go = GameObject.Instantiate(JDResources.Load<GameObject>("AlertLoading"));
        SetRootForParent(go.transform);
        var alert = go.GetComponent<_AlertLoading>();
        alert.SetText(msg);
        return alert;
    }
}
