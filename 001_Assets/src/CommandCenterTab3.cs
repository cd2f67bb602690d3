/*
 * Shows a tab with two countdowns (city protection and the second build queue) and up to four
 * military and four interior log rows. OnCreate caches the widgets once. OnShow subscribes to the
 * per-second tick and requests the server data, and the reply goes to UpdateData, which fills the
 * rows, wires the two add buttons and writes the countdowns. Each tick, OnTimePass rewrites only
 * the countdowns, using timestamps held in Uinfo rather than the server reply. OnShow and OnClose
 * must be called in pairs, or the tick handler is added more than once.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CommandCenterTab3 : TabViewBase
{
    [Tooltip("城池保护剩余时间")]
    private Text _proLeftTime;

    [Tooltip("第二建造队列剩余时间")]
    private Text _buildingTeamLeftTime;
    
    private Button _addBtn0;
    private Button _addBtn1;

    private GameObject[] _militaryList;
    private GameObject[] _interiorList;

    // 服务器数据
    private P_GovInfo _govInfoConfig;

    public override void OnCreate()
    {
        _proLeftTime = transform.Find<Text>("List_01/01/TextProLeftTime", true);
        _buildingTeamLeftTime = transform.Find<Text>("List_01/02/TextBuildingTeam", true);

        _addBtn0 = transform.Find<Button>("List_01/01/Button", true);
        _addBtn1 = transform.Find<Button>("List_01/02/Button", true);

        // Both slot arrays hold exactly four entries, and the refresh loops run over these
        // lengths, so any note past the fourth is never shown.
        _militaryList = new GameObject[4];
        _militaryList[0] = transform.Find<GameObject>("List_02/01", true);
        _militaryList[1] = transform.Find<GameObject>("List_02/02", true);
        _militaryList[2] = transform.Find<GameObject>("List_02/03", true);
        _militaryList[3] = transform.Find<GameObject>("List_02/04", true);

        _interiorList = new GameObject[4];
        _interiorList[0] = transform.Find<GameObject>("List_03/01", true);
        _interiorList[1] = transform.Find<GameObject>("List_03/02", true);
        _interiorList[2] = transform.Find<GameObject>("List_03/03", true);
        _interiorList[3] = transform.Find<GameObject>("List_03/04", true);
    }

    public override void OnShow()
    {
        TimeManager.Instance.TimePassSecond += OnTimePass;

        // 获取数据
        Rpc.SendWithTouchBlocking<P_GovInfo>("getGovOtherInfo", (string)null, UpdateData);
    }

    public override void OnClose()
    {
        TimeManager.Instance.TimePassSecond -= OnTimePass;
    }

    // 更新数据
    private void UpdateData(P_GovInfo data)
    {
        _govInfoConfig = data;
        RefreshMilitaryInfo();
        RefreshInteriorInfo();

        RefreshProfitInfo();
        UpdateProgress();
    }

    // 时间更新通知
    private void OnTimePass(long curTime)
    {
        UpdateProgress();
    }

    private void RefreshProfitInfo()
    {
        // The listeners are set again on every reply. The protection dialog gets UpdateProgress as
        // its callback, so that text refreshes right after a purchase, while the build-queue
        // dialog gets null and its text waits for the next tick.
        _addBtn0.onClick.SetListener(() =>
        {
            DialogManager.Show<_D_BuyProp>().OnShow(PropType.Protection, UpdateProgress);
        });
        _addBtn1.onClick.SetListener(() =>
        {
            DialogManager.Show<_D_BuyProp>().OnShow(PropType.Building, null);
        });
    }

    // 更新文本显示
    private void UpdateProgress()
    {
        var syncTime = TimeManager.ServerTimestamp;
        // proleftTime is worked out from the build-team timestamp and feeds the build-queue text,
        // while buildingTeamleftTime is worked out from the protection timestamp and feeds the
        // protection text.
        var proleftTime = Uinfo.Instance.BuildingTeam.build_team_ts - syncTime;
        var buildingTeamleftTime = Uinfo.Instance.Player.Info.protect_ts - syncTime;

        // Example: an end timestamp of 1000 at server time 1200 gives -200, so the queue reads as
        // not opened, while at 900 it gives 100 and shows the formatted 100. Only a negative value
        // counts as ended, so exactly zero still shows a remaining time.
        if (proleftTime < 0)
        {
            _buildingTeamLeftTime.text = Lang.Get("暂未开启");
        }
        else
        {
            _buildingTeamLeftTime.text = Lang.Get("剩余时间") + GLobal.TimeFormat(proleftTime, true, true);
        }
        if (buildingTeamleftTime < 0)
        {
            _proLeftTime.text = Lang.Get("无");
        }
        else
        {
            _proLeftTime.text = Lang.Get("剩余时间") + GLobal.TimeFormat(buildingTeamleftTime, true, true);
        }
    }

    // 刷新军事记录
    private void RefreshMilitaryInfo()
    {
        // Slot i is filled from note i when the list has more than i entries and hidden otherwise.
        // With two notes, slots 0 and 1 are filled and slots 2 and 3 are hidden.
        for (int i = 0; i < _militaryList.Length; i++)
        {
            if (_govInfoConfig.military_note.Count <= i)
            {
                HideMilitaryItem(_militaryList[i]);
            }
            else
            {
                DefineMilitaryItem(_militaryList[i], _govInfoConfig.military_note[i]);
            }
        }
    }

    // 刷新内政记录
    private void RefreshInteriorInfo()
    {
        for (int i = 0; i < _interiorList.Length; i++)
        {
            if (_govInfoConfig.gov_note.Count <= i)
            {
                HideInteriorItem(_interiorList[i]);
            }
            else
            {
                DefineInteriorItem(_interiorList[i], _govInfoConfig.gov_note[i]);
            }
        }
    }

    // 军事记录
    private void DefineMilitaryItem(GameObject item, P_GovInfo_Military config)
    {
        var time = item.transform.FindChild("TimeText");
        var tex = item.transform.FindChild("ContentText");
        var btn = item.transform.FindChild("Button");
        // The children are switched back on because an earlier refresh with fewer notes may have
        // hidden this slot.
        time.gameObject.SetActive(true);
        tex.gameObject.SetActive(true);
        btn.gameObject.SetActive(true);

        time.GetComponent<Text>().text = TimeManager.ToServerDateTime(config.ts).ToString("MM-dd HH:mm:");
        tex.GetComponent<Text>().text = config.msg;
        // The lambda captures this row's config, so each button asks for its own mail id. The
        // reply's defender name is translated before the dialog shows it.
        btn.GetComponent<Button>().onClick.SetListener(() =>
        {
            Rpc.SendWithTouchBlocking<P_MailDetail>("getMailDetail", Json.ToJsonString(config.mid), data =>
            {
                data.uname_def = Lang.TranslateJsonString(data.uname_def);
                DialogManager.Show<_D_Top_Email>().OnShowByDetail(data);
            });
        });

    }

    // 隐藏军事记录
    private void HideMilitaryItem(GameObject go)
    {
        var time = go.transform.FindChild("TimeText");
        var tex = go.transform.FindChild("ContentText");
        var btn = go.transform.FindChild("Button");
        time.gameObject.SetActive(false);
        tex.gameObject.SetActive(false);
        btn.gameObject.SetActive(false);
    }

    // 内政记录
    private void DefineInteriorItem(GameObject go, P_GovInfo_Interior config)
    {
        var time = go.transform.FindChild("TimeText");
        var tex = go.transform.FindChild("ContentText");
        time.gameObject.SetActive(true);
        tex.gameObject.SetActive(true);

        time.GetComponent<Text>().text = TimeManager.ToServerDateTime(config.ts).ToString("MM-dd HH:mm:");
        tex.GetComponent<Text>().text = config.msg;
    }

    // 隐藏内政记录
    private void HideInteriorItem(GameObject go)
    {
        // Interior rows have no button, so only the time and content children are toggled, and the
        // slot object itself stays active.
        var time = go.transform.FindChild("TimeText");
        var tex = go.transform.FindChild("ContentText");
        time.gameObject.SetActive(false);
        tex.gameObject.SetActive(false);
    }
}
