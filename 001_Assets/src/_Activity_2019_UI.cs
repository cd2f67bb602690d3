/*
 * Shows activity 2019's reward entries as a list ordered by tid, rebuilding it on show and
 * whenever the update event names this activity. Claiming a row calls GetAct2019Reward, and its
 * callback marks that entry finished and rewarded, then redraws only that row.
 */
using UnityEngine;

public class _Activity_2019_UI : ActivityUI {
    private int _aid = 2019;
    ListView _listRewards;
    ActInfo_2019 actInfo;
    private void InitData()
    {
        actInfo = (ActInfo_2019)ActivityManager.Instance.GetActivityInfo(_aid);
    }
    public override void OnCreate()
    {
        _listRewards = ListView.Create<_Act2019Item>(transform.Find("Scroll View"));
        InitData();

        EventCenter.Instance.UpdateActivityUI.AddListener((int aid) =>
        {
            if (_aid != aid)
                return;
            UpdateUi();
        });
    }
    public override void OnShow()
    {
        UpdateUi();
    }
    public void UpdateUi()
    {
        _listRewards.Clear();
        var datas = actInfo._data2019;
        // Sorting is in place, so the list held by actInfo is itself reordered.
        datas.Sort((a, b) =>
        {
            return a.tid.CompareTo(b.tid);
        });
        for (int i = 0, max = datas.Count; i < max; ++i)
        {
            var itemInfo = datas[i];
            _listRewards.AddItem<_Act2019Item>().Refresh(itemInfo, (item) =>
            {
                actInfo.GetAct2019Reward(itemInfo.tid, () =>
                {
                    // These writes change the entry in actInfo's list, so a later rebuild keeps
                    // the claimed state.
                    itemInfo.finished = 1;
                    itemInfo.get_reward = 1;
                    item.UpdateUI(itemInfo);
                });
            });
        }
    }
}
