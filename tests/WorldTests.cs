/*
 * Plays scripted client sessions on the world map and the star map and asserts on the printed
 * screens: unit labels, search lists, planet pages, base moves, alliance calls, lordship, marches
 * and mining. Screens splits the output into one piece per command, and each test picks a screen
 * by its distance from the end, so adding or removing a command shifts those indexes.
 * Run.WithServer options such as --map-step, --level and --produce put the world into a later
 * state for a test. WorldMarchTests reuses Screens.
 */
using System.Linq;
using Xunit;

// The world map and the star map, through the start and the stand-in server.
public class WorldTests
{
    /// <summary>
    /// Prefix of every unit label on the map; the label child's name (Mine, NPC, Default, Enemy)
    /// shows how a unit is classed as well as its name.
    /// </summary>
    const string Unit = "World/WorldWithoutCamera/World__/UnitAnchor/";

    // The screens the start printed, one a command after what came before the first (the last two are the quit's).
    internal static string[] Screens(string all) => all.Split("\n> ");

    [Fact]
    public void TheWorldButtonShowsTheMapAroundTheBase()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("wanda", "click Btn_Next", "click ButtonWorld", "wait 5"));
            Assert.Contains("World/WorldWithoutCamera/pfb_WorldMainMenu/_txtArea \"Orion\"", screen);
            Assert.Contains(Unit + "PFB_world_player_EMPIRE01/Canvas/UIroot/MyName/UserName_Mine \"1.Commander", screen);
            Assert.Contains(Unit + "PFB_world_npc_YING01/Canvas/UIroot/MyName/UserName_NPC \"1.Vega\"", screen);
            Assert.Contains(Unit + "PFB_world_pirates_01/Canvas/UIroot/MyName/UserName_Default \"1.海盗\"", screen);
            // The two pirates carry the same name but different label children, Default for the
            // first and Enemy for the second, so both are pinned.
            Assert.Contains(Unit + "PFB_world_pirates_01/Canvas/UIroot/MyName/UserName_Enemy \"2.海盗\"", screen);
            Assert.Contains(Unit + "PFB_world_res_JINSHU/Canvas/UIroot/MyName/UserName_Default \"1.Metal矿\"", screen);
            Assert.Contains(Unit + "PFB_world_player_EMPIRE01/Canvas/UIroot/MyName/UserName_Default \"2.Lyra\"", screen);
            // the free move to the centre waits for map step 90
            Assert.DoesNotContain("_btnWarpToCenter", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheSearchListGoesToAPirateAndTheJumpAndHomeButtonsMoveTheView()
    {
        using (var run = Run.WithServer())
        {
            var all = run.Client(Run.IntoCity("wade", "click Btn_Next", "click ButtonWorld", "wait 4",
                "type _inputX 140", "type _inputY 60", "click _btnJump", "wait 3", "click _btnGoHome", "wait 3",
                "click _btnCollection", "wait 3", "click __BtnGoto", "wait 3"));
            // Splitting on a newline plus "> " makes s[s.Length - 3] the screen after the last
            // command, and s[s.Length - 3 - k] the one k commands earlier.
            var s = Screens(all);
            // Of the 13 commands listed, s[^3] follows the wait after Go, s[^5] the wait after the
            // collection button, s[^7] the wait after Home, s[^8] the Home click itself (where its
            // hint shows) and s[^9] the wait after the jump.
            string jumped = s[s.Length - 9], home = s[s.Length - 7], list = s[s.Length - 5], went = s[s.Length - 3];
            Assert.Contains("pfb_WorldMainMenu/_inputX [input: 140]", jumped);
            Assert.DoesNotContain("UserName_Mine", jumped);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"跳转至玩家基地\"", s[s.Length - 8]);
            // Home brings the view back to the base at x 101, where the account's own label is in
            // view again.
            Assert.Contains("pfb_WorldMainMenu/_inputX [input: 101]", home);
            Assert.Contains("UserName_Mine", home);
            Assert.Contains("DialogRoot/_D_World_Collection(Clone)/Text_TabTitle1 \"海盗\"", list);
            // the resource tab waits for map step 50
            Assert.DoesNotContain("Btn_Tab2", list);
            Assert.Contains("Tab01/ScrollView_01/Item(Clone)/__TextName \"Lv.1 海盗\"", list);
            // The pirate's row shows [103,98]; Go on it later sets the view's y to 98.
            Assert.Contains("Tab01/ScrollView_01/Item(Clone)/__TextPos \"[103,98]\"", list);
            Assert.Contains("Tab01/ScrollView_01/Item(Clone)/__TextTime \"航行时间：", list);
            Assert.DoesNotContain("_D_World_Collection", went);
            Assert.Contains("pfb_WorldMainMenu/_inputY [input: 98]", went);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    [Fact]
    public void TheStarMapShowsTheAreasPlanetsAndTheUniverseWaitsForTheArea()
    {
        using (var run = Run.WithServer())
        {
            var all = run.Client(Run.IntoCity("wilma", "click Btn_Next", "click ButtonWorld", "wait 4",
                "click _btnWorldMap", "wait 5", "click _btn_UniverseUnlock", "wait 1"));
            var s = Screens(all);
            // s[^3] follows the final wait after the universe button, and s[^5] the wait 5 two
            // commands earlier, when the star map has loaded.
            string map = s[s.Length - 5], alert = s[s.Length - 3];
            Assert.Contains("Galaxy/Star_map/Text_Galaxy \"Orion\"", map);
            // Counts lines that are exactly the Vega name label, closing quote included, so longer
            // names do not match; the star map shows three.
            Assert.Equal(3, map.Split('\n').Count(l => l.StartsWith("Galaxy/Star_map/_planetName0(Clone)/_txtName \"Vega\"")));
            Assert.Contains("Galaxy/Star_map/_planetName0(Clone)/_txtTime \"生产完成\"", map);
            // At the default map step the universe button is shown as not open, and tapping it
            // brings an alert naming Orion.
            Assert.Contains("Galaxy/Star_map/_btn_UniverseUnlock \"暂未开放\" [button]", map);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"攻占Orion后开启宇宙!\"", alert);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // at map step 50 the star map opens the universe; an area tapped once is named, tapped again entered.
    [Fact]
    public void AtMapStep50TheUniverseChoosesAnAreaAndTheStarMapEntersIt()
    {
        using (var run = Run.WithServer("--map-step 50"))
        {
            var all = run.Client(Run.IntoCity("wuniverse", "click Btn_Next", "click ButtonWorld", "wait 4", "click _btnWorldMap", "wait 5",
                "click _btn_Universe", "wait 2", "click Area6", "wait 1", "click Area6", "wait 3"));
            var s = Screens(all);
            // s[^7] follows the wait after the universe button, s[^5] the wait after the first
            // Area6 tap, s[^3] the wait after the second.
            string universe = s[s.Length - 7], chosen = s[s.Length - 5], entered = s[s.Length - 3];
            Assert.Contains("DialogRoot/_D_Galaxy(Clone)/_txtGalaxy \"Orion\"", universe);
            Assert.Contains("DialogRoot/_D_Galaxy(Clone)/_galaxyRoot/Area24 [button]", universe);
            // The first Area6 tap only names the area, Cygnus, in the left tag; the second closes
            // the galaxy dialog and loads Cygnus's star map with Altair.
            Assert.Contains("DialogRoot/_D_Galaxy(Clone)/_tagLeft/_tagTxtLeft \"Cygnus\"", chosen);
            Assert.DoesNotContain("_D_Galaxy", entered);
            Assert.Contains("Galaxy/Star_map/Text_Galaxy \"Cygnus\"", entered);
            Assert.Contains("Galaxy/Star_map/_planetName0(Clone)/_txtName \"Altair\"", entered);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // at map step 50 the search opens its resource tab: the account's mine with its mining and recall, the free mines
    // nearest first with no miner, and Go moves the view to one.
    [Fact]
    public void AtMapStep50TheSearchListsTheFreeMinesAndGoesToOne()
    {
        using (var run = Run.WithServer("--map-step 50"))
        {
            // Each planet is tapped twice, as explained above TappingEachKindOfPlanetOpensItsPage;
            // the 30-second wait lets the mining fleet reach the Energy mine before the search
            // list opens.
            var all = run.Client(Run.IntoCity("wmines", "click Btn_Next", "click ButtonWorld", "wait 5", "tap 1.Energy矿", "tap 1.Energy矿", "wait 1",
                "click _btnHarvest", "wait 1", "click _btnConfirm", "wait 2", "click _btnAction", "wait 30", "click _btnCollection", "wait 3",
                "click Btn_Tab2", "wait 3", "click Tab02/ScrollView_02/Item(Clone)/__BtnGoto", "wait 3"));
            var s = Screens(all);
            // s[^5] follows the wait after Btn_Tab2, and s[^3] the wait after the row's Go.
            string list = s[s.Length - 5], went = s[s.Length - 3];
            const string T = "DialogRoot/_D_World_Collection(Clone)/Tab02/ScrollView_02/Item(Clone)/";
            // Joining two lines with \n checks that the name and the position belong to the same
            // row and come in that order, not just that both appear somewhere.
            Assert.Contains(T + "__TextName \"Lv.1  Crystal矿\"\n" + T + "__TextPos \"坐标：[101,97]\"", list);
            Assert.Contains(T + "__TextName \"Lv.1  Metal矿\"\n" + T + "__TextPos \"坐标：[104,99]\"\n" + T + "__TextTime \"暂无占领者\"", list);
            // The account's own Energy mine shows its mined amount in the position text, a mining
            // countdown just under six hours, and a recall button.
            Assert.Contains(T + "__TextName \"Lv.1  Energy矿\"\n" + T + "__TextPos \"已开采：", list);
            Assert.Contains(T + "__TextTime \"开采中：05:59:", list);
            Assert.Contains(T + "__BtnCallResBack [button]", list);
            // One mine held out of a limit of three leaves two; the occupy dialog in
            // WorldMarchTests offers three when none is held.
            Assert.Contains("DialogRoot/_D_World_Collection(Clone)/Text_ResHarvestState \"您已占领1座资源矿，还可以占领2座\"", list);
            Assert.DoesNotContain("_D_World_Collection", went);
            // Go on the row moved the view to [104,99], the Metal mine's cell, and closed the
            // dialog.
            Assert.Contains("pfb_WorldMainMenu/_inputX [input: 104]", went);
            Assert.Contains("pfb_WorldMainMenu/_inputY [input: 99]", went);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    [Fact]
    public void TheQuickBarFindsNoBattleAndScrollsToThePirateAndTheMine()
    {
        using (var run = Run.WithServer())
        {
            var all = run.Client(Run.IntoCity("wquick", "click Btn_Next", "click ButtonWorld", "wait 4", "click Btn_QuickFree", "wait 1",
                "click Btn_Battle", "wait 1", "click AlertOK(Clone)/_btn", "click Btn_Pirate", "wait 3", "click Btn_Meteorite", "wait 3"));
            var s = Screens(all);
            // s[^8] follows the wait after Btn_Battle, before its alert is closed; s[^5] and s[^3]
            // follow the waits after the pirate and mine buttons.
            string battle = s[s.Length - 8], pirate = s[s.Length - 5], mine = s[s.Length - 3];
            // Searched across all screens, since the star map button shows once the quick bar
            // opens.
            Assert.Contains("_QuickButtonsWorld/Button02_Busy/Bar_V/Image/Btn_StarMap [button]", all);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"附近没有可加入的战斗\"", battle);
            Assert.DoesNotContain("AlertOK", pirate);
            // the view scrolls from the base [101,100] to the nearest pirate (row 98), then to the nearest free mine [101,97]
            Assert.Contains("pfb_WorldMainMenu/_inputY [input: 98]", pirate);
            Assert.Contains("pfb_WorldMainMenu/_inputX [input: 101]", mine);
            Assert.Contains("pfb_WorldMainMenu/_inputY [input: 97]", mine);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // A tap on the map is a camera ray onto the ground under the planet (the start's tap command): the planet's popup
    // opens with the page of its kind. A tap while a cell is chosen only clears the choice, so each planet is tapped twice.
    [Fact]
    public void TappingEachKindOfPlanetOpensItsPage()
    {
        using (var run = Run.WithServer())
        {
            var kinds = new[] { "UserName_Mine", "2.海盗", "1.Metal矿", "1.Vega", "2.Lyra", "3.Rigel" };
            var all = run.Client(Run.IntoCity("walt", new[] { "click Btn_Next", "click ButtonWorld", "wait 5" }
                .Concat(kinds.SelectMany(k => new[] { "tap " + k, "tap " + k, "wait 1", "click __BtnClose" })).ToArray()));
            var s = Screens(all);
            // Each kind adds four commands (tap, tap, wait 1, close), so kind k's page is the
            // screen after its wait, counted back from the last close: kind 5 gives s[^4], kind 4
            // s[^8], kind 0 s[^24].
            string Page(int k) => s[s.Length - 3 - (kinds.Length - 1 - k) * 4 - 1];
            const string D = "DialogRoot/_D_Top_Star(Clone)/";
            Assert.Contains(D + "_PD_me/_infoMod/_textPlayerName \"Commander", Page(0));
            Assert.Contains(D + "_PD_me/_btnShield [button]", Page(0));
            Assert.Contains(D + "_PD_monst_pirate/_infoMod/_textLv \"Lv.2\"", Page(1));
            // The second pirate, at level 2, carries a status text on its page.
            Assert.Contains(D + "_PD_monst_pirate/_infoMod/_txt_Statu \"请先击败低等级海盗\"", Page(1));
            Assert.Contains(D + "_PD_res/_infoMod/_textNpcName \"Metal矿\"", Page(2));
            Assert.Contains(D + "_PD_res/_text_res_left \"蕴藏资源：<Color=#00ff33ff>6000</Color>/6000\"", Page(2));
            Assert.Contains(D + "_PD_npc_friend/_infoMod/_textNpcName \"Vega\"", Page(3));
            Assert.Contains(D + "_PD_npc_friend/_text_Def \"天体防御值 100/100\"", Page(3));
            Assert.Contains(D + "_PD_friend/_infoMod/_textPlayerName \"Lyra\"", Page(4));
            Assert.Contains(D + "_PD_enemy/_infoMod/_textPlayerName \"Rigel\"", Page(5));
            Assert.Contains(D + "_PD_enemy/_btnAtk [button]", Page(5));
            // After the last close no planet page is left open.
            Assert.DoesNotContain("_D_Top_Star", s[s.Length - 3]);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    [Fact]
    public void ALevelUpShowsTheSpaceBattleGuideWhichItsWorldButtonOpensAgain()
    {
        using (var run = Run.WithServer())
        {
            // commander level 2 (activity 2019's exp, as in ActivityTests) unlocks icon 32, the battle guide
            var all = run.Client(Run.IntoCity("wguide", "click Btn_Next", "click City/Scene/MainBuildings/Building009/0/0", "wait 2",
                "click Metal x10000", "click Button_02", "wait 2", "click __BtnClose", "click ActivityButton", "wait 2", "click GetBtn", "wait 3",
                "click _D_NewFeature(Clone)/__BtnClose", "wait 1", "click _D_Activity(Clone)/__BtnClose", "wait 1", "click ButtonWorld", "wait 4",
                "click Btn_Next", "click Btn_Next", "click Btn_Next", "click Btn_Next", "wait 5",
                "click PFB_SpaceBattleGuide(Clone)/_btnClose", "wait 1", "click _btnBattleGuide", "wait 1"));
            var s = Screens(all);
            // Of the 26 commands listed, s[^12] follows the wait 4 on entering the World, before
            // the four Btn_Next clicks that move the talk on; s[^7] follows the wait 5 after them,
            // s[^5] the wait after the guide's close and s[^3] the wait after _btnBattleGuide.
            string talk = s[s.Length - 12], guide = s[s.Length - 7], closed = s[s.Length - 5], again = s[s.Length - 3];
            Assert.Contains("_D_NoviceBoot(Clone)/Root_Content/Text_Content \"Planets can be won in battle.\"", talk);
            // The guide button is already on the world menu while the talk is shown.
            Assert.Contains("World/WorldWithoutCamera/pfb_WorldMainMenu/_btnBattleGuide [button]", talk);
            Assert.Contains("PFB_SpaceBattleGuide(Clone)/_txtTitle \"星球战玩法说明\"", guide);
            Assert.Contains("PFB_SpaceBattleGuide(Clone)/_txtBroadcast \"[战役通知]", guide);
            Assert.DoesNotContain("PFB_SpaceBattleGuide", closed);
            Assert.Contains("PFB_SpaceBattleGuide(Clone)/_txtBattleType \"星球战\"", again);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // a new account at level 2 has icon 32 open: its first entry to the World checks the guide
    [Fact]
    public void ACommanderWhoseLevelOpenedTheBattleGuideFindsItsButtonOnTheFirstEntryToTheWorld()
    {
        using (var run = Run.WithServer("--level 2"))
        {
            var all = run.Client(Run.IntoCity("wguide2", "click Btn_Next", "click ButtonWorld", "wait 5"));
            // The screen after the wait 5 on entering the World, the last command.
            var world = Screens(all)[Screens(all).Length - 3];
            Assert.Contains("World/WorldWithoutCamera/pfb_WorldMainMenu/_btnBattleGuide [button]", world);
            Assert.Contains("_D_NoviceBoot(Clone)/Root_Content/Text_Content \"Planets can be won in battle.\"", world);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // the base's page shows the new protection when opened again, and its bookmark its level.
    [Fact]
    public void TheOwnBasesShieldButtonBuysEightHoursMoreProtection()
    {
        using (var run = Run.WithServer())
        {
            var all = run.Client(Run.IntoCity("wendy", "click Btn_Next", "click ButtonWorld", "wait 5", "tap UserName_Mine", "tap UserName_Mine",
                "wait 1", "click _btnShield", "wait 2", "click _itemList0/Button", "click _btnYes", "wait 2", "click _D_BuyProp(Clone)/__BtnClose",
                "wait 1", "tap UserName_Mine", "tap UserName_Mine", "wait 1", "click _PD_me/_btnCollection", "wait 1", "click __BtnClose",
                "click _btnCollection", "wait 3", "click Btn_Tab4", "wait 1"));
            var s = Screens(all);
            // Of the 23 commands listed, s[^19] follows _btnShield, s[^17] the item's button (the
            // confirm prompt), s[^15] the wait after the purchase, s[^10] the wait after the base
            // is tapped again and s[^3] the wait after Btn_Tab4.
            string shield = s[s.Length - 19], asked = s[s.Length - 17], done = s[s.Length - 15], page = s[s.Length - 10], list = s[s.Length - 3];
            Assert.Contains("DialogRoot/_D_BuyProp(Clone)/_titleText \"激活护盾\"", shield);
            // Protection stands just under 72 hours at first; the 8-hour shield lifts the same
            // dialog to 79:59:xx.
            Assert.Contains("DialogRoot/_D_BuyProp(Clone)/_timeText \"71:59:", shield);
            Assert.Contains("_itemList0/NameText \"Shield 8 h\"", shield);
            Assert.Contains("AlertYesNoWithPrompt(Clone)/AlertText \"确定花费100氪晶购买Shield 8 h×1吗？\"", asked);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"增加8小时基地保护\"", done);
            Assert.Contains("DialogRoot/_D_BuyProp(Clone)/_timeText \"79:59:", done);
            Assert.Contains("_PD_me/_infoMod/_textLv \"Lv.1\"", page);
            Assert.Contains("_PD_me/_infoMod/_txt_time \"<color=#99FFFF>保护中</color>: <color=#00CCFF>79:59:", page);
            // The collect button on the base's own page added the bookmark that tab 4 lists with
            // the base's level.
            Assert.Contains("Tab04/ScrollView_04/Item(Clone)/__TextName \"Lv.1 Commander", list);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    [Fact]
    public void AtMapStep50TheChiefCallsAlliesAndAnotherCommanderAnswersNextToHisBase()
    {
        using (var run = Run.WithServer("--level 40", "--map-step 50"))
        {
            // the first account of the faction at the hall's level holds its chief's office; the second, a member, answers from [102,100]
            var chief = run.Client(Run.IntoCity("wcall", "click Btn_Next", "click ButtonWorld", "wait 5", "tap UserName_Mine", "tap UserName_Mine", "wait 1",
                "click _btnCallAllies", "wait 1", "click _btnYes", "wait 1", "click _btnYes", "wait 3", "click AlertOK(Clone)/_btn", "tap UserName_Mine",
                "tap UserName_Mine", "wait 2"));
            // The first alert offers the call at 0 of 3 uses today; the item is lacking, so the
            // second offers one for 50 gold, leaving 950 of the 1000.
            Assert.Contains("AlertYesNo(Clone)/AlertText \"使用 Random movex1，\\n召唤5名队友降临本星域。\\n（今日次数:0/3）\"", chief);
            Assert.Contains("AlertYesNo(Clone)/AlertText \"低级迁移基地数量不足，是否需要花费50氪晶购买1个低级迁移基地？\"", chief);
            Assert.Contains("AlertOK(Clone)/AlertText \"召唤已发出\"", chief);
            // Picks the last screen showing the cooldown text rather than a fixed index, so the
            // count of alert screens does not matter.
            var page = Screens(chief).Last(s => s.Contains("_PD_me/_txtLastTime"));
            Assert.Contains("World/WorldWithoutCamera/pfb_WorldMainMenu/_textGold \"950\"", page);
            Assert.Contains("_PD_me/_infoMod/_textPos \"[101,100]\"", page);
            Assert.Contains("_PD_me/_txtOfficer \"我的官职：<Color=#ffcc00ff>总司令</Color>\"", page);
            // One call used makes 1 of 3 today, and the next call's countdown has begun below an
            // hour (59:xx).
            Assert.Contains("_PD_me/_txtMaxTime \"每日召唤次数：<Color=#00ff33ff>1/3</Color>\"", page);
            Assert.Contains("_PD_me/_txtLastTime \"召唤倒计时 <Color=#00ff33ff>59:", page);
            System.IO.Directory.Delete(run.Data, true); // the member signs in on a device of his own
            // The member answers the call with Button_CallAllies, which moves his base; after
            // going home and tapping his base he answers once more, and the final screen carries
            // the already-answered alert.
            var member = run.Client(Run.IntoCity("wally", "click Btn_Next", "click ButtonWorld", "wait 5", "click Button_CallAllies", "wait 1", "click _btnYes",
                "wait 5", "click _btnGoHome", "wait 4", "tap UserName_Mine", "tap UserName_Mine", "wait 2", "click Button_CallAllies", "wait 1",
                "click _btnYes", "wait 3"));
            Assert.Contains("AlertYesNo(Clone)/AlertText \"响应召唤将迁移基地至该星域的随机位置,是否确定？\"", member);
            Assert.Contains("AlertOK(Clone)/AlertText \"您已响应过本次召唤\"", Screens(member)[^3]); // a member answers a call once
            var moved = Screens(member).Last(s => s.Contains("_PD_me/_infoMod/_textPos"));
            // The member's base now lies at [101,99], beside the chief's [101,100]; as a plain
            // member he has no call-allies button.
            Assert.Contains("_PD_me/_infoMod/_textPos \"[101,99]\"", moved);
            Assert.Contains("_PD_me/_txtOfficer \"我的官职：<Color=#ffcc00ff>成员</Color>\"", moved);
            Assert.DoesNotContain("_PD_me/_btnCallAllies", moved);
            Assert.DoesNotContain("[Exception]", chief + member);
        }
    }

    // a random move (50 gold) keeps the base in its sector, Orion (x 101-200, y 1-100); the sector move (200 gold) takes it to the tapped cell.
    [Fact]
    public void TappingAnEmptyCellAndItsButtonMovesTheBaseThere()
    {
        using (var run = Run.WithServer())
        {
            // Move types the cell into the jump fields, jumps there and taps at 375,667; the
            // empty-cell panel that follows shows the jumped-to cell, and its button opens the
            // move dialog.
            string[] Move(int x, int y) => new[] { "type _inputX " + x, "type _inputY " + y, "click _btnJump", "wait 3", "tap 375 667", "wait 1", "click EmptyArea/Button", "wait 2" };
            // Buy clicks the item at the given list index (0 the random move, 1 the sector move),
            // confirms it and goes home.
            string[] Buy(int item) => new[] { "click _itemList" + item + "/Button", "click _btnYes", "wait 1", "wait 1", "wait 2", "click _btnGoHome", "wait 3" };
            var all = run.Client(Run.IntoCity("wyatt", new[] { "click Btn_Next", "click ButtonWorld", "wait 4" }.Concat(Move(160, 70))
                .Concat(Buy(0)).Concat(Move(140, 60)).Concat(Buy(1)).ToArray()));
            var s = Screens(all);
            // Move adds 8 commands and Buy 7, after 3 at the start, 33 in all: s[^3] is the final
            // wait at home, s[^6] to s[^8] the sector move's confirm and two waits, s[^11] the
            // empty area button's click, s[^13] the tap on [140,60] and s[^18] the first Buy's
            // wait at home.
            string random = s[s.Length - 18], empty = s[s.Length - 13], buy = s[s.Length - 11], moved = s[s.Length - 8] + s[s.Length - 7] + s[s.Length - 6], home = s[s.Length - 3];
            // The random move's target is read from its hint in s[^21] to s[^23], the first Buy's
            // confirm and two waits; splitting on ':' and '"' leaves the coordinates in part 2, so
            // "...:140,60" gives [140,60].
            var to = (s[s.Length - 23] + s[s.Length - 22] + s[s.Length - 21]).Split('\n').First(l => l.StartsWith("MessageRoot/HintWithBg(Clone)/Text \"已将主星迁移至:")).Split(':', '"')[2].Split(',').Select(int.Parse).ToArray();
            Assert.InRange(to[0], 101, 200);
            Assert.InRange(to[1], 1, 100);
            Assert.Contains("pfb_WorldMainMenu/_txtArea \"Orion\"", random);
            // After going home the view is centred on the moved base, so its x equals the hint's.
            Assert.Contains($"pfb_WorldMainMenu/_inputX [input: {to[0]}]", random);
            Assert.Contains("UserName_Mine \"1.Commander", random);
            Assert.Contains("UIroot/EmptyArea/Text_Pos \"<color=#99FFFFFF>坐标:</color>[140,60]\"", empty);
            Assert.Contains("DialogRoot/_D_BuyProp(Clone)/_titleText \"迁移基地\"", buy);
            Assert.Contains("DialogRoot/_D_BuyProp(Clone)/_nameText \"Orion[140,60]\"", buy);
            Assert.Contains("_itemList1/NameText \"Sector move\"", buy);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"已将主星迁移至:140,60\"", moved);
            // 1000 gold less 50 for the random move and 200 for the sector move leaves 750.
            Assert.Contains("pfb_WorldMainMenu/_textGold \"750\"", home);
            Assert.Contains("pfb_WorldMainMenu/_inputY [input: 60]", home);
            Assert.Contains("UserName_Mine \"1.Commander", home);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // the fourth account on a server is due at [104,100], where the first account's world holds its energy mine; its base
    // starts on a free cell of its own sector, which the map shows as its own.
    [Fact]
    public void AFourthAccountsBaseStartsOnAFreeCellOfItsSector()
    {
        using (var run = Run.WithServer())
        {
            // Each of the first three runs only the first nine commands of its Run.IntoCity list,
            // then waits 5, so that the next one is the fourth account on the server.
            foreach (var a in new[] { "wfirst", "wsecond", "wthird" })
            {
                run.Client(Run.IntoCity(a)[..9].Append("wait 5").ToArray());
                System.IO.Directory.Delete(run.Data, true); // each signs in on a device of his own
            }
            var all = run.Client(Run.IntoCity("wfourth", "click Btn_Next", "click ButtonWorld", "wait 5", "tap UserName_Mine", "tap UserName_Mine", "wait 2"));
            // The screen after the wait 2 that follows the second tap on the base.
            var page = Screens(all)[^3];
            Assert.Contains("pfb_WorldMainMenu/_txtArea \"Orion\"", page);
            Assert.Contains("_PD_me/_infoMod/_textPos \"[103,99]\"", page);
            Assert.DoesNotContain("[Exception]", all);
        }
    }
}

// Marches, mines, bookmarks, lordship and world tasks, from planets tapped on the map (a class of its own so
// that it runs beside the one above).
public class WorldMarchTests
{
    /// <summary>
    /// Same splitting as WorldTests.Screens, so the same index rules hold here.
    /// </summary>
    static string[] Screens(string all) => WorldTests.Screens(all);

    // the pirate's page sends the first fleet; the world fleet strip counts its way there down, then back;
    // the fight's report is the newest mail (one Lv.1 raider of 100 soldiers, its drop 1000 metal and crystal).
    [Fact]
    public void AttackingAPirateFromItsPageSendsTheFleetThatTheFleetStripFollows()
    {
        using (var run = Run.WithServer())
        {
            var all = run.Client(Run.IntoCity("wilbur", "click Btn_Next", "click ButtonWorld", "wait 5", "tap 1.海盗", "tap 1.海盗", "wait 1",
                "click _btnAtk", "wait 2", "click _btnAction", "wait 1", "wait 2", "wait 30", "wait 5", "click Button_Mail", "wait 2",
                "click Btn_Tap/Btn_02", "wait 1", "click DialogRoot/_D_Email(Clone)/Tab_02/Viewport/Content/Mail_01(Clone)/Btn_open", "wait 3"));
            var s = Screens(all);
            // Of the 19 commands listed, s[^14] follows the wait after _btnAtk (the fleet dialog),
            // s[^11] the second wait after _btnAction (outbound), s[^10] the 30-second wait
            // (homebound) and s[^3] the wait after the report opens.
            string action = s[s.Length - 14], sent = s[s.Length - 11], back = s[s.Length - 10], report = s[s.Length - 3];
            const string Strip = "Loading/QuickButtonSwitch/_QuickButtonsWorld/FleetMods/Fleet0(Clone)/";
            Assert.Contains("DialogRoot/_D_FleetAction_base(Clone)/_text_BattletypeReachtime \"<color=#00FFFFFF>讨伐海盗</color> 舰队航行时间", action);
            Assert.Contains("DialogRoot/_D_FleetAction_base(Clone)/_textCostEng \"43\"", action);
            Assert.Contains("pfb_Action_Fleet(Clone)/_txtIndexTitle \"第一舰队\"", action);
            // The sent hint may fall on any of the three screens after _btnAction, so they are
            // joined before searching.
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"舰队已出击\"", s[s.Length - 13] + s[s.Length - 12] + sent);
            Assert.Contains(Strip + "_txtName \"第一舰队 出征\"", sent);
            Assert.Contains(Strip + "_btnSpeedup [button]", sent);
            Assert.Contains(Strip + "_txtName \"第一舰队 返航\"", back);
            const string Mail = "DialogRoot/_D_Top_Email(Clone)/MailTab3/";
            Assert.Contains(Mail + "Victory/Text_title \"Victory over Pirate\"", report);
            // The fleet lost 1 soldier, the pirate all of its 100, and the drop row shows x1000.
            Assert.Contains(Mail + "FightInf/Soldier/User_01/Text_die \"损失兵力：1\"", report);
            Assert.Contains(Mail + "FightInf/Soldier/User_02/Text_soldier \"总兵力：100\"", report);
            Assert.Contains(Mail + "FightInf/Soldier/User_02/Text_die \"损失兵力：100\"", report);
            Assert.Contains(Mail + "ScrollView/Viewport/Content/0(Clone)/Text_num \"x1000\"", report);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // a resource planet's page sends a fleet to occupy it, after the warning that the base's protection ends.
    [Fact]
    public void OccupyingAResourcePlanetFromItsPageWarnsOfTheProtectionAndSendsTheFleet()
    {
        using (var run = Run.WithServer())
        {
            var all = run.Client(Run.IntoCity("wolfgang", "click Btn_Next", "click ButtonWorld", "wait 5", "tap 1.Metal矿", "tap 1.Metal矿", "wait 1",
                "click _btnHarvest", "wait 1", "click _btnConfirm", "wait 2", "click _btnAction", "wait 1", "wait 2"));
            var s = Screens(all);
            // Of the 13 commands listed, s[^8] follows the wait after _btnHarvest (the protection
            // warning), s[^6] the wait after _btnConfirm (the fleet dialog) and s[^3] the last
            // wait.
            string warn = s[s.Length - 8], action = s[s.Length - 6], sent = s[s.Length - 3];
            Assert.Contains("DialogRoot/_D_ConfirmTimeCount(Clone)/_txtInfo \"进攻Lv.1 Metal矿会使您的基地失去保护。", warn);
            const string D = "DialogRoot/_D_FleetAction_base(Clone)/";
            Assert.Contains(D + "_text_BattletypeReachtime \"<color=#00FFFFFF>占领资源矿</color> 舰队航行时间", action);
            // With none held yet three mines may be occupied, this one for six hours and its 6000
            // metal.
            Assert.Contains(D + "_textAdvise \"您当前还可以占领3座资源矿\"", action);
            Assert.Contains(D + "_txt_ResTime \"开采时间：<Color=#ffffffff>06:00:00</Color>\"", action);
            Assert.Contains(D + "_txt_ResCount \"蕴藏Metal：<Color=#ffffffff>6000</Color>\"", action);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"舰队已出击\"", s[s.Length - 5] + s[s.Length - 4] + sent);
            Assert.Contains("FleetMods/Fleet0(Clone)/_txtName \"第一舰队 出征\"", sent);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // the planet page's collect button bookmarks the cell; the collection's tab 4 lists it with Go, and the page takes it back.
    [Fact]
    public void ABookmarkedPlanetIsListedWithGoAndThePageTakesItBack()
    {
        using (var run = Run.WithServer())
        {
            var all = run.Client(Run.IntoCity("wbook", "click Btn_Next", "click ButtonWorld", "wait 5", "tap 1.Vega", "tap 1.Vega", "wait 1",
                "click _PD_npc_friend/_btnCollection", "wait 1", "click __BtnClose", "click _btnCollection", "wait 3", "click Btn_Tab4", "wait 1",
                "click __BtnGoto", "wait 3", "tap 1.Vega", "tap 1.Vega", "wait 1", "click _PD_npc_friend/_btnCollection", "wait 1"));
            var s = Screens(all);
            // Of the 20 commands listed, s[^15] follows the first bookmark click, s[^10] the wait
            // after Btn_Tab4, s[^8] the wait after Go and s[^3] the wait after the second bookmark
            // click, which takes the bookmark back.
            string added = s[s.Length - 15], list = s[s.Length - 10], went = s[s.Length - 8], removed = s[s.Length - 3];
            const string Item = "DialogRoot/_D_World_Collection(Clone)/Tab04/ScrollView_04/Item(Clone)/";
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"已将[103,96]加入收藏\"", added);
            // Once bookmarked, the same button carries the other label; after the second click the
            // first label returns.
            Assert.Contains("_PD_npc_friend/_btnCollection \"取消收藏\" [button]", added);
            Assert.Contains(Item + "__TextName \"Lv.1 Vega\"", list);
            Assert.Contains(Item + "__TextPos \"[103,96]\"", list);
            Assert.Contains(Item + "__BtnGoto [button]", list);
            Assert.DoesNotContain("_D_World_Collection", went);
            Assert.Contains("pfb_WorldMainMenu/_inputX [input: 103]", went);
            Assert.Contains("pfb_WorldMainMenu/_inputY [input: 96]", went);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"已将[103,96]取消收藏\"", removed);
            Assert.Contains("_PD_npc_friend/_btnCollection \"收藏坐标\" [button]", removed);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // the state's neutral planet Vega: the commander becomes its lord for 10000 metal, its page counts the production
    // down, repair and harvest show the code's own refusals (full defence, commander level 45), and the lord retires.
    [Fact]
    public void ACommanderBecomesTheNeutralPlanetsLordSeesItProduceAndRetires()
    {
        using (var run = Run.WithServer())
        {
            var all = run.Client(Run.IntoCity("wlord", "click Btn_Next", "click ButtonWorld", "wait 5", "tap 1.Vega", "tap 1.Vega", "wait 1",
                "click _btn_BeLord", "wait 2", "click _btnBelord", "wait 1", "click _btnYes", "wait 2", "click AlertOK(Clone)/_btn",
                "tap 1.Vega", "tap 1.Vega", "wait 2", "click _btnRepair", "wait 1", "click AlertOK(Clone)/_btn", "click _PD_npc_friend/_btnHarvest",
                "wait 2", "click _btnH2", "wait 1", "click AlertOK(Clone)/_btn", "click _D_Top_Planet_Harvest(Clone)/__BtnClose",
                "tap 1.Vega", "tap 1.Vega", "wait 2", "click _btn_Quit", "wait 1", "click _btnYes", "wait 2"));
            var s = Screens(all);
            // Back(k) is the screen k commands before the last; of the 32 commands, Back(26)
            // follows the first taps on Vega and Back(0) the last wait.
            string Back(int k) => s[s.Length - 3 - k];
            string page = Back(26), dialog = Back(24), ask = Back(22), lord = Back(20), lordPage = Back(16), repair = Back(14),
                harvest = Back(11), gate = Back(9), quit = Back(2), retired = Back(0);
            const string P = "DialogRoot/_D_Top_Star(Clone)/_PD_npc_friend/", D = "DialogRoot/_D_Top_BeNpcPlanetLord(Clone)/BePlanetLord_Enable/";
            Assert.Contains(P + "_btn_BeLord [button]", page);
            Assert.Contains(D + "_planetName0 \"Vega\"", dialog);
            Assert.Contains(D + "_resCost0 \"10000\"", dialog);
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"确定花费 Metalx10000,担任Vega的领主么？\"", ask);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"恭喜您成为Vega的领主\"", lord);
            // Becoming lord took 10000 metal, leaving 40K.
            Assert.Contains("pfb_WorldMainMenu/_textMetal \"40K\"", lord);
            // The lord's page counts an eight-hour production down from 07:5x.
            Assert.Contains(P + "_text_PrdcReadyTs \"天体生产中 07:5", lordPage);
            Assert.Contains(P + "_btn_Quit [button]", lordPage);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"该天体不需要修复\"", repair);
            Assert.Contains("Main/Npc_empty/Main/_text_needItem \"征收消耗: Honourx10\"", harvest);
            Assert.Contains("Text_ProduceTime/_text_leftTime \"<color=#99FFFFFF>天体生产中</color><color=#00FF33FF>07:5", harvest);
            // The harvest is refused at this run's default level, which is below 45; the next
            // test's --level 45 run gets past it.
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"指挥官先磨砺至45级,再来征收装备图纸吧\"", gate);
            Assert.Contains("AlertYesNo(Clone)/AlertText \"报告指挥官，放弃星球领主将无法享受每日免费获取该星球生产物资的特权，您确认要放弃吗？\"", quit);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"已卸任天体领主\"", retired);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // at level 45: a harvest is refused while Vega produces (the server's --produce 20), then without honour it jumps
    // to the nation build; with its 10 honour the lord takes the production (5000 metal and crystal) and the next begins.
    // The faction's chief (the first account at level 40) became lord free, as the dialog shows: a new sign-in finds the same metal.
    [Fact]
    public void TheLordHarvestsTheFinishedProductionForHonour()
    {
        using (var run = Run.WithServer("--level 45", "--produce 20"))
        {
            var all = run.Client(Run.IntoCity("wharvest", "click Btn_Next", "click ButtonWorld", "wait 5", "tap 1.Vega", "tap 1.Vega", "wait 1",
                "click _btn_BeLord", "wait 2", "click _btnBelord", "wait 1", "click _btnYes", "wait 2", "click AlertOK(Clone)/_btn",
                "tap 1.Vega", "tap 1.Vega", "wait 2", "click _PD_npc_friend/_btnHarvest", "wait 1", "click _btnH2", "wait 20", "click _btnH2", "wait 1",
                "click 前往建设", "wait 2", "click Main_01/Btn/BtnBuild", "wait 2", "click _D_Top_CountryBuild(Clone)/__BtnClose", "wait 1",
                "click _btnH2", "wait 1", "click _btnYes", "wait 1", "tap 1.Vega", "tap 1.Vega", "wait 2"));
            var s = Screens(all);
            // Back(k) as above over 35 commands: Back(16) is the first _btnH2 while production
            // runs, Back(14) the second after the 20-second wait, now short of honour, and
            // Back(5), Back(3) and Back(0) the confirm, the take and the page again.
            string Back(int k) => s[s.Length - 3 - k];
            string producing = Back(16), jump = Back(14), ask = Back(5), taken = Back(3), next = Back(0);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"生产尚未完成\"", producing);
            Assert.Contains("DialogRoot/_D_JumpConfirm(Clone)/Inf_01/Text \"指挥官，您的功勋不足！\\n商店可购买功勋\"", jump);
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"是否使用 <Color=#00CCFFFF>Honour</Color>x10 征收本次产出的物资？\"", ask);
            Assert.Contains("MessageRoot/HintReward(Clone)/01/Text_Count \"x5000\"", taken);
            Assert.Contains("pfb_WorldMainMenu/_textMetal \"54K\"", taken);
            // The next production, begun by the take, counts down from below 20 seconds, the
            // length --produce 20 sets.
            Assert.Contains("_PD_npc_friend/_text_PrdcReadyTs \"天体生产中 00:00:1", next);
            Assert.Contains("DialogRoot/_D_Top_BeNpcPlanetLord(Clone)/BePlanetLord_Enable/_resCost0 \"0\"", all);
            Assert.DoesNotContain("[Exception]", all);
            // With the client's data deleted, a new session under the same name shows the metal
            // kept at 54K.
            System.IO.Directory.Delete(run.Data, true);
            Assert.Contains("Top/Nub/01/TextMetal \"54K\"", run.Client(Run.IntoCity("wharvest")));
        }
    }

    [Fact]
    public void TheWorldBossTaskFinishesIsClaimedAndTheNextTaskMovesTheBaseToANewSector()
    {
        using (var run = Run.WithServer())
        {
            var all = run.Client(Run.IntoCity("wmission", "click Btn_Next", "click ButtonWorld", "wait 5", "click _btnWorldMission", "wait 3",
                "click _btnAttack", "wait 30", "click _D_BattleReward(Clone)/__BtnClose", "wait 5", "click _btnWorldMission", "wait 1",
                "click Main/ButtonGet", "wait 2", "click _btnWorldMission", "wait 1", "click _btnYes", "wait 5",
                "click _btnWorldMission", "wait 1", "click Main/ButtonGet", "wait 2"));
            var s = Screens(all);
            string Back(int k) => s[s.Length - 3 - k];
            // Of the 21 commands listed, Back(10) follows the first task click after the battle
            // (the accomplished dialog), Back(8) the claim, Back(6) the task click that asks to
            // move, Back(4) the wait after yes, and Back(2) and Back(0) the second task click and
            // its claim.
            string done = Back(10), next = Back(8), ask = Back(6), moved = Back(4), moveDone = Back(2), last = Back(0);
            const string M = "DialogRoot/_D_MissionAccomplished(Clone)/Main/", W = "World/WorldWithoutCamera/pfb_WorldMainMenu/";
            Assert.Contains(M + "Text/TextDesc \"Beat the pirate fleet\"", done);
            Assert.Contains(W + "_btnWorldMission/_txtWorldMission \"Move the base to a new sector\"", next);
            // 1050 is 50 above the 1000 gold the run starts with.
            Assert.Contains(W + "_textGold \"1050\"", next);
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"将基地迁移至新的星区\"", ask);
            Assert.Contains(W + "_txtArea \"Cygnus\"", moved);
            Assert.Contains("UnitAnchor/PFB_world_player_EMPIRE01/Canvas/UIroot/MyName/UserName_Mine", moved);
            Assert.Contains(M + "Text/TextDesc \"Move out\"", moveDone);
            // Once the move task is claimed no world task button is left.
            Assert.DoesNotContain("_btnWorldMission", last);
            Assert.DoesNotContain("Move the base to a new sector", last);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // in a world at map step 90 the world task moves the base free to the centre area, by its state's cells there.
    [Fact]
    public void AtMapStep90TheWarpButtonMovesTheBaseFreeToTheCentreAreaAndTheTaskIsClaimed()
    {
        using (var run = Run.WithServer("--map-step 90"))
        {
            var all = run.Client(Run.IntoCity("wcentre", "click Btn_Next", "click ButtonWorld", "wait 5", "wait 2", "click _btnWarpToCenter", "wait 1",
                "click _btnYes", "wait 5", "click PFB_SpaceBattleGuide(Clone)/_btnClose", "wait 2", "click _btnWorldMission", "wait 2",
                "click Main/ButtonGet", "wait 2"));
            var s = Screens(all);
            string Back(int k) => s[s.Length - 3 - k];
            // Of the 14 commands listed, Back(10) is the second wait on entering the World,
            // Back(8) the warp click, Back(6) the wait after yes, and Back(2) and Back(0) the task
            // click and its claim.
            string before = Back(10), ask = Back(8), moved = Back(6), done = Back(2), claimed = Back(0);
            const string W = "World/WorldWithoutCamera/pfb_WorldMainMenu/";
            Assert.Contains(W + "_btnWarpToCenter [button]", before);
            Assert.Contains(W + "_btnWorldMission/_txtWorldMission \"Move the base to the centre area\"", before);
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"将基地迁移至中心区域\"", ask);
            // state 1 holds the cells two around [225,250]: the base lands on the first free cell west of them
            Assert.Contains(W + "_txtArea \"Core\"", moved);
            // The held cells run from 223 to 227, two either side of x 225, so the first free cell
            // to the west is 222, on row 250.
            Assert.Contains(W + "_inputX [input: 222]", moved);
            Assert.Contains(W + "_inputY [input: 250]", moved);
            Assert.Contains("UnitAnchor/PFB_world_player_EMPIRE01/Canvas/UIroot/MyName/UserName_Mine", moved);
            Assert.DoesNotContain("_btnWarpToCenter", moved);
            Assert.Contains("PFB_SpaceBattleGuide(Clone)/_txtTitle \"中心宇宙玩法说明\"", moved);
            Assert.Contains("DialogRoot/_D_MissionAccomplished(Clone)/Main/Text/TextDesc \"Move to the centre\"", done);
            // The move was free: 1050 is the 1000 start plus the 50 of the claimed task.
            Assert.Contains(W + "_textGold \"1050\"", claimed);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // at map step 50 the centre area holds the states' cells. A pirate cell there is warped to (the base bought a
    // sector move), one beside the state's cells attacked and taken; the faction hall's election has made the account
    // its state's chief, who abandons the cell, open to attack again.
    [Fact]
    public void ACentreCellIsWarpedToAttackedAndTakenAndItsStatesChiefAbandonsIt()
    {
        using (var run = Run.WithServer("--level 40", "--map-step 50"))
        {
            // A single tap follows each jump, while the taps after the fight and after abandoning
            // come in pairs, the first clearing the cell chosen before.
            var all = run.Client(Run.IntoCity("wgrid", "click Btn_Next", "click Button_State", "wait 3", "click __BtnClose", "click ButtonWorld",
                "wait 5", "type _inputX 222", "type _inputY 250", "click _btnJump", "wait 3", "tap 375 667", "wait 2", "click _btnWarpBase", "wait 2",
                "click _itemList1/Button", "click _btnYes", "wait 1", "wait 3", "type _inputY 251", "click _btnJump", "wait 3", "tap 375 667", "wait 2",
                "click _btnAttack", "wait 1", "click _btnConfirm", "wait 2", "click _btnAction", "wait 20", "tap 375 667", "tap 375 667", "wait 2",
                "click _btnAbandon", "wait 1", "click _btnYes", "wait 2", "tap 375 667", "tap 375 667", "wait 2"));
            var s = Screens(all);
            // Back(k) over 39 commands: Back(27) follows the tap on [222,250], Back(22) and
            // Back(21) the sector move's waits, Back(16) the tap on [222,251], Back(12) the wait
            // after _btnConfirm, Back(7) the page after the fight, and Back(5), Back(3) and
            // Back(0) the abandon prompt, its result and the page again.
            string Back(int k) => s[s.Length - 3 - k];
            const string G = "DialogRoot/_D_Top_Star(Clone)/_PD_grid/_infoMod/";
            Assert.Contains("UserInf/Text_Office \"我的官职：<Color=#00CCFFFF>总司令</Color>\"", all);
            Assert.Contains(G + "_textPos \"[222,250]\"", Back(27));
            Assert.Contains(G + "_btnAttack [button]", Back(27));
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"已将主星迁移至:222,250\"", Back(22) + Back(21));
            Assert.Contains("pfb_WorldMainMenu/_txtArea \"Core\"", Back(21));
            // The sector move cost 200 of the 1000 gold, leaving 800.
            Assert.Contains("pfb_WorldMainMenu/_textGold \"800\"", Back(21));
            Assert.Contains(G + "_textPos \"[222,251]\"", Back(16));
            Assert.Contains(G + "_txtReachTime \"航行时间: 00:08\"", Back(16));
            Assert.Contains("DialogRoot/_D_FleetAction_base(Clone)/_text_BattletypeReachtime \"<color=#00FFFFFF>攻占目标区域</color>", Back(12));
            Assert.Contains(G + "_textPos \"[222,251]\"", Back(7));
            Assert.Contains(G + "_btnAbandon [button]", Back(7));
            // While the cell is held its page offers abandon instead of attack; after abandoning
            // it is the other way round again.
            Assert.DoesNotContain("_btnAttack", Back(7));
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"确定放弃这个空间坐标吗\"", Back(5));
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"已放弃该空间坐标\"", Back(3));
            Assert.Contains(G + "_btnAttack [button]", Back(0));
            Assert.DoesNotContain("_btnAbandon", Back(0));
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // the fleet strip's buttons on a fleet under way: locate moves the view to its target, recall (an item bought
    // with gold) turns it round, speed-up (bought too) halves the way home; the strip follows pushes 2015 and, home, 2016.
    [Fact]
    public void TheFleetStripLocatesRecallsAndSpeedsUpAFleetUnderWay()
    {
        using (var run = Run.WithServer())
        {
            var all = run.Client(Run.IntoCity("wfleet", "click Btn_Next", "click ButtonWorld", "wait 5", "tap 1.海盗", "tap 1.海盗", "wait 1",
                "click _btnAtk", "wait 2", "click _btnAction", "wait 3", "click _btnGoHome", "wait 2", "click _btnLocation", "wait 2",
                "click _btnCallback", "wait 1", "click _itemList0/Button", "click _btnYes", "wait 2",
                "click _btnSpeedup", "wait 1", "click _itemList0/Button", "click _btnYes", "wait 1", "wait 12"));
            var s = Screens(all);
            // Of the 25 commands listed, s[^16] follows the wait after Home, s[^14] the wait after
            // locate, s[^12] the callback click, s[^9] the wait after the recall's purchase, s[^7]
            // the speed-up click, s[^4] the wait after its purchase and s[^3] the 12-second wait.
            string atBase = s[s.Length - 16], located = s[s.Length - 14], recall = s[s.Length - 12], bought = s[s.Length - 9],
                speed = s[s.Length - 7], faster = s[s.Length - 4], home = s[s.Length - 3];
            const string Strip = "Loading/QuickButtonSwitch/_QuickButtonsWorld/FleetMods/Fleet0(Clone)/";
            Assert.Contains("pfb_WorldMainMenu/_inputY [input: 100]", atBase);
            Assert.Contains("pfb_WorldMainMenu/_inputX [input: 103]", located);
            Assert.Contains("pfb_WorldMainMenu/_inputY [input: 98]", located);
            Assert.Contains("DialogRoot/_D_BuyProp(Clone)/_titleText \"召回舰队\"", recall);
            Assert.Contains("_itemList0/NameText \"Recall\"", recall);
            Assert.Contains(Strip + "_txtName \"第一舰队 返航\"", bought);
            // Recall and speed-up each cost 20 gold: 1000, then 980, then 960.
            Assert.Contains("pfb_WorldMainMenu/_textGold \"980\"", bought);
            Assert.Contains("DialogRoot/_D_BuyProp(Clone)/_titleText \"航行加速\"", speed);
            Assert.Contains("DialogRoot/_D_BuyProp(Clone)/_nameText \"返回基地\"", speed);
            Assert.Contains("pfb_WorldMainMenu/_textGold \"960\"", faster);
            // the way left in seconds, in the speed-up dialog and then on the strip: halved
            int Left(string screen, string path) => int.Parse(screen.Split('\n').First(l => l.StartsWith(path)).Split('"')[1].Split(':')[2]);
            // The strip's time after the speed-up is at most half the dialog's plus one second: 14
            // allows up to 8.
            Assert.InRange(Left(faster, Strip + "_txtTime"), 0, Left(speed, "DialogRoot/_D_BuyProp(Clone)/_timeText") / 2 + 1);
            Assert.DoesNotContain("Fleet0(Clone)/_txtName", home);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    // a mining fleet recalled from the strip on its way (callResBack) comes home; sent again, it takes the mine
    // (push 2018: the map shows the miner), the mine's page counts the mining down, and giving the mine up (giveUpResCastle)
    // hands over what was dug (push 2019), turns the fleet home (push 2015) and leaves the deposit smaller.
    [Fact]
    public void AMiningFleetIsRecalledOnItsWayThenTakesTheMineAndGivesItUp()
    {
        using (var run = Run.WithServer())
        {
            var all = run.Client(Run.IntoCity("wminer", "click Btn_Next", "click ButtonWorld", "wait 5", "tap 1.Energy矿", "tap 1.Energy矿", "wait 1",
                "click _btnHarvest", "wait 1", "click _btnConfirm", "wait 2", "click _btnAction", "wait 3",
                "click _btnCallback", "wait 1", "click _btnYes", "wait 2", "wait 12",
                "tap 1.Energy矿", "tap 1.Energy矿", "wait 1", "click _btnHarvest", "wait 1", "click _btnConfirm", "wait 2", "click _btnAction", "wait 28",
                "click Button_Res", "wait 2", "click _btnCallBack", "wait 1", "click _btnYes", "wait 2", "tap 1.Energy矿", "tap 1.Energy矿", "wait 1"));
            var s = Screens(all);
            // Of the 35 commands listed, s[^24] follows the callback click (its alert), s[^22] and
            // s[^21] the wait after yes and the 12-second wait, s[^12] the 28-second wait with the
            // fleet at the mine, s[^10] the mine's page from Button_Res, s[^8] the give-up alert,
            // s[^6] the wait after yes and s[^3] the final taps' wait.
            string recall = s[s.Length - 24], recalled = s[s.Length - 22], home = s[s.Length - 21], there = s[s.Length - 12],
                mining = s[s.Length - 10], giveUp = s[s.Length - 8], goneHome = s[s.Length - 6], after = s[s.Length - 3];
            const string Strip = "Loading/QuickButtonSwitch/_QuickButtonsWorld/FleetMods/Fleet0(Clone)/", D = "DialogRoot/_D_Top_Star(Clone)/_PD_res/";
            // A mining fleet's recall asks only yes or no, with no item to buy as in the pirate
            // march's recall.
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"确定撤回正在回收资源的战舰么？\"", recall);
            Assert.Contains(Strip + "_txtName \"第一舰队 返航\"", recalled);
            Assert.DoesNotContain("Fleet0(Clone)/_txtName", home);
            Assert.Contains(Strip + "_txtName \"第一舰队 就位\"", there);
            // Once the fleet is in place, the mine's label names the occupying commander with a
            // faction tag.
            Assert.Contains("PFB_world_res_NENGLIANG/Canvas/UIroot/MyName/UserName_Default \"<color=#00FF33FF>[帝国]Commander", there);
            Assert.Contains(D + "_txt_playerName \"开采中：Commander", mining);
            Assert.Contains(D + "_txt_ResTime \"开采时间：05:59:5", mining);
            Assert.Contains(D + "_text_res_left \"蕴藏资源：<Color=#00ff33ff>599", mining);
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"是否放弃该资源矿，放弃后将立刻获得已开采的资源，您还可以占领2个资源矿。\"", giveUp);
            Assert.Contains(Strip + "_txtName \"第一舰队 返航\"", goneHome);
            Assert.Contains(D + "_txt_playerName \"开采中：暂无\"", after);
            // After the give-up the mine has no miner, and its deposit still reads 599x.
            Assert.Contains(D + "_text_res_left \"蕴藏资源：<Color=#00ff33ff>599", after);
            Assert.DoesNotContain("[Exception]", all);
        }
    }
}
