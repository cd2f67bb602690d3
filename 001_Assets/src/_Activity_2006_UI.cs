using UnityEngine.UI;

/// <summary>
/// Page of activity 2006 (ActInfo_2006): the activity's name and text, the gold bought so far and the
/// extra rate, and the time left.
/// </summary>
public class _Activity_2006_UI : ActivityUI
{
    private int _aid = 2006;
    private Text _title;
    private Text _desc;
    private Text _pay;
    private Text _time;

    public override void OnCreate()
    {
        _title = transform.FindText("Title");
        _desc = transform.FindText("Desc");
        _pay = transform.FindText("Pay");
        _time = transform.FindText("Time");
        EventCenter.Instance.UpdateActivityUI.AddListener((int aid) =>
        {
            if (_aid == aid)
                OnShow();
        });
    }

    public override void OnShow()
    {
        var actInfo = (ActInfo_2006)ActivityManager.Instance.GetActivityInfo(_aid);
        _title.text = actInfo._name;
        _desc.text = actInfo._desc;
        _pay.text = string.Format(Lang.Get("已充值{0}氪晶，额外赠送{1}%"), actInfo.payGold, actInfo.payRate);
        _time.text = string.Format(Lang.Get("剩余时间：{0}"), GLobal.TimeFormat(actInfo.LeftTime));
    }
}
