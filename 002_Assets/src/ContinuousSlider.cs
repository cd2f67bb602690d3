/*
 * Makes a Slider glide toward each new value instead of jumping to it. Assigning value only
 * records a destination, the distance left and a duration. Update then turns elapsed time into 0–1
 * progress on a linear or out-cubic curve and writes the in-between value through Slider's
 * two-argument Set. JumpToValue writes the destination at once.
 */
using DG.Tweening.Core.Easing;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// 带有持续特性的滚动条
/// </summary>
[RequireComponent(typeof(Slider))]
public class ContinuousSlider : Slider
{
    [SerializeField, Range(0.1f, 20f), Tooltip("从0%-100%的时间(以此描述速度)")]
    private float m_MaxTime = 2f;

    [SerializeField]
    private bool m_Easing;

    [SerializeField]
    private float m_MinDelta = 1f;

    [SerializeField]
    private bool m_JumpOnEnable;

    private float _duration = 1f;
    private float m_DestValue;

    private float _deltaValue;
    private float _easedTime;

    private float DestValue
    {
        get
        {
            return m_DestValue;
        }
        set
        {
            m_DestValue = value;

            _easedTime = 0;
            _deltaValue = m_DestValue - m_Value;
            // Duration is the share of the range covered times m_MaxTime, floored at m_MinDelta.
            // For example, range 0–100, moving 20→70 with m_MaxTime 2 gives 50/100*2 = 1 s.
            _duration = Mathf.Max(m_MinDelta, Mathf.Abs(m_DestValue - m_Value) / (maxValue - minValue) * m_MaxTime);
        }
    }

    public override float value
    {
        get
        {
            if (wholeNumbers)
                return Mathf.Round(m_Value);
            return m_Value;
        }
        set
        {
            Set(value);
        }
    }

    void Set(float input)
    {
        DestValue = input;
    }

    public void JumpToValue(float jumpValue = -1)
    {
        // Passing -1 keeps the pending destination, so the call just snaps to it.
        if (!Mathf.Approximately(jumpValue, -1))
        {
            DestValue = jumpValue;
        }
        Set(DestValue, true);
    }

    protected override void Awake()
    {
        base.Awake();
        // Starts the destination at the serialized value; otherwise Update would animate the
        // slider toward 0.
        m_DestValue = m_Value;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (m_JumpOnEnable)
        {
            JumpToValue();
        }
    }

    void Update()
    {
        //如果两者相同继续不运动
        if (Mathf.Approximately(m_Value, DestValue)) return;

        _easedTime += Time.deltaTime;
        float easedValue;
        if (m_Easing)
            easedValue = EaseManager.Evaluate(Ease.OutCubic, null, _easedTime, _duration, 0, 0);
        else
            easedValue = EaseManager.Evaluate(Ease.Linear, null, _easedTime, _duration, 0, 0);


        if (m_Value < DestValue)
            Set(Mathf.Min(DestValue - (1 - easedValue) * _deltaValue, DestValue), true);
        else
            Set(Mathf.Max(DestValue - (1 - easedValue) * _deltaValue, DestValue), true);
    }

}
