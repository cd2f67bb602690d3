using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Runs callbacks later on the main thread, and coroutines for code that has no MonoBehaviour of
/// its own; lives on the boot object for the whole process.
/// </summary>
public class _Scheduler : MonoBehaviour
{
    public static _Scheduler Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void PerformInNextFrame(Action action)
    {
        StartCoroutine(DoPerformInNextFrame(action));
    }

    public void PerformWithDelay(float delay, Action action)
    {
        StartCoroutine(DoPerformWithDelay(delay, action));
    }

    private static IEnumerator DoPerformInNextFrame(Action action)
    {
        yield return null;
        action();
    }

    private static IEnumerator DoPerformWithDelay(float delay, Action action)
    {
        yield return new WaitForSeconds(delay);
        action();
    }
}
