/*
 * Replays a set of ships and their trails in a loop. Every _animTimeLength seconds all ships are
 * switched off, the trails are cleared, and the ships are switched back on, restarting their
 * animation. A random offset of up to half a second staggers the copies.
 */
using UnityEngine;

public class _PirateAnim : MonoBehaviour , _PlanetEffect
{
    [SerializeField]
    private TrailRenderer[] _trails;
    [SerializeField]
    private GameObject[] _ships;
    /** 动画的时间长度*/
    [SerializeField]
    private float _animTimeLength;
    private float delay;
    private float lastShowTime;
    void ShowAll(bool active)
    {
        for (int i = 0; i < _ships.Length; ++i)
        {
            _ships[i].SetActive(active);
        }
        if (!active)
        {
            for (int i = 0; i < _trails.Length; ++i)
            {
                _trails[i].Clear();
            }
        }
    }

    void Start()
    {
        delay = UnityEngine.Random.Range(0f, 0.5f);
        // Backdating lastShowTime makes the first replay come after delay seconds instead of a
        // full cycle.
        lastShowTime = Time.time - _animTimeLength + delay;
        ShowAll(false);
    }

    private void Update()
    {
        if (Time.time - lastShowTime > _animTimeLength)
        {
            ShowAll(false);
            ShowAll(true);
            lastShowTime = Time.time;
        }
    }

    public void ClearEffects()
    {
        ShowAll(false);
    }
}
