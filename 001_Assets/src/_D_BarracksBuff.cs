/*
 * Shows the current and next recruitment time for the barracks and sells the time upgrade for
 * crystal once the player's level allows it. OnShow reads the time level from Soldier1 and looks
 * up that level and the next in Cfg.RobotFactoryUpgrade. It then either wires the buy button or
 * shows the level needed. A purchase goes through an RPC. Its reply deducts crystal locally,
 * refreshes all three soldier producers, re-shows any open _D_RobotFactory and closes this dialog.
 */
using UnityEngine;
using UnityEngine.UI;


public class _D_BarracksBuff : Dialog {
    
    Text _txt01;
    Text _txt02;
    Text _cost;
    Text _needLv;
    Button _buy;
    protected override void InitRef() {
        _txt01 = transform.Find<Text>("Main/Main/Text_01/Text_01");
        _txt02 = transform.Find<Text>("Main/Main/Text_02/Text_02");
        _cost = transform.Find<Text>("Main/ButtonBuy/Text");
        _needLv= transform.Find<Text>("Main/Text_Free");
        _buy = transform.Find<Button>("Main/ButtonBuy");
    }

    public void OnShow(int BuildingType) {
        // Only Soldier1's level is read, whatever BuildingType is passed in.
        var lv = Uinfo.Instance.Produce.Soldier1.barr_time_lv;
        var cfg = Cfg.RobotFactoryUpgrade;
        var data = cfg.GetData(lv);
        var next = cfg.GetNextLvData(lv);

        _txt01.text = Lang.Get("当前每次募兵时间") + ":" + TimeFormat(data.total_ts);
        _txt02.text = Lang.Get("加时后每次募兵时间") + ":\n" + "<Color=#00ff00ff>" + TimeFormat(next.total_ts) + "</Color>";
       int uneedLv = cfg.GetUpgradeUlv(lv);
         // The buy button shows only when the player level reaches the level the config requires
         // to upgrade from lv. Otherwise the localized requirement text takes its place.
         if(Uinfo.Instance.Player.Info.ulevel >= uneedLv)
          {
              _buy.gameObject.SetActive(true);
              _needLv.gameObject.SetActive(false);
              _cost.text = GLobal.NumFormat(cfg.GetUpgradeCost(lv));
              // The handler captures lv from this OnShow call, so the cost checked, shown and
              // deducted all come from the same config entry.
              _buy.onClick.SetListener(()=>{
                  // Crystal is compared locally before any request. If the player has too little,
                  // the crystal jump dialog opens and this dialog closes.
                  if (Uinfo.Instance.Res.Info.num_crystal >= cfg.GetUpgradeCost(lv))
                  {
                      Rpc.SendWithTouchBlocking<P_None>("upgradeBarrBuyTime", null, (P_None databack) =>
                      {
                          // The reply type carries no data, so the client subtracts the cost from
                          // its own resource count.
                          Uinfo.Instance.Res.AddRes(ResType.Crystal, -cfg.GetUpgradeCost(lv));
                          MessageManager.Show(Lang.Get("加时成功"));
                          Uinfo.Instance.AddItem("10031|1",true);
                          var dia = DialogManager.GetInstanceOfDialog<_D_RobotFactory>();
                          // For building type 21, 22 or 23, the matching producer refreshes with a
                          // callback that re-shows the robot factory dialog for that type. The
                          // other two producers refresh without a callback.
                          if (BuildingType == 21)
                          {
                              Uinfo.Instance.Produce.Soldier1.Refresh(()=> {
                                  if (dia != null)
                                  {
                                      dia.OnShow(BuildingType, -1, 0);
                                  }
                              });
                              Uinfo.Instance.Produce.Soldier2.Refresh(null);
                              Uinfo.Instance.Produce.Soldier3.Refresh(null);
                          }
                          if (BuildingType == 22)
                          {
                              Uinfo.Instance.Produce.Soldier2.Refresh(() => {
                                  if (dia != null)
                                  {
                                      dia.OnShow(BuildingType, -1, 0);
                                  }
                              });
                              Uinfo.Instance.Produce.Soldier1.Refresh(null);
                              Uinfo.Instance.Produce.Soldier3.Refresh(null);
                          }
                          if (BuildingType == 23)
                          {
                              Uinfo.Instance.Produce.Soldier3.Refresh(() => {
                                  if (dia != null)
                                  {
                                      dia.OnShow(BuildingType, -1, 0);
                                  }
                              });
                              Uinfo.Instance.Produce.Soldier1.Refresh(null);
                              Uinfo.Instance.Produce.Soldier2.Refresh(null);
                          }
                          var ulv = Uinfo.Instance.Player.Info.ulevel;
                          var tlv = Uinfo.Instance.Produce.Soldier1.barr_time_lv;
                          // The time level is read again from Soldier1 and checked against the
                          // config's tip level to decide whether to turn on the factory dialog's
                          // tip.
                          if (ulv >= Cfg.RobotFactoryUpgrade.GetTipLv(tlv))
                          {
                              if(dia != null)
                              {
                                  dia._tip.SetActive(true);
                              }
                              
                          }
                          Close();
                      });
                  }
                  else
                  {
                      DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Crystal);
                      this.Close();
                  }
              });
          }
          else
          {
              _buy.gameObject.SetActive(false);
              _needLv.gameObject.SetActive(true);
              _needLv.text = string.Format(Lang.Get("需要指挥官等级{0}级开启"), uneedLv);
          }
    }

    public override bool IsFullScreen() {
        return false;
    }

    protected override void OnCreate() {

    }

    /// <summary>
    /// Splits seconds into whole hours and minutes and drops any leftover seconds. Hours appear
    /// only when above zero. For example, 5400 gives 1 hour 30 minutes and 45 gives 0 minutes,
    /// using the localized unit labels.
    /// </summary>
    public string TimeFormat(float ts)
    {
        string textChange = "";
        int hourResult = Mathf.FloorToInt(ts / 3600); 
        if(hourResult > 0)
        {
            textChange = hourResult + Lang.Get("小时");
        }
        ts %= 3600;
        int minResult = Mathf.FloorToInt(ts /60);
        textChange = textChange + minResult + Lang.Get("分钟");
        return textChange;
    }
}
