/*
 * Keeps an Animator's place across disable and enable: OnDisable stores the normalized time of
 * layer 0's state, and OnEnable replays layer 0's current state from that time.
 */
using UnityEngine;

/// <summary>
/// Animator 在关闭前处于哪一个动画的哪个时间片段，再从此状态开启后继续
/// </summary>
[RequireComponent(typeof(Animator))]
public class _AnimatorContinueOnEnable : MonoBehaviour
{
    private Animator _animator;
    // 动画播放的时间记录
    private float _normalizedTime;

    void Awake()
    {
        _animator = GetComponent<Animator>();
    }

    void OnEnable()
    {
        // 重新激活时，设置动画的时间，使Animator从记录的位置继续播放动画
        if (_animator.GetCurrentAnimatorClipInfoCount(0) > 0)
        {
            AnimatorStateInfo _asi = _animator.GetCurrentAnimatorStateInfo(0);
            // Before any disable the stored time is 0, so the state starts from its beginning.
            _animator.Play(_asi.shortNameHash, 0, _normalizedTime);
        }
    }

    void OnDisable()
    {
        // 记录当前动画播放到哪一个时间段
        if (_animator.GetCurrentAnimatorClipInfoCount(0) > 0)
        {
            AnimatorStateInfo _asi = _animator.GetCurrentAnimatorStateInfo(0);
            _normalizedTime = _asi.normalizedTime;
        }
    }
}
