/*
 * Holds progress ranges [progress_start, progress_end], each with ship_id, step and rewards, and
 * finds the row a progress value falls in. The rows must be in order, because GetMaxProgress reads
 * the last row's end and throws on an empty list.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataShipPreUnlockMission
{
    List<cfg_ship_preunlock_mission> _data = new List<cfg_ship_preunlock_mission>();
    public void Init(List<cfg_ship_preunlock_mission> data)
    {
        _data = data;
    }

    /// <summary>
    /// The loop does not stop at a match, so with overlapping ranges the last matching row wins;
    /// all outputs stay 0 if nothing matches.
    /// </summary>
    public void GetUnlockProcessInfo(int process, out int start, out int end, out int shipid)
    {
        start = 0;
        end = 0;
        shipid = 0;

        for (int i = 0; i < _data.Count; i++)
        {
            if (process >= _data[i].progress_start && process <= _data[i].progress_end)
            {
                shipid = _data[i].ship_id;
                start = _data[i].progress_start;
                end = _data[i].progress_end;
            }
        }
    }

    public int GetMaxProgress()
    {
        return _data[_data.Count - 1].progress_end;
    }

    /// <summary>
    /// Returns the first matching row, unlike GetUnlockProcessInfo; no match gives 0.
    /// </summary>
    public int GetUnlockShipID(int process)
    {
        for (int i = 0; i < _data.Count; i++)
        {
            if (process >= _data[i].progress_start && process <= _data[i].progress_end)
            {
                return _data[i].ship_id;
            }
        }

        return 0;
    }

    public int GetStep(int process)
    {
        for (int i = 0; i < _data.Count; i++)
        {
            if (process >= _data[i].progress_start && process <= _data[i].progress_end)
            {
                return _data[i].step;
            }
        }
        return -1;
    }

    /// <summary>
    /// 检查当前进度是否应该解锁船
    /// </summary>
    public int CheckUnLockShip(int process)
    {
        // Takes the first step-0 row with a ship whose end the progress has reached and whose ship
        // is not yet in the shipyard. It returns that row's end and sets the shared _hasUnlockShip
        // flag; otherwise it clears the flag and returns process unchanged.
        for (int i = 0; i < _data.Count; i++)
        {
            if (process >= _data[i].progress_end && _data[i].ship_id != 0 && _data[i].step == 0)
            {
                var ship = Uinfo.Instance.ShipYard.FindShip(_data[i].ship_id);
                if (ship == null)
                {
                    process = _data[i].progress_end;
                    _ShipPreUnlock.Instance._hasUnlockShip = true;
                    return process;
                }
            }
        }
        _ShipPreUnlock.Instance._hasUnlockShip = false;
        return process;
    }


    /// <summary>
    /// rewards holds comma-separated "item|count|offset" entries and matches when progress_start +
    /// offset equals process. With start 100, "2001|5|20" matches process 120 and gives item 2001
    /// with count 5; no match returns null.
    /// </summary>
    public P_Item3 GetMinRewartdPorecssInfo(int process)
    {
        P_Item3 item = new P_Item3();
        for (int i = 0; i < _data.Count; i++)
        {
            if (process >= _data[i].progress_start && process <= _data[i].progress_end && _data[i].ship_id != 0 && _data[i].step == 1 && _data[i].rewards != null)
            {

                string[] temp = _data[i].rewards.Split(',');

                foreach (var v in temp)
                {
                    string[] rewardDrop = v.Split('|');

                    if (int.Parse(rewardDrop[2]) + _data[i].progress_start == process)
                    {
                        item.itemid = int.Parse(rewardDrop[0]);
                        item.count = int.Parse(rewardDrop[1]);
                        return item;
                    }
                }
            }
        }
        return null;
    }
}
