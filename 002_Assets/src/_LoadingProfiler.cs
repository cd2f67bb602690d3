/*
 * Shows loading-phase timings on screen. The component registers itself as the static Instance in
 * Awake. The static setters take durations in seconds and write them to the matching Text in
 * milliseconds, and they do nothing while no live instance exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class _LoadingProfiler : MonoBehaviour 
{
    public static _LoadingProfiler Instance { get; set; }

    public static void SetTimeConnect(float time)
    {
        // Unity's object truth test is false both before any Awake and after the instance is
        // destroyed.
        if (!Instance)
        {
            return;
        }
        // A time of 0.25 seconds shows as "ConnectTime: 250ms".
        Instance.TimeConnect.text = string.Format("ConnectTime: {0}ms", time * 1000f);
    }

    public static void SetTimeLogin(float time)
    {
        if(!Instance)
        {
            return;
        }
        Instance.TimeLogin.text = string.Format("LoginTime: {0}ms", time * 1000f);
    }

    public static void SetTimeEntryLoading(float time)
    {
        if(!Instance)
        {
            return;
        }
        Instance.TimeEntryLoading.text = string.Format("EntryLoadingTime: {0}ms", time * 1000f);
    }

    public static void SetTimeUinfo(float time)
    {
        if(!Instance)
        {
            return;
        }
        Instance.TimeUinfo.text = string.Format("UinfoInitTime: {0}ms", time * 1000f);
    }

    public static void SetTimeLoadScene(float time)
    {
        if(!Instance)
        {
            return;
        }
        Instance.TimeLoadScene.text = string.Format("LoadSceneTime: {0}ms", time * 1000f);
    }

    public Text TimeConnect;
    public Text TimeLogin;
    public Text TimeEntryLoading;
    public Text TimeUinfo;
    public Text TimeLoadScene;
    public Text TimeDelay;

    void Awake()
    {
        Instance = this;
    }
}
