using System;
using System.Linq;
using Xunit;

// Battle, rebels and stages, through the start and the stand-in server.
public class BattleTests
{
    [Fact]
    public void TheStageMapShowsTheFirstStageAndItsDetailShowsRewardsAndStamina()
    {
        using (var run = Run.WithServer())
        {
            // The explicit screen step dumps the stage map before the stage's detail opens, so
            // both the 1-1 cell and the detail dialog appear in the output.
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
            // The first dump, after five seconds, catches the battle scene with its ships; the
            // second, thirty seconds later, shows the reward dialog.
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
            // The boss stage, won once, offers the five-time sweep on its detail dialog.
            Assert.Contains("DialogRoot/_D_StageDetail(Clone)/Monst_rebel/Main/Button/Button_Sweep/Btn_Text \"扫荡5次\"", screen);
            Assert.Contains("DialogRoot/_D_BattleReward(Clone)/Root_Prizes/Main/Prize1/Count \"x4000\"", screen);
            Assert.Contains("DialogRoot/_D_BattleReward(Clone)/Text_Repeat \"扫荡3次\"", screen);
            // After the reward dialog closes, RewardShipLeft opens the ship search, and Btn_Main
            // then shows the ship that was found.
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
            // The world mission tracker leads straight to the world boss dialog. _btnAttack starts
            // the battle, which is dumped after five seconds and again after twenty for the
            // rewards.
            var screen = run.Client(Run.IntoCity("worldboss", "click Btn_Next", "click ButtonWorld", "wait 5",
                "click _btnWorldMission", "wait 3", "click _btnAttack", "wait 5", "screen", "wait 20", "screen"));
            Assert.Contains("World/WorldWithoutCamera/pfb_WorldMainMenu/_btnWorldMission/_txtWorldMission \"Attack the pirate fleet once\"", screen);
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
            // Rigel's base popup is checked first. At the default level its attack is refused, and
            // the second alert comes after jumping to 150,50 and tapping Vega.
            Assert.Contains("DialogRoot/_D_Top_Star(Clone)/_PD_enemy/_infoMod/_textPlayerName \"Rigel\"", screen);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"指挥官不足30级，无法发起基地战\"", screen);
            // a group battle on a neutral planet waits for level 30 too
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"指挥官先磨砺至30级，再发动战役吧\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    // At level 30 the attack's first mode (the nearest reach, 5 stamina) sends the first fleet to Rigel's base; arrived, it
    // meets the fleet the base's scout report shows (three Lv.3 ships, 1122 soldiers), too strong for it: its report comes
    // (push 2013) and nothing is looted.
    [Fact]
    public void AtLevel30AnAttackOnAnEnemyBaseMarchesThereAndItsReportArrivesWithTheLoot()
    {
        // The --level 30 option lifts the gate the previous test hits, so the attack goes on to
        // choose a mode and send a fleet.
        using (var run = Run.WithServer("--level 30"))
        {
            var all = run.Client(Run.IntoCity("enemywar", "click Btn_Next", "click ButtonWorld", "wait 5", "tap 3.Rigel", "tap 3.Rigel", "wait 1",
                "click _btnAtk", "wait 1", "click _btnConfirm", "wait 2", "click _typeItem0/_button", "wait 1", "click _btnAction", "wait 1",
                "wait 2", "wait 50", "click Button_Mail", "wait 2", "click Btn_Tap/Btn_02", "wait 1",
                "click DialogRoot/_D_Email(Clone)/Tab_02/Viewport/Content/Mail_01(Clone)/Btn_open", "wait 3"));
            var s = WorldTests.Screens(all);
            const string W = "DialogRoot/_D_FleetAction_war(Clone)/";
            // modes is found by its content. The others are counted back from the last screen:
            // 10th for the sent fleet, 9th for the world menu, 5th for the mail list.
            string modes = s.First(x => x.Contains(W + "_battleTypeMod/_txtTarget")), sent = s[s.Length - 10], home = s[s.Length - 9], mails = s[s.Length - 5];
            Assert.Contains(W + "_battleTypeMod/_txtTarget \"Lv.3 Rigel\"", modes);
            Assert.Contains(W + "_battleTypeMod/_typeItem0/_txtCost \"消耗行动力 x5\"", modes);
            Assert.Contains(W + "_battleTypeMod/_typeItem2/_txtCost \"消耗行动力 x20\"", modes);
            // The hint is looked for in the screen before sent as well as in sent, so it passes
            // whichever of the two dumps caught it.
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"舰队已出击\"", s[s.Length - 11] + sent);
            Assert.Contains("FleetMods/Fleet0(Clone)/_txtName \"第一舰队 出征\"", sent);
            Assert.Contains("Mail_01(Clone)/Text_title \"Attack failed\"", mails);
            Assert.Contains("Mail_01(Clone)/Text_desc \"Against Rigel\"", mails);
            // The world menu's resources still read the 50K they start with.
            Assert.Contains("pfb_WorldMainMenu/_textMetal \"50K\"", home);
            Assert.Contains("pfb_WorldMainMenu/_textCrystal \"50K\"", home);
            Assert.Contains("pfb_WorldMainMenu/_textEnergy \"50K\"", home);
            // The third screen from the end is the opened report, showing the defender's 1122
            // soldiers and its first ship.
            Assert.Contains("MailTab3/FightInf/Soldier/User_02/Text_soldier \"总兵力：1122\"", s[s.Length - 3]);
            Assert.Contains("FightInf/ScrollView/Viewport/Content/0(Clone)/Def/Text_name \"<Color=#00FF33FF>Lv.3 Carrier +1</Color>\"", s[s.Length - 3]);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    [Fact]
    public void AfterResearchingScoutingAnEnemyBaseIsScoutedAtAChosenLevelAndTheReportOpens()
    {
        using (var run = Run.WithServer())
        {
            // Scouting is researched first, finished with a gold speed-up and harvested. On the
            // world map, _btnRLv raises the scout level once and the cost alert is confirmed.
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
            // spy level 2 (the tech's 1 and one more): what the Lv.3 base holds, its soldiers and its yard, not yet its fleet
            const string Report = "_D_Top_Email(Clone)/MailTab2/SuccessView/Viewport/Content/";
            Assert.Contains(Report + "01/Text_res/Text_metal \"27K\"", screen);
            Assert.Contains(Report + "02/Text_soldier \"兵营总兵力为：1200\"", screen);
            Assert.Contains(Report + "03/Content/0(Clone)/Text_name \"Carrier-D +1\"", screen);
            Assert.Contains(Report + "05/Text_title \"主力战舰\"", screen);
            // Section 04 has no content at this scout level, while 05 already shows its title.
            Assert.DoesNotContain(Report + "04/Content", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AKeptCommandersFleetOnItsWayIsTickeredItsTapListsTheAttackAndTheWarningGoesWhenItLands()
    {
        using (var run = Run.WithServer())
        {
            // The server march step has the server send a kept commander's fleet at the base. The
            // long wait lets it land before the rebuild and join-battle dialogs are closed.
            var s = WorldTests.Screens(run.Client(Run.IntoCity("hostile", "click Btn_Next", "server march hostile", "wait 3", "click Btn_Main",
                "wait 5", "wait 50", "click _D_BaseRebuild(Clone)/content/Button", "click _D_JoinBattle(Clone)/__BtnClose", "wait 3")));
            // Counted back from the last screen: the 9th holds the alert ticker, the 7th the
            // join-battle dialog, the 3rd the city after the landing.
            string ticker = s[s.Length - 9], dialog = s[s.Length - 7], landed = s[s.Length - 3];
            Assert.Matches("Bars/Alert/Mask/Text_Warning \"<Color=#ff3333ff>\\[警报\\]</Color> Rigel\\[\\d+,\\d+\\]进攻我的基地 00:00:\\d\\d\"", ticker);
            Assert.Contains("_D_JoinBattle(Clone)/Main/warItem/_playerBtn1 \"[攻]Rigel\"", dialog);
            Assert.Contains("_D_JoinBattle(Clone)/Main/warItem/_SoldierNum1 \"900\"", dialog);
            Assert.Contains("_D_JoinBattle(Clone)/Main/warItem/_SoldierNum2 \"100\"", dialog);
            Assert.Contains("Canvas/Menu/Bars/Chat/Image [button]", landed);
            Assert.DoesNotContain("Bars/Alert/", landed);
            // The output was split into screens, so they are joined again to search all of it for
            // exceptions.
            Assert.DoesNotContain("[Exception]", string.Concat(s));
        }
    }

    // at level 30 a battle is opened on a neutral planet of no state (its preparation 15 minutes at level 1); the war
    // row shows the attackers (none yet) against the garrison, the first fleet joins free to arrive at the start, and the
    // map label's row then counts its soldiers.
    [Fact]
    public void AtLevel30AGroupBattleIsOpenedOnANeutralPlanetAndTheFirstFleetJoinsTheAttackers()
    {
        using (var run = Run.WithServer("--level 30"))
        {
            var all = run.Client(Run.IntoCity("groupatk", "click Btn_Next", "click ButtonWorld", "wait 5", "type _inputX 150", "type _inputY 50",
                "click _btnJump", "wait 3", "tap 1.Vega", "tap 1.Vega", "wait 2", "click _btnAttack", "wait 1", "click _btnYes", "wait 2",
                "click _btnYes", "wait 3", "click _btnEngage", "wait 1", "click _btnConfirm", "wait 2", "click _btnAction", "wait 1",
                "wait 2", "click Button_UnderAttack", "wait 3"));
            var s = WorldTests.Screens(all);
            // Back(k) counts k further back from the third-to-last screen: Back(0) is s[s.Length -
            // 3], and Back(15) is s[s.Length - 18].
            string Back(int k) => s[s.Length - 3 - k];
            const string R = "DialogRoot/_D_JoinBattle(Clone)/Main/warItem/";
            Assert.Contains("DialogRoot/_D_Top_Star(Clone)/_PD_npc_enemy/_infoMod/_textNpcName \"Vega\"", Back(15));
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"是否在此处发起战役？\\n战役准备时间15分钟。\"", Back(13));
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/_textBtnYes \"加入战役\"", Back(11));
            // Before the join, the attackers' side is the commander alone with 0 soldiers against
            // Vega's 1000, and the timer reads 14 minutes into the 15-minute preparation.
            Assert.Contains(R + "_playerBtn1 \"[攻]Commander", Back(9));
            Assert.Contains(R + "_SoldierNum1 \"0\"", Back(9));
            Assert.Contains(R + "_playerBtn2 \"[守]Vega\" [button]", Back(9));
            Assert.Contains(R + "_SoldierNum2 \"1000\"", Back(9));
            Assert.Contains(R + "_timeInfo \"14:", Back(9));
            Assert.Contains("DialogRoot/_D_FleetAction_base(Clone)/_textAdvise \"加入战役，参与进攻\"", Back(5));
            Assert.Contains("DialogRoot/_D_FleetAction_base(Clone)/_textCostEng \"0\"", Back(5));
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"舰队已向目标进发\"", Back(3) + Back(2));
            // Back(0), read after the join, counts the first fleet's 200 soldiers on the
            // attackers' side.
            Assert.Contains(R + "_SoldierNum1 \"200\"", Back(0));
            Assert.Contains(R + "_SoldierNum2 \"1000\"", Back(0));
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // a group battle at its start (--prepare 70; Altair, Lv.2, 48 s away in the next area, which map step 50 lets the map show): the first
    // fleet's 200 soldiers lose to the garrison's 2000, the report comes by mail and the battle's label leaves the map; in a
    // second battle a fleet that would arrive after the start is refused, as its dialog warns.
    [Fact]
    public void AtLevel30AGroupBattlesStartMailsItsReportAndLeavesTheMapAndALateFleetIsRefused()
    {
        using (var run = Run.WithServer("--level 30", "--map-step 50", "--prepare 70"))
        {
            // Both battles share the opening and joining steps; only the wait between them
            // differs, 3 the first time and 25 the second.
            string[] open = { "tap 2.Altair", "tap 2.Altair", "wait 2", "click _btnAttack", "wait 1", "click _btnYes", "wait 2", "click _btnYes" };
            // Counting waits as seconds, the first fleet leaves about 2+3+1+2 = 8 s after the
            // battle opens and arrives 48 s later, inside the 70 s preparation. The second leaves
            // about 2+25+1+2 = 30 s in and would arrive after the start.
            string[] join = { "click _btnEngage", "wait 1", "click _btnConfirm", "wait 2", "click _btnAction", "wait 1" };
            var all = run.Client(Run.IntoCity("groupend", new[] { "click Btn_Next", "click ButtonWorld", "wait 5", "type _inputX 150", "type _inputY 150",
                "click _btnJump", "wait 2", "type _inputX 104", "type _inputY 103", "click _btnJump", "wait 3" }.Concat(open).Append("wait 3").Concat(join)
                .Concat(new[] { "wait 60", "click Button_Mail", "wait 2", "click Btn_Tap/Btn_02", "wait 1",
                "click DialogRoot/_D_Email(Clone)/Tab_02/Viewport/Content/Mail_01(Clone)/Btn_open", "wait 3", "click _D_Top_Email(Clone)/__BtnClose",
                "click _D_Email(Clone)/__BtnClose", "wait 20" }).Concat(open).Append("wait 25").Concat(join).ToArray()));
            var s = WorldTests.Screens(all);
            // started is the screen just before the mail dialog first appears, after the 60 s
            // wait. If no screen held the dialog, FindIndex would give -1 and the index -2 would
            // throw.
            string started = s[Array.FindIndex(s, x => x.Contains("_D_Email(Clone)")) - 1];
            const string M = "DialogRoot/_D_Top_Email(Clone)/MailTab3/";
            // The under-attack button is looked for in the whole output, since it is only on the
            // label before the battle starts.
            Assert.Contains("PFB_world_npc_YING01/Canvas/UIroot/Button_UnderAttack [button]", all);
            Assert.Contains("PFB_world_npc_YING01/Canvas/UIroot/MyName/UserName_NPC \"2.Altair\"", started);
            Assert.DoesNotContain("Button_UnderAttack", started);
            Assert.Contains("Tab_02/Viewport/Content/Mail_01(Clone)/Text_title \"Group attack failed\"", all);
            Assert.Contains("Tab_02/Viewport/Content/Mail_01(Clone)/Text_desc \"Against Altair\"", all);
            Assert.Contains(M + "FightInf/Soldier/User_01/Text_soldier \"总兵力：200\"", all);
            Assert.Contains(M + "FightInf/Soldier/User_02/Text_soldier \"总兵力：2000\"", all);
            Assert.Contains(M + "Defeat/Text_title \"Defeat at Altair\"", all);
            // Both the fleet dialog's advice and the alert come from the second, late join.
            Assert.Contains("DialogRoot/_D_FleetAction_base(Clone)/_textAdvise \"舰队航行时间超出，无法加入战斗\"", all);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"舰队航行时间超出，无法加入战斗\"", all);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // on defence: the war row of a kept commander's fleet marching on the base calls for backup to defend it, three
    // sends a march, the help request in the faction chat.
    [Fact]
    public void TheWarRowOfAKeptCommandersMarchOnTheBaseCallsForDefenceAndTheRequestShowsInTheFactionChat()
    {
        using (var run = Run.WithServer())
        {
            // _btnCallBackup is opened twice around one sent request, so its count reads 3 before
            // the send and 2 after.
            var all = run.Client(Run.IntoCity("defhelp", "click Btn_Next", "server march defhelp", "wait 3", "click Btn_Main", "wait 3",
                "click _btnCallBackup", "wait 1", "type _inputField Hurry", "click _btnSendMail", "wait 2", "click Bars/Chat/Image", "wait 2",
                "click _D_Talk(Clone)/__BtnClose", "click Btn_Main", "wait 3", "click _btnCallBackup", "wait 1"));
            const string D = "DialogRoot/_D_Tips_CallBackup(Clone)/_txt_Count \"发送一条求援信息到聊天频道，本次战斗还可发送";
            Assert.Contains(D + "3次\"", all);
            // The chat line carries the kept commander's name and coordinates, followed by the
            // note typed into the prompt.
            Assert.Matches("_D_Talk\\(Clone\\)/Main/Viewport/Content/ListItemModelMe\\(Clone\\)/Chat/State/Text_msg \"Defend Commander\\d+ \\[\\d+,\\d+\\]! Hurry\"", all);
            Assert.Contains(D + "2次\"", all);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // the attack on Rigel's base opens its battle; the map label's war row (its attackers the marching fleet's 100 soldiers,
    // its garrison the base's 1200) carries the backup call, which posts the help request with the note to the faction chat.
    [Fact]
    public void AtLevel30TheAttackedBasesWarRowCallsForBackupAndTheRequestShowsInTheFactionChat()
    {
        using (var run = Run.WithServer("--level 30"))
        {
            var all = run.Client(Run.IntoCity("backup", "click Btn_Next", "click ButtonWorld", "wait 5", "tap 3.Rigel", "tap 3.Rigel", "wait 1",
                "click _btnAtk", "wait 1", "click _btnConfirm", "wait 2", "click _typeItem0/_button", "wait 1", "click _btnAction", "wait 3",
                "click Button_UnderAttack0", "wait 3", "click _btnCallBackup", "wait 1", "type _inputField Hurry", "click _btnSendMail", "wait 2",
                "click Bars/Chat/Image", "wait 2"));
            const string R = "DialogRoot/_D_JoinBattle(Clone)/Main/warItem/", D = "DialogRoot/_D_Tips_CallBackup(Clone)/";
            Assert.Contains(R + "_btnCallBackup [button]", all);
            Assert.Contains(R + "_playerBtn2 \"[守]Rigel\" [button]", all);
            Assert.Contains(R + "_SoldierNum1 \"100\"", all);
            Assert.Contains(R + "_SoldierNum2 \"1200\"", all);
            // The backup prompt names Rigel followed by a coloured coordinate, so only its start
            // is matched.
            Assert.Contains(D + "_txt_Front \"我对Rigel<color=#ffdd20ff>[", all);
            Assert.Contains(D + "_txt_Count \"发送一条求援信息到聊天频道，本次战斗还可发送3次\"", all);
            // The posted chat message ends with the note typed into _inputField.
            Assert.Matches("_D_Talk\\(Clone\\)/Main/Viewport/Content/ListItemModelMe\\(Clone\\)/Chat/State/Text_msg \"Backup to attack Rigel \\[\\d+,\\d+\\]! Hurry\"", all);
            Assert.DoesNotContain("[Exception]", all);
        }
    }
}
