/*
 * Lists the player's recent messages. Refresh sorts Uinfo.Instance.Recent.Infos into two fixed
 * slots (fleet types and type 401) and a scroll list of everything else. It runs when the dialog
 * is shown and whenever RecentMessageUpdate fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_RecentMessage : Dialog
{
    private ListView _listBaseInfo;
    private _RecentMessageItem2 _itemMyFleet;
    private _RecentMessageItem2 _itemFall;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        EventCenter.Instance.RecentMessageUpdate.AddListener(Refresh);
    }

    public void OnShow()
    {
        Refresh();
    }

    public void Refresh()
    {
        // The list and both fixed slots are reset first, so entries from an earlier refresh do not
        // remain.
        _listBaseInfo.Clear();
        _itemMyFleet.RefreshDefault(2);
        _itemFall.RefreshDefault(3);

        var data = Uinfo.Instance.Recent.Infos;

        var dataCnt = data.Count;
        var cnt = 0;
        for (var i = 0; i < dataCnt; i++)
        {
            var info = data[i];
            // Messages of these six types all go to the single fleet slot; each match calls
            // Refresh on that same item.
            if (info.type == 203
                || info.type == 201
                || info.type == 299
                || info.type == 202
                || info.type == 298
                || info.type == 301
            )
            {
                _itemMyFleet.Refresh(info);
            }
            else if (info.type == 401)
            {
                _itemFall.Refresh(info);
            }
            else
            {
                cnt++;
                _listBaseInfo.AddItem<_RecentMessageItem>().Refresh(info);
            }
        }

        // An empty list gets one default row, and the list is then padded with blank rows to five.
        // For example, two messages give three null rows, and no messages give the default row
        // plus four blank rows.
        if (cnt == 0)
        {
            cnt++;
            _listBaseInfo.AddItem<_RecentMessageItem>().RefreshDefault(1);
        }

        if (cnt < 5)
        {
            for (var i = 0; i < 5 - cnt; i++)
            {
                _listBaseInfo.AddItem<_RecentMessageItem>().Refresh(null);
            }
        }
    }

    protected override void InitRef()
    {
        _listBaseInfo = ListView.Create<_RecentMessageItem>(transform.Find("Main/Main_01/Scroll View"));
        var obj = transform.Find("Main/Main_02/MyFleet");
        var obj2 = transform.Find("Main/Main_03/DropItem");
        _itemMyFleet = obj.gameObject.AddBehaviour<_RecentMessageItem2>();
        _itemFall = obj2.gameObject.AddBehaviour<_RecentMessageItem2>();
    }
}
