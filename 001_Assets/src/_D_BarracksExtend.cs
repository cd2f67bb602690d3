/*
 * Offers one more production or recruitment queue for crystal. OnShow keeps the producer and item
 * and fills in the current and after-purchase queue counts and capacity. The buy button, wired in
 * OnCreate, checks the queue limit, asks for confirmation and checks gold. It then calls
 * IncreaseTeam, whose callback refreshes an open _D_RobotFactory.
 */
using UnityEngine;
using UnityEngine.UI;


public class _D_BarracksExtend : Dialog {
    
    Text _currentTeamNum;
    Text _currentRobotFactoryCap;
    Text _addTeamNum;
    Text _addRobotFactoryCap;
    Button _buyTeam;
    Text _needMoney;

    P_ProduceItem _info;
    ProduceTeamInfo _produce;

    #region impl Dialog
    public override bool IsFullScreen() {
        return false;
    }

    protected override void InitRef() {
        _currentTeamNum = FindText("Main/Main/Text_01/Text_01");
        _currentRobotFactoryCap = FindText("Main/Main/Text_01/Text_02");
        _addTeamNum = FindText("Main/Main/Text_02/Text_01");
        _addRobotFactoryCap = FindText("Main/Main/Text_02/Text_02");
        _buyTeam = FindButton("Main/ButtonBuy");
        _needMoney = FindText("Main/ButtonBuy/Text");
    }

    protected override void OnCreate() {
        InitButton();
    }
    #endregion

    public void OnShow(ProduceTeamInfo produce, P_ProduceItem info) {
        _produce = produce;
        _info = info;
        int level = Uinfo.Instance.Building.GetBuildingLv(_info.building_pos);
        // Capacity is the base cap for the building's level plus the cap from queues already
        // bought. The green "+" figure shows what the next queue would add.
        int capNum = Cfg.RobotFactory.GetRobotCap(level) + Cfg.RobotFactory.GetRobotCapByTeamNum(_produce.AddedProduceListNum);
        _currentTeamNum.text = Lang.Get("当前募兵队列：") + _produce.GetTotalTeamNum();
        _currentRobotFactoryCap.text = Lang.Get("兵营容量上限：") + capNum;
        _addTeamNum.text = Lang.Get("募兵队列：") + _produce.GetTotalTeamNum() +  "<Color=#00ff00ff>+1</Color>";
        _addRobotFactoryCap.text = Lang.Get("兵营容量") + "：" + capNum + "<Color=#00ff00ff>+" + Cfg.RobotFactory.GetRobotIncreaseCap(_produce.AddedProduceListNum) + "</Color>";
        // This is the same GetIncreaseTeamPrice value used in the confirmation question and the
        // gold check.
        _needMoney.text = _produce.GetIncreaseTeamPrice().ToString();
    }

    void InitButton() {
        _buyTeam.onClick.SetListener(() => {
            // Once AddedProduceListNum reaches MaxIncreasedTeamNum, only an alert is shown and no
            // purchase is offered.
            if(_produce.AddedProduceListNum >= _produce.MaxIncreasedTeamNum) {
                Alert.Ok(Lang.Get("已经扩展到最大数目了！"));
                return;
            }
            string tip = string.Format(Lang.Get("是否花费{0}氪晶购买一个生产队列?"), _produce.GetIncreaseTeamPrice());
            string teamTipStr = Lang.Get( "生产队列+1");
            // Robot factory buildings use the recruitment wording for both the question and the
            // success message.
            if(Cfg.Building.IsRobotFactory(_info.building_pos)) {
                tip = string.Format(Lang.Get("是否花费{0}氪晶购买一个征兵队列?"), _produce.GetIncreaseTeamPrice());
                teamTipStr = Lang.Get("征兵队列+1");
            }
            _AlertYesNo alertYN = Alert.YesNo(tip);
            alertYN.SetYesCallback(()=>{
                // If the gold check fails, only the alert closes and this dialog stays open.
                if(new ItemGold(_produce.GetIncreaseTeamPrice()).CheckWithFalseHandle()) {
                    alertYN.Close();
                    _produce.IncreaseTeam(()=>{
                        MessageManager.Show(teamTipStr);
                        var dialog = DialogManager.GetInstanceOfDialog<_D_RobotFactory>();
                        if(dialog != null) {
                            dialog.OnTeamIncreased();
                            dialog.OnShow(_info.building_pos, -1, 0);
                        }
                    });
                    // This dialog closes right after IncreaseTeam is called, without waiting for
                    // its callback.
                    if(DialogManager.IsDialogShown("_D_BarracksExtend")) {
                        DialogManager.CloseDialog<_D_BarracksExtend>();
                    }
                }else {
                    alertYN.Close();
                }
            });
        });
    }

    
}
