using Xunit;

// Battle, rebels and stages, through the start and the stand-in server.
public class BattleTests
{
    [Fact]
    public void TheStageMapShowsTheFirstStageAndItsDetailShowsRewardsAndStamina()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("stagemap", "click Btn_Next", "click Button_Stages", "wait 3", "screen",
                "click Rebel3/Normal/Button", "wait 2"));
            Assert.Contains("DialogRoot/_D_Stages(Clone)/Scroll View/Viewport/Content/0(Clone)/Rebel3/Normal/Text \"1-1\"", screen);
            Assert.Contains("DialogRoot/_D_StageDetail(Clone)/Monst_rebel/Bg/Title \"Stage 1\"", screen);
            Assert.Contains("DialogRoot/_D_StageDetail(Clone)/Monst_rebel/Main/Icon/01/Text \"Metal\"", screen);
            Assert.Contains("DialogRoot/_D_StageDetail(Clone)/Monst_rebel/Main/Text_Tili \"剩余行动力:100\"", screen);
            Assert.Contains("DialogRoot/_D_StageDetail(Clone)/Monst_rebel/Main/Button/Button_Atk1 [button]", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AttackingTheFirstStagePlaysTheBattleAndShowsTheRewards()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("stageatk", "click Btn_Next", "click Button_Stages", "wait 3",
                "click Rebel3/Normal/Button", "wait 2", "click Button_Atk1", "wait 5", "screen", "wait 30", "screen"));
            Assert.Contains("Battle/BattleUI/Top/03/TextName \"Pirate\"", screen);
            Assert.Contains("Battle/Atk/atkShips/Node1/PFB_ship_huwei_1(Clone)/_shipUi(Clone)/Slider [slider", screen);
            Assert.Contains("DialogRoot/_D_BattleReward(Clone)/Root_Ships/Main/Ship1/Name \"Lv.1 Guard\"", screen);
            Assert.Contains("DialogRoot/_D_BattleReward(Clone)/Root_Prizes/Main/Prize1/Count \"x1000\"", screen);
            Assert.DoesNotContain("战斗发生错误", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AWonBossStageSweepsFiveTimesAndItsRewardShipIsFound()
    {
        using (var run = Run.WithServer())
        {
            // The stage map is opened again after each win: the path animation that refreshes the next cell needs laid-out positions.
            var screen = run.Client(Run.IntoCity("stagesweep", "click Btn_Next", "click Button_Stages", "wait 3",
                "click Rebel3/Normal/Button", "wait 2", "click Button_Atk1", "wait 20", "click __BtnClose", "wait 2",
                "click __BtnClose", "click Button_Stages", "wait 3", "click Rebel4/Boss/Button", "wait 2", "click Button_Atk1", "wait 25",
                "click __BtnClose", "wait 2", "click __BtnClose", "click Button_Stages", "wait 3", "click Rebel4/Boss/Button", "wait 2",
                "screen", "click Button_Sweep", "wait 3", "screen", "click __BtnClose", "wait 2", "click RewardShipLeft/Btn", "wait 2",
                "screen", "click Btn_Main", "wait 5", "screen"));
            Assert.Contains("DialogRoot/_D_StageDetail(Clone)/Monst_rebel/Main/Button/Button_Sweep/Btn_Text \"扫荡5次\"", screen);
            Assert.Contains("DialogRoot/_D_BattleReward(Clone)/Root_Prizes/Main/Prize1/Count \"x4000\"", screen);
            Assert.Contains("DialogRoot/_D_BattleReward(Clone)/Text_Repeat \"扫荡3次\"", screen);
            Assert.Contains("DialogRoot/_D_RebelShipSelect(Clone)/Main_1/ShipNode_1/TextName \"[CA]Carrier\"", screen);
            Assert.Contains("DialogRoot/_D_RebelShipSelect(Clone)/Text_BtnDesc \"免费搜寻\"", screen);
            Assert.Contains("DialogRoot/_D_ShipDisplay(Clone)/UI/Text_title \"恭喜获得\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheWorldMissionTrackerOpensTheWorldBossAndItsAttackPlaysTheBattle()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("worldboss", "click Btn_Next", "click ButtonWorld", "wait 5",
                "click _btnWorldMission", "wait 3", "click _btnAttack", "wait 5", "screen", "wait 20", "screen"));
            Assert.Contains("World/WorldWithoutCamera/pfb_WorldMainMenu/_txtWorldMission \"Attack the pirate fleet once\"", screen);
            Assert.Contains("DialogRoot/_D_WorldBoss(Clone)/_txtTitle \"海盗联队\"", screen);
            Assert.Contains("DialogRoot/_D_WorldBoss(Clone)/_txtMonstHP \"剩余兵力 <Color=#ffcc00ff>300</Color>/300\"", screen);
            Assert.Contains("Battle/BattleUI/Top/03/TextName \"Raider\"", screen);
            Assert.Contains("DialogRoot/_D_BattleReward(Clone)/Root_Ships/Main/Ship1/Name \"Lv.1 Guard\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AttackingAnEnemyBaseFromItsPopupShowsTheCommanderLevelGate()
    {
        using (var run = Run.WithServer())
        {
            // A tap while a cell is chosen only clears the choice, so the planet is tapped twice (as in WorldTests).
            var screen = run.Client(Run.IntoCity("enemyatk", "click Btn_Next", "click ButtonWorld", "wait 5", "tap 3.Rigel", "tap 3.Rigel",
                "wait 1", "click _btnAtk", "wait 1", "click AlertOK(Clone)/_btn", "click __BtnClose", "type _inputX 150", "type _inputY 50",
                "click _btnJump", "wait 3", "tap 1.Vega", "tap 1.Vega", "wait 2", "click _btnAttack", "wait 1"));
            Assert.Contains("DialogRoot/_D_Top_Star(Clone)/_PD_enemy/_infoMod/_textPlayerName \"Rigel\"", screen);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"指挥官不足30级，无法发起基地战\"", screen);
            // a group battle on a neutral planet (B4) waits for level 30 too
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"指挥官先磨砺至30级，再发动战役吧\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AfterResearchingScoutingAnEnemyBaseIsScoutedAtAChosenLevelAndTheReportOpens()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("enemyspy", "click Btn_Next", "click Building006/0/0", "click Btn_Tab3", "wait 1",
                "click Scouting", "wait 1", "click Tips/Main/Busy/Button02", "wait 1", "click Main/Btn/Button", "click BtnSpeedup",
                "click _btnYes", "click BtnHarvest", "wait 1", "click __BtnClose", "wait 1", "click ButtonWorld", "wait 5",
                "tap 3.Rigel", "tap 3.Rigel", "wait 1", "click _btnReconnaissance", "wait 1", "click _btnRLv", "wait 1",
                "click _btnDo", "wait 2", "click AlertRoot/AlertYesNo(Clone)/_btnYes", "wait 2"));
            Assert.Contains("_D_Top_Research(Clone)/Main/Equip/Name/Text \"Scouting Lv.1\"", screen);
            Assert.Contains("_D_Reconnaissance(Clone)/_txtLv2 \"2\"", screen);
            Assert.Contains("_D_Reconnaissance(Clone)/_txtResCost \"<Color=#66ff66ff>消耗能源 x300</Color>   <Color=#ffcc00ff>消耗氪晶 x10</Color>\"", screen);
            Assert.Contains("pfb_WorldMainMenu/_textGold \"988\"", screen);
            Assert.Matches("_D_Top_Email\\(Clone\\)/MailTab2/Text_title \"对<Color=#ff9900ff>\\[.+\\] Lv.3 Rigel \\[\\d+,\\d+\\]</Color>侦察，结果如下\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    // B4: at level 30 a battle is opened on a neutral planet of no state (its preparation 15 minutes at level 1); the war
    // row shows the attackers (none yet) against the garrison, the first fleet joins free to arrive at the start, and the
    // map label's row then counts its soldiers.
    [Fact]
    public void AtLevel30AGroupBattleIsOpenedOnANeutralPlanetAndTheFirstFleetJoinsTheAttackers()
    {
        using (var run = Run.WithServer("--level 30"))
        {
            var all = run.Client(Run.IntoCity("groupatk", "click Btn_Next", "click ButtonWorld", "wait 5", "type _inputX 150", "type _inputY 50",
                "click _btnJump", "wait 3", "tap 1.Vega", "tap 1.Vega", "wait 2", "click _btnAttack", "wait 1", "click _btnYes", "wait 2",
                "click _btnYes", "wait 3", "click _btnEngage", "wait 1", "click _btnConfirm", "wait 2", "click _btnAction", "wait 3",
                "click Button_UnderAttack", "wait 3"));
            var s = WorldTests.Screens(all);
            string Back(int k) => s[s.Length - 3 - k];
            const string R = "DialogRoot/_D_JoinBattle(Clone)/Main/warItem/";
            Assert.Contains("DialogRoot/_D_Top_Star(Clone)/_PD_npc_enemy/_infoMod/_textNpcName \"Vega\"", Back(14));
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"是否在此处发起战役？\\n战役准备时间15分钟。\"", Back(12));
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/_textBtnYes \"加入战役\"", Back(10));
            Assert.Contains(R + "_playerBtn1 \"[帝国]Commander", Back(8));
            Assert.Contains(R + "_SoldierNum1 \"0\"", Back(8));
            Assert.Contains(R + "_playerBtn2 \"[海盗]Vega\" [button]", Back(8));
            Assert.Contains(R + "_SoldierNum2 \"1000\"", Back(8));
            Assert.Contains(R + "_timeInfo \"14:", Back(8));
            Assert.Contains("DialogRoot/_D_FleetAction_base(Clone)/_textAdvise \"加入战役，参与进攻\"", Back(4));
            Assert.Contains("DialogRoot/_D_FleetAction_base(Clone)/_textCostEng \"0\"", Back(4));
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"舰队已向目标进发\"", Back(2));
            Assert.Contains(R + "_SoldierNum1 \"200\"", Back(0));
            Assert.Contains(R + "_SoldierNum2 \"1000\"", Back(0));
            Assert.DoesNotContain("[Exception]", all);
        }
    }
}
