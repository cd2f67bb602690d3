/*
 * Shows a timed resource-collection overlay on a world map unit, with a progress bar and countdown
 * updated every frame and a harvest button once the timer ends. Show binds the unit and its
 * resource record, which Update and the button both read. Clicking harvest sends the gain request
 * and applies the reply.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class _FarmResLoading : IUpdate
{
    public void Init(ObjectGroup og)
    {
        this.UI = og;
        this._TimeCount = this.UI.Get<Text>("_TimeCount");
        this._Loading = this.UI.Get<Slider>("Loading");
        this._BtnHarvest = this.UI.Get<Button>("_BtnHarvest");
        this._BtnHarvest.onClick.AddListener(delegate ()
        {
            JDDebug.Dump(this.resInfo, "GetRes");
            Rpc.SendWithTouchBlocking<string>("gainUserMapRes", Json.ToJsonString(new object[]
            {
                this.resInfo.id
            }), delegate (string data)
            {
                this.worldUnit.AddEventComplete();
                Uinfo.Instance.FarmRes.RefreshId(this.resInfo.id, null);

                // The reply is read as an item id and an amount separated by '|'. Ids 30 to 32 are
                // announced and refresh soldier production, the building team or tech production
                // instead of being added as items.
                string[] itemStr = data.Split(new char[]
                {
                    '|'
                });
                int num = int.Parse(itemStr[0]);
                int num2 = int.Parse(itemStr[1]);

                if (num >= 30 && num <= 32)
                {
                    MessageManager.Show(string.Format(Lang.Get("获得") + " : {0}{1}s", Cfg.Item.GetItemName(num), num2));
                    switch (num)
                    {
                        case 30:
                            Uinfo.Instance.Produce.Soldier1.Refresh(delegate () { });
                            Uinfo.Instance.Produce.Soldier2.Refresh(delegate () { });
                            Uinfo.Instance.Produce.Soldier3.Refresh(delegate () { });
                            break;
                        case 31:
                            Uinfo.Instance.BuildingTeam.Refresh(delegate () { });
                            break;
                        case 32:
                            Uinfo.Instance.Produce.Tech.Refresh(delegate () { });
                            break;
                    }
                }
                else
                {
                    Uinfo.Instance.AddItem(num, num2, false);
                    MessageManager.ShowRewards(data);
                }
            });
        });
        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }

    /// <summary>
    /// The panel is visible only for status 1. The harvest button stays hidden until Update finds
    /// the timer done. Returns whether the panel is now active.
    /// </summary>
    public bool Show(P_WorldUnitInfo planetInfo, _WorldUnit unit)
    {
        this.worldUnit = unit;
        this._BtnHarvest.gameObject.SetActive(false);
        this.resInfo = Uinfo.Instance.FarmRes.GetResInfo(planetInfo.cqr_uid);
        this.start_ts = this.resInfo.start_ts;
        this.finish_ts = this.resInfo.finish_ts;
        bool flag = this.resInfo.status == 1;
        if (flag)
        {
            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
        return this.gameObject.activeSelf;
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Null when Init has not set UI.
    /// </summary>
    public GameObject gameObject
    {
        get
        {
            bool flag = this.UI == null;
            GameObject result;
            if (flag)
            {
                result = null;
            }
            else
            {
                result = this.UI.gameObject;
            }
            return result;
        }
    }

    public void Update()
    {
        // Progress is in whole percent. For example, start 1000, finish 1100 and now 1050 give
        // 100*50/100 = 50. Past the finish, or with a zero-length span, the bar is full and the
        // label invites collection.
        int num = (int)(TimeManager.ServerTimestamp - this.start_ts);
        long num2 = this.finish_ts - this.start_ts;
        bool flag = num <= num2 && num2 > 0L;
        if (flag)
        {
            this._Loading.value = (float)(100 * num / num2);
            this._TimeCount.text = WorldUtils.getLastTime(this.finish_ts);
        }
        else
        {
            this._Loading.value = 100f;
            this._TimeCount.text = Lang.Get("点击收取");
        }
        // Once the elapsed time reaches the span the button is shown; the next Show hides it
        // again.
        bool flag2 = num >= num2;
        if (flag2)
        {
            this._BtnHarvest.gameObject.SetActive(true);
        }
    }

    private long start_ts;

    private long finish_ts;

    private P_FarmRes resInfo;

    private ObjectGroup UI;

    private Slider _Loading;

    private Button _BtnHarvest;

    private Text _TimeCount;

    private _WorldUnit worldUnit;
}
