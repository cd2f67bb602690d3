/*
 * Destroys its object after _delay seconds, then runs the optional callback. SetDelay must come
 * before Start, since Start reads the delay once and it defaults to zero.
 */
using System.Collections;
using System;
using UnityEngine;

public class DelayDestroy : MonoBehaviour
{
    private float _delay;
    private Action _onDestroy;

    void Start()
    {
        StartCoroutine(_Delay(() =>
        {
            // Destroy takes effect at frame end, so the callback still runs in this frame.
            Destroy(gameObject);
            if (_onDestroy != null)
            {
                _onDestroy();
            }
        }, _delay));
    }

    IEnumerator _Delay(Action callback, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        if (callback != null)
        {
            callback();
        }
    }

    public DelayDestroy SetDelay(float delay, Action onDestroy)
    {
        _delay = delay;
        _onDestroy = onDestroy;
        return this;
    }
}
