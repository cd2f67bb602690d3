/*
 * Shows how many senior base rebuilds remain and refreshes that text on show, when the base is
 * moved by an attack, and when construction at building position 8 finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ShipyardTabRebuild : TabViewBase
{
    private Text _textTimes;

    public override void Awake()
    {
        base.Awake();
        _textTimes = transform.Find<Text>("Text_times");
        SetListerner();
    }

    private void SetListerner()
    {
        EventCenter.Instance.BaseMoveByAtk.AddListener(RefreshUi);
        // Finished constructions at any other building position are ignored.
        EventCenter.Instance.ConstructingFinish.AddListener((teamInfo) =>
            {
                if (teamInfo.building_pos == 8)
                    RefreshUi();
            });
    }

    public override void OnShow()
    {
        RefreshUi();
    }

    private void RefreshUi()
    {
        int times = Uinfo.Instance.BaseRebuild.Info.senior_rebuild_count;
        _textTimes.text = string.Format(Lang.Get("高级重建基地次数：{0}"), times);
    }
}
