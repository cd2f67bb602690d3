/*
 * Shows the average frame rate, computed over windows of at least half a second of unscaled time,
 * so pausing or changing the time scale does not change the reading. An event toggles its
 * visibility. On non-PC platforms it toggles once at start, which hides it if it started active.
 */
using UnityEngine;
using UnityEngine.UI;

public class _FpsCounter : MonoBehaviour
{
    private const float UpdateInterval = 0.5f;

    private int _frames;

    private float _fps;

    private float _time;
    private Text _text;

    
    void Start()
    {
        _text = GetComponentInChildren<Text>();
        _time = 0.0f;
        _frames = 0;
        MainEventCenter.Instance.SwitchFpsShown.AddListener(SwitchFpsShown);
        if (PlatformSdk.PlatformType != PlatformType.PC)
        {
            SwitchFpsShown();
        }
    }

    void SwitchFpsShown()
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }

    void Update()
    {
        ++_frames;
        _time += Time.unscaledDeltaTime;
        if (_time >= UpdateInterval)
        {
            // For example, 31 frames in 0.52 s gives 59.62. The counters reset so each window
            // starts fresh.
            _fps = _frames/_time;
            _frames = 0;
            _time = 0f;
            _text.text = _fps.ToString("f2");
            _fps = 0f;
        }
    }

}
