using UnityEngine.UI;

/// <summary>
/// Page of the double activities 2010-2016 (ActInfo_ActivityDouble): the activity's name, its text and
/// the time left. The doubling itself belongs to the screens that test IsActDuration.
/// </summary>
public class _ActivityDouble_UI : ActivityUI
{
    private int _aid;
    private Text _title;
    private Text _desc;
    private Text _time;

    public override void SetAid(int aid)
    {
        _aid = aid;
    }

    public override void OnCreate()
    {
        _title = transform.FindText("Title");
        _desc = transform.FindText("Desc");
        _time = transform.FindText("Time");
    }

    public override void OnShow()
    {
        var actInfo = ActivityManager.Instance.GetActivityInfo(_aid);
        _title.text = actInfo._name;
        _desc.text = actInfo._desc;
        _time.text = string.Format(Lang.Get("剩余时间：{0}"), GLobal.TimeFormat(actInfo.LeftTime));
    }
}
