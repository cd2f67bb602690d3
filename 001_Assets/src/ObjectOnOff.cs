/*
 * Combines several on/off votes, keyed by an int type, into one active state: the GameObject stays
 * active only while every recorded vote is true.
 */
using System.Collections.Generic;

public class ObjectOnOff : JDBehaviour
{
    private readonly Dictionary<int, bool> _boolValues = new Dictionary<int, bool>();

    public bool Value { get; private set; }

    /// <summary>
    /// Repeating a type overwrites its earlier vote; the first call always adds one, so the vote
    /// set is never empty when Value is computed.
    /// </summary>
    public bool SetActive(bool isActive, int type = 0)
    {
        if (_boolValues.ContainsKey(type))
        {
            _boolValues[type] = isActive;
        }
        else
        {
            _boolValues.Add(type, isActive);
        }
        CalculateValue();

        return Value;
    }

    protected virtual void OnValueUpdated(bool value)
    {
        gameObject.SetActive(value);
    }

    // 遍历值集合，只有所有值都为真时才能激活
    private void CalculateValue()
    {
        bool all = true;
        foreach (bool v in _boolValues.Values)
        {
            if (!v)
            {
                all = false;
                break;
            }
        }

        Value = all;
        OnValueUpdated(all);
    }
}
