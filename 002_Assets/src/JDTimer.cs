/*
 * Polls elapsed time against a stored baseline, reading scaled Time.time in mode 1 and real time
 * since startup otherwise. The first call after construction or Clear only sets the baseline and
 * returns false.
 */
using UnityEngine;

public class JDTimer
{
    float _lastTime = -1;

    int _mode = 0;

    public JDTimer(int mode = 0)
    {
        _mode = mode;
    }

    public int DeltaTime { get; private set; }

    public bool PerSecond()
    {
        return Second(1);
    }

    public bool Second(int sec)
    {
        bool ret = false;

        float sinceStartUp = Time.realtimeSinceStartup;

        if (_mode == 1)
        {
			sinceStartUp = Time.time;
        }

        DeltaTime = 0;

        if (_lastTime == -1)
        {
            _lastTime = sinceStartUp;
        }
        else
        {
            float delta = sinceStartUp - _lastTime;

            if (delta >= sec)
            {
                // Advances by whole seconds and keeps the fraction: baseline 10.0 and now 12.7
                // give DeltaTime 2 and baseline 12.0.
                DeltaTime = Mathf.FloorToInt(delta);
                _lastTime += DeltaTime;
                ret = true;
            }
        }

        return ret;
    }

    public bool AnyTime(float sec)
    {
        bool ret = false;

		float sinceStartUp = Time.realtimeSinceStartup;

		if (_mode == 1)
		{
			sinceStartUp = Time.time;
		}

        if (_lastTime == -1)
        {
            _lastTime = sinceStartUp;
        }
        else
        {
            float delta = sinceStartUp - _lastTime;

            if (delta >= sec)
            {
                // Advancing by exactly sec lets missed intervals catch up: sec 0.5, baseline 0 and
                // now 1.6 return true on three consecutive calls.
                _lastTime += sec;
                ret = true;
            }
        }

        return ret;
    }

    public void Clear()
    {
        _lastTime = -1;
        DeltaTime = 0;
    }
}
