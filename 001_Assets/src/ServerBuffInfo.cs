/*
 * Caches the player's buffs by buff type, and lookups treat expired or missing buffs as a
 * zero-valued placeholder.
 */
using System.Collections.Generic;
using System;

public class ServerBuffInfo : DataModel
{
    private Dictionary<int, P_BuffInfo> _buffList = new Dictionary<int, P_BuffInfo>();

    public override void OnCreate()
    {
        
    }

    public void Refresh(Action callback = null)
    {
        WorldNetwork.Inst.GetUserBuff((buffList) =>
        {
            // Each refresh replaces the whole dictionary, and two buffs of the same type make Add
            // throw. The callback runs before the GetNewBuff broadcast.
            _buffList = new Dictionary<int, P_BuffInfo>();

            foreach (var buff in buffList)
            {
                _buffList.Add(buff.type, buff);
            }
            if (callback != null)
            {
                callback();
            }

            EventCenter.Instance.GetNewBuff.Broadcast();
        });
    }
    public P_BuffInfo GetBuffInfo(int TypeID)
    {
        // A stored buff counts only while end_ts is after the server time. Otherwise a new
        // placeholder with value 0, end_ts 0 and the current user's uid is returned, so callers
        // never get null.
        if (_buffList.ContainsKey(TypeID) && _buffList[TypeID].end_ts > TimeManager.ServerTimestamp)
        {
            return _buffList[TypeID];
        }
        else
        {
            return new P_BuffInfo().SetNull(TypeID);
        }
    }
}

public class P_BuffInfo
{
    public int uid;
    public int type;
    public int value;
    public int end_ts;
    public P_BuffInfo SetNull(int _type)
    {
        uid = User.Uid;
        type = _type;
        value = 0;
        end_ts = 0;
        return this;
    }
}

public static class UserBuffType
{
    public static int BUFF_REDUCE_MARCH_TIME = 1001;
    public static int BUFF_ADD_PRODUCE_SOLDIER = 1002;
}
