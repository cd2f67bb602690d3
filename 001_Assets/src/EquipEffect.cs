/*
 * Makes a transform pulse between full scale and 0.8 scale while _start is set, with each
 * 0.75-second tween starting the other from its OnComplete.
 */
using UnityEngine;
using DG.Tweening;

public class EquipEffect
{
    private bool _start = false;

    private readonly Transform transform;

    private Tween _tween1;

    private Tween _tween2;

    public EquipEffect(Transform t)
    {
        transform = t;
    }

    public void OnEnable()
    {
        transform.localScale = Vector3.one;
        if (!_start)
        {

            _start = true;
            Shrink();
        }
    }

    public void OnDisable()
    {
        // The flag is cleared before Complete because completing a tween fires its OnComplete.
        // With the flag cleared, Extend or Shrink returns instead of starting another tween.
        _start = false;
        if (_tween1 != null)
            _tween1.Complete();
        if (_tween2 != null)
            _tween2.Complete();
    }

    private void Extend()
    {
        if (!_start) return;
        _tween1 = transform.DOScale(new Vector3(1f, 1f, 1f), 0.75f).OnComplete(Shrink);
    }

    private void Shrink()
    {
        if (!_start) return;
        _tween2 = transform.DOScale(new Vector3(0.8f, 0.8f, 1f), 0.75f).OnComplete(Extend);
    }


}
