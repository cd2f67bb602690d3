/*
 * Plays an opening animation on a list. Each active child starts squashed to zero width and
 * transparent, then over 0.3 seconds grows back to full width and fades in, each one starting 0.04
 * seconds after the one before. StartEff resets the children and defers ShowEffect to the next
 * frame, where one DOTween sequence collects every child's tween.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 用于打开列表 子元素的上下左右依次缩放动画效果
/// 因为动画是上下左右执行  所以transform不能带有不统一的缩放  否则会不均匀
/// </summary>
public class _OpenlistEffect : MonoClass
{

    public _OpenlistEffect(Transform trans)
        :base(trans)
    {
        
    }

    public override void OnCreateMono()
    {
       
    }

    Sequence _openEffect;
    float _intervalTime = 0f;//循环间隔时间

    /// <summary>
    /// 启动
    /// </summary>
    public void StartEff()
    {
        // A sequence still running is jumped to its end first, so its children reach full scale
        // before they are reset.
        if (_openEffect != null)
        {
            if (_openEffect.IsPlaying())
            {
                _openEffect.Complete();
            }
        }
        _intervalTime = 0;
       
        ResetState();
       _Scheduler.Instance.PerformInNextFrame(ShowEffect);
    }

    //重置缩放
    private void ResetState()
    {
        for (int i = 0; i <transform.childCount; i++)
        {
            Transform item = transform.GetChild(i);
            if (item.gameObject.activeSelf)
            {
                item.localScale = new Vector3(0, 1, 1);
               
            }
        }
    }

    private void ShowEffect()
    {
        if (_openEffect != null)
        {
            if (_openEffect.IsPlaying())
            {
                return;
            }
        }
        _openEffect = DOTween.Sequence();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform item = transform.GetChild(i);
            if (item.gameObject.activeSelf)
            {
                item.localScale = new Vector3(0f, 1f, 1f);
                // Each active child must carry a CanvasGroup, since its alpha is set without a
                // null check.
                CanvasGroup cg = item.GetComponent<CanvasGroup>();
                cg.alpha = 0;
                Tween _changeItemScale = item.DOScaleX(1f,0.3f);

                float myFloat = 0f;
                Tween _changeAlpha = DOTween.To(() => myFloat, x => cg.alpha = x, 1f, 0.3f);//实现UI透明度的改变

                Sequence seq = DOTween.Sequence().Join(_changeItemScale).Join(_changeAlpha);
                _openEffect.Insert(_intervalTime,seq);
                // Offsets grow only for active children: the third active child starts at 0.08 s
                // and ends at 0.38 s.
                _intervalTime += 0.04f;
            }
        }

    }
}
