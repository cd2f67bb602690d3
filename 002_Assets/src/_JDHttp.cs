/*
 * Runs HTTP GET requests as coroutines on the scene object that Awake registers as Instance.
 * DoSend can show a loading alert, waits for the request, and closes the alert. It then calls the
 * callback once: with (text, null) on success, or with (null, message) when the request reports an
 * error or the status is not 200. Send needs an active instance to start the coroutine.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class _JDHttp : MonoBehaviour
{
    public static _JDHttp Instance { get; set; }

    private void Awake()
    {
        Instance = this;
    }

    private static IEnumerator DoSend(string loadingText, string url, Action<string, string> callback)
    {
        _AlertLoading alert = null;
        if (loadingText != null)
        {
            alert = Alert.Loading(loadingText);
        }

        var req = UnityWebRequest.Get(url);

        yield return req.Send();

        if (alert != null)
        {
            alert.Close();
        }

        if (req.error != null)
        {
            string error = string.Format("http error: url={0},\n error={1}", req.url, req.error);
            callback(null, error);
            yield break;
        }

        if (req.responseCode != 200)
        {
            string error = string.Format("http error: url={0},\n responseCode={1}", req.url, req.responseCode);
            callback(null, error);
            yield break;
        }

        callback(req.downloadHandler.text, null);
    }

    public void Send(string loadingText, string url, Action<string, string> callBack)
    {
        StartCoroutine(DoSend(loadingText, url, callBack));
    }
}
