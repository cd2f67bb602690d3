/*
 * Turns each ShakeTime entry into two timeline events. The first starts a camera shake that fades
 * in over HighStart minus Start, and the second fades it out at HighEnd over End minus HighEnd.
 * Start queues every entry on an automatic timeline that advances only while AutoShake is set. The
 * test button replays one entry right away on a separate timeline. The start callback stores its
 * shake instance by index so the matching fade-out callback can find it.
 */
using EZCameraShake;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CameraShakerController : MonoBehaviour
{
    public Button TestButton;
    public int TestIndex;
    public bool AutoShake = false;
	/// <summary>
	/// 按标准20frame对应的比例设置
	/// </summary>
    public ShakeTime[] Shakes;

    private CameraShaker _cameraShaker;
    /// <summary>
    /// Keyed by Shakes index; a repeated start of the same index replaces the stored instance, so
    /// fade-out acts on the newest one.
    /// </summary>
    private Dictionary<int, CameraShakeInstance> _shakers = new Dictionary<int, CameraShakeInstance>(32);
    private JDTimeLine _timeLine;

    private CameraShakeInstance _currentShaker;
    private float _sysStartTime;


    private void Awake()
    {
        if (TestButton != null)
        {
            TestButton.onClick.AddListener(() =>
            {
                JDTimeLineArg[] frm = CreateShake(TestIndex);
                if (frm != null)
                {
                    _timeLineForTest.Clear();
                    JDTimeLineArg f = frm[0];
                    // Zeroing the first event's time starts the test shake at once, while the
                    // fade-out keeps its HighEnd time.
                    f.Time = 0;
                    _timeLineForTest.Add(f);
                    _timeLineForTest.Add(frm[1]);
                    _timeLineForTest.Start();
                }
                else
                    throw new Exception("Wrong index: " + TestIndex);
            });
        }

        _cameraShaker = gameObject.AddComponent<CameraShaker>();
        _timeLine = new JDTimeLine();
        _timeLineForTest = new JDTimeLine();
    }

    private JDTimeLine _timeLineForTest;

    private JDTimeLineArg[] CreateShake(int index)
    {
        if (index < 0 || index >= Shakes.Length)
            return null;

        JDTimeLineArg[] frm = new JDTimeLineArg[2];

        var shakeTime = Shakes[index];
        var start = shakeTime.Start;
        var highStart = shakeTime.HighStart;
        var highEnd = shakeTime.HighEnd;
        var end = shakeTime.End;

        // Requires Start ≤ HighStart ≤ HighEnd ≤ End, and the default HighStart and HighEnd of -1
        // fail whenever Start is above -1. For example, 0, 0.2, 0.5 and 0.8 give a fade-in of 0.2
        // and a fade-out of 0.3.
        if(start > highStart || highStart > highEnd || highEnd > end)
        {
            var err = string.Format("StartTime must < EndTime! Index={0}",index);
            Alert.Ok(err);
            throw  new Exception(err);
        }

        var magnitude = shakeTime.Magnitude;
        var roughness = shakeTime.Roughness;
        var posInfluence = shakeTime.PosInfluence;
        var rotInfluence = shakeTime.RotInfluence;
        var fadeInTime = highStart - start;
        var fadeOutTime = end - highEnd;
        JDTimeLineArg entry = new JDTimeLineArg
        {
            Time = start,
            Callback = () =>
            {
                var shaker = _cameraShaker.StartShake(magnitude, roughness, fadeInTime, posInfluence, rotInfluence);
                shaker.DeleteOnInactive = true;
                _shakers[index] = shaker;
            }
        };
        frm[0] = entry;
        entry = new JDTimeLineArg()
        {
            Time = highEnd,
            Callback = () =>
            {
                // Throws KeyNotFoundException if this index's start callback has not run first.
                _shakers[index].StartFadeOut(fadeOutTime);
            }
        };
        frm[1] = entry;
        return frm;
    }



    private void Start()
    {
        _sysStartTime = Time.time;
        for (int i = 0;i < Shakes.Length ;i++ )
        {
            // Each entry is built twice: the start event comes from one build and the fade-out
            // from the other.
            _timeLine.Add(CreateShake(i)[0]);
            _timeLine.Add(CreateShake(i)[1]);
        }
        _timeLine.Start();
    }

	/// <summary>
	/// 自动播放和测试播放独立，状态分离完全
	/// </summary>
    private void Update()
    {
        if (AutoShake)
            _timeLine.Update();
        _timeLineForTest.Update();
    }

	[Serializable]
    public class ShakeTime
    {
        public float Start;
        public float End;
        public float HighStart = -1;
        public float HighEnd = -1;
        [Tooltip("振幅")]
        public float Magnitude = 1;
        [Tooltip("震动平滑程度，越小越平滑")]
        public float Roughness = 1;
        public Vector3 PosInfluence = Vector3.one;
        public Vector3 RotInfluence = Vector3.zero;
    }
   
}
