/*
 * Replays the attached legacy Animation with a random pause between plays. Whenever the clip is
 * not playing and no delay is pending, a delay between _minRandom and _maxRandom seconds is drawn
 * and counted down with frame time, and the animation plays when the delay reaches zero. The first
 * play therefore also waits.
 */
using UnityEngine;
using System;

/// <summary>
/// 播放动画，并且有一个随机延迟
/// </summary>
[RequireComponent(typeof(Animation))]
public class _AnimationRandomDelay : MonoBehaviour
{
    Animation _animation;    //动画组件
    float _delayTime = 0;    //延迟时间

    /// <summary>
    /// 随机延迟的范围
    /// </summary>
    [SerializeField]
    private float _minRandom = 2;
    [SerializeField]
    private float _maxRandom = 4;

    void Awake()
    {
        _animation = GetComponent<Animation>();
        if (_animation != null)
        {
            // Once makes the clip stop after a single pass, so isPlaying turns false and the next
            // delay is drawn.
            _animation.wrapMode = WrapMode.Once;
        }
    }

    void OnDisable()
    {
        // Clearing the pending delay makes a re-enable draw a fresh delay rather than resume the
        // old countdown.
        _delayTime = 0;
    }

    void Update()
    {
        if (_animation == null)
        {
            return;
        }

        if (_delayTime > 0)
        {
            _delayTime -= Time.deltaTime;
            if (_delayTime <= 0)
            {
                _animation.Play();
            }
        }
        else
        {
            if (!_animation.isPlaying)
            {
                RandomDelay();
            }
        }
    }

    void RandomDelay()
    {
        _delayTime = UnityEngine.Random.Range(_minRandom, _maxRandom);
    }
}
