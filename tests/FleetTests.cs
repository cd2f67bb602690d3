/*
 * Exercises the shipyard, fleet and ship-detail dialogs by running scripted client sessions
 * against a server started per test. It asserts on the dumped screen lines. Because every step
 * leaves its screen in the output, one string holds both the before and after values of an action.
 * The reform test instead splits the output into separate screens on "\n> " and checks particular
 * ones. Shared path prefixes for the first busy slot and for the equipment dialog keep the asserts
 * short.
 */
using System.Linq;
using Xunit;

// Ship yard and fleets: the fleet dialog, refilling and changing a team's ship, the idle ships,
// ship details and shares, equipment, a ship made from its parts and its showcase, through the start and the stand-in server.
public class FleetTests
{
    /// <summary>
    /// This is the prefix for the first slot of team 1's busy list, and the asserts append the
    /// child name to it.
    /// </summary>
    const string Fleet = "DialogRoot/_D_Fleet(Clone)/Main/Fleet1/List/Viewport/Content/List_1/Busy/";

    // a new commander has one team unlocked (techs 9001/9002 open the second and third), so team 2 refuses a ship.
    [Fact]
    public void TheFleetButtonShowsTheTeamWhoseShipIsRefilledAndThenSwappedForAnIdleOne()
    {
        using (var run = Run.WithServer())
        {
            // The script opens the fleet, refills soldiers, opens the exchange and takes the first
            // idle ship. It then switches to tab 2 and tries team 2's free slot, which is refused.
            var screen = run.Client(Run.IntoCity("fleet1", "click Button_Fleet", "wait 2", "click Btn_addsoldier", "wait 2",
                "click Btn_exchange", "wait 2", "click Btn_01", "wait 2", "click Btn_Tab2", "wait 2",
                "click Fleet2/List/Viewport/Content/List_1/Free", "wait 2", "click Btn_01", "wait 2"));
            Assert.Contains(Fleet + "Text_name \"<Color=#CCCCCCFF>[FF] Guard +1</Color>\"", screen);
            // The soldier line appears twice in the output: 100/200 before the refill and 200/200
            // after it.
            Assert.Contains(Fleet + "Text_soldier \"兵力: <Color=#00FF00FF>100</Color>/200\"", screen);
            Assert.Contains(Fleet + "Text_soldier \"兵力: <Color=#00FF00FF>200</Color>/200\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"士兵补充完毕\"", screen);
            Assert.Contains("Content_1/Item(Clone)/Busy/Text_Name \"Lv.1 Cruiser\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"成功上阵!\"", screen);
            // After the exchange, the same slot shows the Cruiser in place of the Guard.
            Assert.Contains(Fleet + "Text_name \"<Color=#00CCFFFF>[DD] Cruiser +1</Color>\"", screen);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"该舰队尚未解锁\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheShipyardListsTheShipsAndOneIsSharedToChat()
    {
        using (var run = Run.WithServer())
        {
            // Building008 is the tile that opens the shipyard. Btn_Tab2 shows the idle ships, and
            // the share is sent with the typed note and confirmed with _btnYes.
            var screen = run.Client(Run.IntoCity("fleet2", "click Btn_Next", "click Building008/0/0", "wait 2", "click Btn_Tab2", "wait 2",
                "click Busy/Button", "wait 2", "type InputField Look at my ship", "click Btn_share", "wait 1", "click _btnYes", "wait 2",
                "click __BtnClose", "wait 5"));
            Assert.Contains("Tab_Idle/ButtomText/TextNum \"当前上阵战舰数量：1/1\"", screen);
            Assert.Contains("Busy/Text_01 \"<Color=#CCCCCCFF>[FF]Guard +1</Color>\"", screen);
            Assert.Contains("Busy/Text_01 \"<Color=#00CCFFFF>[DD]Cruiser +1</Color>\"", screen);
            // The confirm prompt reports three shares left for the day.
            Assert.Contains("是否将该战舰信息分享到聊天频道？您今日还可分享3次", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"分享成功\"", screen);
            // The bar line is checked in two parts because the commander's name between them
            // varies.
            Assert.Contains("Chat/Mask/Text \"<Color=#6DFFA4FF>[", screen);
            Assert.Contains("<Color=#00CCFFFF>[DD] Cruiser</Color> Look at my ship\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void ShipDetailsShowItsStatsAndAnExpBookCannotLiftItAboveTheCommander()
    {
        using (var run = Run.WithServer())
        {
            // Icon_01 is the first experience book in the ship-level panel, and tapping it at
            // level 1 triggers the refusal.
            var screen = run.Client(Run.IntoCity("fleet3", "click Button_Fleet", "wait 2", "click Btn_detail", "wait 2",
                "click UpgradeShipLv/Icon_01", "wait 1"));
            Assert.Contains("_D_Airship02/AirShipText \"<Color=#CCCCCCFF>[FF]Guard +1</Color>\"", screen);
            Assert.Contains("Inf/Inf_Text/Text_01 \"火力强度 : <Color=#ffff66ff>100</Color>\"", screen);
            Assert.Contains("Inf/Inf_01/Lv/Text_Lv \"Lv.1\"", screen);
            Assert.Contains("UpgradeShipLv/Icon_01/Content/TextLeft \"x5\"", screen);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"战舰等级不能超过指挥官等级\"", screen);
            // The third detail slot stays locked below commander level 20, which is why the reform
            // test starts at level 20.
            Assert.Contains("Inf/Inf_03/Text_Free \"指挥官等级 20 级开启\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AtLevel20AReformShowsTheNextStarsGainsAndSpendsTheShipsPartsUntilTheyRunShort()
    {
        using (var run = Run.WithServer("--level 20"))
        {
            // The "screen" steps force extra dumps. The reform button is pressed three times, and
            // the third press should fail for lack of parts.
            var output = run.Client(Run.IntoCity("reform", "click Button_Fleet", "wait 2", "click Btn_detail", "wait 2", "click Inf_03/Button", "wait 3",
                "screen", "click _D_Top_ShipReform(Clone)/Main/Button", "wait 3", "screen", "click _D_Top_ShipReform(Clone)/Main/Button", "wait 3",
                "click _D_Top_ShipReform(Clone)/Main/Button", "wait 2"));
            // The output is split on "\n> " so each screen can be found and checked on its own.
            var screens = output.Split("\n> ");
            // Worked values: before any reform, firepower growth is 100, the next star adds 20,
            // and 40 parts are held against 10 needed.
            var before = screens.First(s => s.Contains("Main/Level02/01"));
            Assert.Contains("Main/Level01/01 \"火力强度成长：<Color=#ffff66ff>100</Color>\"", before);
            Assert.Contains("Main/Level02/01 \"+20\"", before);
            Assert.Contains("Main/Level02/04 \"+40\"", before);
            Assert.Contains("Main/ships/Bg2/Icon/Text \"<Color=#CCCCCCFF>Guard+2</Color>\"", before);
            Assert.Contains("List01/HaveClip \"40\"", before);
            Assert.Contains("List01/NeedClip \"10\"", before);
            // After the first reform, growth is 120 (100+20) and parts are 30 (40−10), with the
            // next star needing 20.
            var after = screens.First(s => s.Contains("List01/HaveClip \"30\""));
            Assert.Contains("Main/Level01/01 \"火力强度成长：<Color=#ffff66ff>120</Color>\"", after);
            Assert.Contains("Main/Level01/04 \"士兵载量成长：<Color=#ffff66ff>240</Color>\"", after);
            Assert.Contains("Main/ships/Bg1/Icon/Text \"<Color=#CCCCCCFF>Guard+2</Color>\"", after);
            Assert.Contains("List01/NeedClip \"20\"", after);
            // After the second reform there are 10 parts (30−20) against 30 needed. The third
            // press therefore ends in the shortage alert.
            var screen = screens.Last(s => s.Trim().Length > 0);
            Assert.Contains("List01/HaveClip \"10\"", screen);
            Assert.Contains("List01/NeedClip \"30\"", screen);
            Assert.Contains("AlertOK(Clone)/AlertText \"零件不足，前往造舰或展开基地战有几率得到战舰零件\"", screen);
            Assert.DoesNotContain("[Exception]", output);
        }
    }

    [Fact]
    public void TheFleetIsCopiedIntoTheDefenceLineUp()
    {
        using (var run = Run.WithServer())
        {
            // Btn_Tab3 is the defence tab, and Copy then _btnYes copy the main fleet into it.
            var screen = run.Client(Run.IntoCity("fleet4", "click Btn_Next", "click Building008/0/0", "wait 2", "click Btn_Tab3", "wait 2",
                "click Copy/Button", "wait 1", "click _btnYes", "wait 2"));
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"复制主力战舰，得到防守战舰\"", screen);
            Assert.Contains("Tab_Def/Scroll View/Viewport/Content/ListItemModel1/Main/pos2/02/Text_Name \"FF Guard\"", screen);
            // The slot for the copied Guard carries a slider at value 1.
            Assert.Contains("Tab_Def/Scroll View/Viewport/Content/ListItemModel1/Main/pos2/02/Slider [slider 1]", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void ATechCloneIsActivatedAndItsBonusCounted()
    {
        using (var run = Run.WithServer())
        {
            // The script opens the second detail slot's tech-clone list and activates the first
            // entry.
            var screen = run.Client(Run.IntoCity("fleet5", "click Button_Fleet", "wait 2", "click Btn_detail", "wait 2",
                "click Inf_02/Button", "wait 2", "click Content/0(Clone)/Button", "wait 2"));
            // Both counts appear in the output, 1 / 1 before activation and 0 / 1 after it, along
            // with the +5 firepower bonus.
            Assert.Contains("_D_Top_TechClone(Clone)/Main/Main/Viewport/Content/0(Clone)/Name \"Cannon upgrade (1 / 1)\"", screen);
            Assert.Contains("_D_Top_TechClone(Clone)/Main/TopInf/Inf_Text/power \"火力强度: <Color=#00ff66ff>+5</Color>\"", screen);
            Assert.Contains("_D_Top_TechClone(Clone)/Main/Main/Viewport/Content/0(Clone)/Name \"Cannon upgrade (0 / 1)\"", screen);
            // the commander's power follows (push 2036): the Guard's cannon 100 -> 105 counts 10000/3 -> 10500/3 against cfg_fight
            Assert.Contains("PowerEffectRoot/pfb_CEPromote(Clone)/Main/Text \"战斗力  +167\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    /// <summary>
    /// This is the prefix for the equipment dialog. Main_01 is its upgrade page and Main_02 its
    /// list page.
    /// </summary>
    const string Equip = "DialogRoot/_D_Top_Airship_Equip(Clone)/ScaleRoot/";

    [Fact]
    public void EquipmentIsPutIntoAnEmptySlotUpgradedAndTakenOff()
    {
        using (var run = Run.WithServer())
        {
            // Slot 02 starts empty and receives the first listed item. The slot is then reopened
            // and upgraded, closed and reopened, and on tab 2 the banner button takes the item
            // off. A final reopen lists it again.
            var screen = run.Client(Run.IntoCity("fleet6", "click Button_Fleet", "wait 2", "click Btn_detail", "wait 2",
                "click Equip/Equip01/02", "wait 2", "click 0(Clone)/Button", "wait 2", "click Equip/Equip01/02", "wait 2",
                "click Main_01/Button", "wait 2", "click _D_Top_Airship_Equip(Clone)/__BtnClose", "wait 1",
                "click Equip/Equip01/02", "wait 2", "click Btn_Tab/Btn_02", "wait 1", "click Banner/Button", "wait 2",
                "click Equip/Equip01/02", "wait 2"));
            Assert.Contains(Equip + "Main_02/Scroll View/Viewport/Content/0(Clone)/Name \"Light armor\"", screen);
            // Soldier capacity reads 250 while the light armor is fitted.
            Assert.Contains("Inf/Inf_Text/Text_04 \"士兵载量 : <Color=#99ffffff>250</Color>\"", screen);
            Assert.Contains(Equip + "Main_01/EquipName/NameAfter \"Heavy cannon\"", screen);
            Assert.Contains(Equip + "Main_01/Inf/Scroll View/Viewport/Content/0/Text_Need \"2\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"装备改装成功！\"", screen);
            // After the upgrade to the heavy cannon, firepower reads 120.
            Assert.Contains("Inf/Inf_Text/Text_01 \"火力强度 : <Color=#ffff66ff>120</Color>\"", screen);
            Assert.Contains(Equip + "Main_02/Banner/Name \"Heavy cannon\"", screen);
            Assert.Contains(Equip + "Main_02/Scroll View/Viewport/Content/0(Clone)/Name \"Heavy cannon\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AShipIsMadeFromItsPartsAndShownFiringInTheShowcase()
    {
        using (var run = Run.WithServer())
        {
            // The parts are used from bag tab 2. The 16 s wait covers the ship display, and
            // afterwards the shipyard's idle tab must list the new ship.
            var screen = run.Client(Run.IntoCity("fleet7", "click Button_Bag", "wait 2", "click Btn_Tap/Btn_02", "wait 1",
                "click Btn_use", "wait 1", "click _btnYes", "wait 2", "click Btn_finish", "wait 16", "click __BtnClose", "wait 2",
                "click __BtnClose", "wait 1", "click Btn_Next", "click Building008/0/0", "wait 2", "click Btn_Tab2", "wait 2"));
            // The prompt names 30 parts as the cost of unlocking the Carrier.
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"确定使用30个零件解锁战舰Carrier吗?\"", screen);
            Assert.Contains("DialogRoot/_D_ShipDisplay(Clone)/UI/Text_title \"恭喜获得\"", screen);
            Assert.Contains("DialogRoot/_D_ShipDisplay(Clone)/UI/Text_name1 \"<Color=#00FF33FF>[CA] Carrier </Color>\"", screen);
            Assert.Contains("DialogRoot/_D_ShipDisplay(Clone)/UI/ShipUnlock/ship_data/Text_value/Text_damage \"150\"", screen);
            Assert.Contains("Tab_Idle/Scroll View/Viewport/Content/0(Clone)/Busy/Text_01 \"<Color=#00FF33FF>[CA]Carrier +1</Color>\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
