/*
 * Keeps two talent records, type 1 (res) and type 2 (tech), and answers whether an id is still
 * free for one of them. RefreshInfo installs placeholder records that hold only the type before
 * sending the request, so the getters return an object even before the response arrives. Server
 * entries then replace the placeholders by type.
 */
using System;
using System.Collections.Generic;
public class TalentInfo : DataModel
{
    private P_TalentInfo _resInfo;
    private P_TalentInfo _techInfo;
    public void RefreshInfo(Action callback)
    {
        _resInfo = new P_TalentInfo();
        _resInfo.talent = 1;
        _techInfo = new P_TalentInfo();
        _techInfo.talent = 2;
        Rpc.SendWithTouchBlocking<List<P_TalentInfo>>("getUserTalentInfo", null, (data) => 
        {
            for (int i = 0; i < data.Count; i++)
            {
                if (data[i].talent == 1)
                {
                    _resInfo = data[i];
                }
                if (data[i].talent == 2)
                {
                    _techInfo = data[i];
                }
            }
            if (callback != null) callback();
        });
    }

    public P_TalentInfo GetResInfo()
    {
        return _resInfo;
    }
    public P_TalentInfo GetTechInfo()
    {
        return _techInfo;
    }

    public bool HasFreeTime(int talentId, int id)
    {
        // A free use remains when the id is absent from the comma-separated history_ids. For
        // example, history "3,7" gives false for 7 and true for 5. An empty history gives true,
        // and any other talentId gives false.
        if (talentId == 1)
        {
            if(!string.IsNullOrEmpty(_resInfo.history_ids))
            {
                string[] strs = _resInfo.history_ids.Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    if (id == int.Parse(strs[i]))
                        return false;
                }
            }
            return true;
        }
        else if (talentId == 2)
        {
            if (!string.IsNullOrEmpty(_techInfo.history_ids))
            {
                string[] strs = _techInfo.history_ids.Split(',');
                for (int i = 0; i < strs.Length; i++)
                {
                    if (id == int.Parse(strs[i]))
                        return false;
                }
            }
            return true;
        }
        return false;
    }
}
