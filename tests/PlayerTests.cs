/*
 * Checks the commander screens and the faction hall through the client against a server that each
 * test starts. Scripts that open and close several dialogs are cut to the relevant part: after the
 * last occurrence of a known hint, the last non-blank part, or parts counted back from the end.
 * The faction tests start the server with level 40, because at level 1 the hall only raises its
 * level alert. The notice test runs two clients on one server and wipes the client data in
 * between, so the second sign-in is another commander.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Commander info, rename, settings, help, leaderboards and the faction hall (its gate at level 1; at level 40 its notice,
// nation building, officials, ranks, planets and military rank), through the start and the stand-in server.
public class PlayerTests
{
    [Fact]
    public void CommanderInfoShowsTheCommanderAndATypedRenameShowsInTheCityMenu()
    {
        using (var run = Run.WithServer())
        {
            // The screen command captures the info tab before the rename. The rename's Yes buys
            // the identity chip, and OK dismisses the result before the info dialog closes.
            var screen = run.Client(Run.IntoCity("jay", "click ButtonPlayerInfo", "wait 2", "screen", "click SetButton", "wait 1",
                "type _D_ChangePlayerName(Clone)/ScaleRoot/Name/Input/InputField Nova", "click Btn_confirm", "wait 1", "click _btnYes", "wait 2",
                "click AlertOK(Clone)/_btn", "click _D_PlayerInfo(Clone)/__BtnClose", "wait 1"));
            Assert.Contains("Tab_1/ScrollView/Viewport/Content/User_Inf/Text_Lv \"Lv.1\"", screen);
            Assert.Contains("User_Inf/SliderTili/TextTili \"100/100\"", screen);
            // the power is the ships' battle points summed: the Guard's 25833 and the Cruiser's 47600 (as the fleet dialogs show them)
            Assert.Contains("User_Inf/TextPower \"战力: 73433\"", screen);
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/Force/TextPower \"73433\"", screen);
            Assert.Contains("AlertYesNoWithPrompt(Clone)/AlertText \"确定花费500氪晶购买身份芯片×1吗？\"", screen);
            // Cutting at the last purchase-success hint keeps the name and gold checks to what the
            // city menu shows after the buy.
            var city = screen.Substring(screen.LastIndexOf("道具购买成功"));
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/User/TextName \"Nova\"", city);
            // Gold falls to 500, which is the 1000 start less the 500 in the purchase prompt.
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/Money/TextGold \"500\"", city);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void SettingsToggleSoundAndAPushAndTheLanguageNeedsARestart()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("kim", "click Button_Show2nd", "click Button_Setting", "wait 1", "click Sound/Button_Open",
                "click BeAttacked/Button_Open", "wait 1", "click Simplified/Button_Default", "wait 1"));
            // The part from the last restart notice onward shows the final state of all three
            // settings.
            var last = screen.Substring(screen.LastIndexOf("\"语言设置会在游戏重启后完全生效\""));
            // A Close button on both the Sound row and the BeAttacked row shows that each was
            // switched off.
            Assert.Contains("Content/Sound/Button_Close [button]", last);
            Assert.Contains("Content/BeAttacked/Button_Close [button]", last);
            Assert.Contains("Content/Simplified/Button_Selected [button]", last);
            Assert.Contains("HintWithBg(Clone)/Text \"已关闭此推送\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheHelpButtonShowsTheDialogsHelpPage()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("lou", "click ButtonPlayerInfo", "wait 2", "click __BtnHelp", "wait 2"));
            Assert.Contains("DialogRoot/_D_Top_HelpDesc(Clone)/introduce/Title \"Buildings\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheLeaderboardListsTheCommandersByPowerWithTheOwnRow()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("max", "click Button_Show2nd", "click Button_Rank", "wait 3", "click Btn_Tab1", "wait 1"));
            Assert.Contains("ScrollView_1/Viewport/Content/0(Clone)/Busy/Rank \"1\"", screen);
            Assert.Contains("ScrollView_1/Viewport/Content/0(Clone)/Busy/Player \"Vega-1\"", screen);
            Assert.Contains("Tab_01/UserInf/Text_Level1 \"Lv.1\"", screen);
            // the commander's ships (73433) put him above the kept players
            Assert.Contains("Tab_01/UserInf/Text_RankNum1 \"1\"", screen);
            Assert.Contains("Tab_01/UserInf/Text_Ppt1 \"73433\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheFactionHallAsksForCommanderLevel40()
    {
        using (var run = Run.WithServer())
        {
            // The run has no level option, so the commander is level 1 and the hall dialog never
            // opens.
            var screen = run.Client(Run.IntoCity("ned", "click Button_State", "wait 1"));
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"指挥官等级40级才可进入!\"", screen);
            Assert.DoesNotContain("_D_Country(Clone)", screen);
        }
    }

    // the faction's planets are those the world holds for it (of the area's three Vegas, the one by the base), and the
    // commander becomes a listed planet's lord.
    [Fact]
    public void TheFactionPlanetsAreTheWorldsHeldOnesAndOneTakesTheCommanderAsLord()
    {
        using (var run = Run.WithServer("--level 40"))
        {
            var all = run.Client(Run.IntoCity("nia", "click Button_State", "wait 2", "click BtnPlanets", "wait 3", "click Btn_BeLord", "wait 2",
                "click _btnBelord", "wait 1", "click _btnYes", "wait 2", "click AlertOK(Clone)/_btn", "wait 2"));
            var s = WorldTests.Screens(all);
            // These are fixed positions counted back from the last screen. Adding or removing a
            // command near the end of the script shifts which screen each name gets.
            string list = s[s.Length - 11], lord = s[s.Length - 5], after = s[s.Length - 3];
            const string Row = "DialogRoot/_D_StatePlanets(Clone)/Content/List_01(Clone)/";
            // Exactly one row has a name, so the list holds a single planet.
            Assert.Single(list.Split('\n'), l => l.StartsWith(Row + "TextName"));
            Assert.Contains(Row + "TextName \"Lv.1 Vega [103,96]\"", list);
            Assert.Contains(Row + "TextState \"所属 : <Color=#24d3ffff>帝国</Color>\"", list);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"恭喜您成为Vega的领主\"", lord);
            // After becoming lord, the row's owner text starts with the commander's name, and a
            // quit button appears.
            Assert.Contains(Row + "TextState \"所属 : <Color=#84ffdeff>Commander", after);
            Assert.Contains(Row + "Btn_Quit [button]", after);
            Assert.DoesNotContain("[Exception]", all);
        }
    }

    /// <summary>
    /// Same helper as in MissionTests: the last part after splitting at a newline followed by "&gt;
    /// " that is not blank.
    /// </summary>
    static string Last(string output) => output.Split("\n> ").Last(s => s.Trim().Length > 0);
    /// <summary>
    /// Prefix of every object path in the faction hall dialog.
    /// </summary>
    const string Hall = "DialogRoot/_D_Country(Clone)/";

    [Fact]
    public void TheChiefsNoticeInTheFactionHallIsShownToAMemberAndAnEmptyOneIsRefused()
    {
        using (var run = Run.WithServer("--level 40"))
        {
            // Pressing the notice button with an empty field is refused. OK dismisses the alert,
            // then the text is typed and saved.
            var chief = run.Client(Run.IntoCity("hall-a", "click Button_State", "wait 3", "click Notice/Button", "wait 1", "click AlertOK(Clone)/_btn",
                "type Notice/TextDesc Rally at dawn", "click Notice/Button", "wait 3"));
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"公告不能为空\"", chief);
            Assert.Contains(Hall + "Icon/EXP/TextLv \"Lv.1\"", chief);
            Assert.Contains(Hall + "Icon/EXP/Slider/TextExp \"0/200\"", chief);
            Assert.Contains(Hall + "UserInf/Text_Office \"我的官职：<Color=#00CCFFFF>总司令</Color>\"", chief);
            // The leader line is copied from the chief's output, whatever it says, so the member
            // must see exactly the same line.
            var leader = Regex.Match(chief, "Notice/Leader \"[^\"]*\"").Value;
            System.IO.Directory.Delete(run.Data, true); // the member signs in on a device of his own
            // A second client with another run name signs in after the wipe. Only its last part,
            // the hall, is kept.
            var member = Last(run.Client(Run.IntoCity("hall-b", "click Button_State", "wait 3")));
            Assert.Contains(Hall + leader, member);
            Assert.Contains(Hall + "Notice/TextDesc [input: Rally at dawn]", member);
            Assert.Contains(Hall + "UserInf/Text_Office \"我的官职：<Color=#00CCFFFF>成员</Color>\"", member);
            // The member's hall has no notice button, so only the chief can edit the notice.
            Assert.DoesNotContain("Notice/Button", member);
            Assert.DoesNotContain("[Exception]", chief + member);
        }
    }

    [Fact]
    public void TwoNationBuildsAddTheHallsExpAndTheCommandersHonour()
    {
        using (var run = Run.WithServer("--level 40"))
        {
            // Two builds are made; the screen command captures the build dialog before it closes
            // back to the hall.
            var output = run.Client(Run.IntoCity("build-a", "click Button_State", "wait 3", "click BtnBuild", "wait 2", "click Main_01/Btn/BtnBuild", "wait 2",
                "click Main_01/Btn/BtnBuild", "wait 2", "screen", "click _D_Top_CountryBuild(Clone)/__BtnClose", "wait 1"));
            Assert.Contains("_D_Top_CountryBuild(Clone)/Main_01/A01/Busy/Icon/Icon_01/Text \"x1000\"", output);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"帝国经验+100\"", output);
            Assert.Contains("_D_Top_CountryBuild(Clone)/Main_01/Btn/Text/Left \"9\"", output);
            var hall = Last(output);
            // After two builds, the hall's exp slider reads 110 of 200 and the commander's honour
            // reads 60.
            Assert.Contains(Hall + "Icon/EXP/Slider/TextExp \"110/200\"", hall);
            Assert.Contains(Hall + "UserInf/Text_Honor \"我的功勋：<Color=#00CCFFFF>60</Color>\"", hall);
            Assert.DoesNotContain("[Exception]", output);
        }
    }

    [Fact]
    public void TheOfficeListShowsTheChiefAndTheKeptOfficialsInRankAndTheRightsTable()
    {
        using (var run = Run.WithServer("--level 40"))
        {
            var output = run.Client(Run.IntoCity("office-a", "click Button_State", "wait 3", "click BtnOffice", "wait 3", "screen", "click Menu/Btn_02", "wait 1"));
            var list = output.Split("\n> ").Last(s => s.Contains("Tab_01/Me/TextName"));
            // The commander's own name is read from the Me row, so the expected order follows
            // whatever name the run gave him.
            var me = Regex.Match(list, "Tab_01/Me/TextName \"<color=#FFCC00FF>([^<]*)<").Groups[1].Value;
            var names = Regex.Matches(list, "Content/0\\(Clone\\)/TextName \"<color=#\\w+>([^<]*)<").Select(m => m.Groups[1].Value);
            // Assert.Equal compares in order: the chief comes first and the three kept officials
            // follow in rank.
            Assert.Equal(new[] { me, "Vega-1", "Orion-1", "Lyra-1" }, names);
            Assert.Contains("Tab_01/Me/TextTitle \"<color=#FFCC00FF>总司令</color>\"", list);
            // Only the fixed prefix of the countdown is checked, because the remaining time
            // follows it.
            Assert.Contains("Tab_01/Scroll View/LeftTime \"下期官员任命倒计时 ", list);
            Assert.Contains("_D_Top_Country_Official(Clone)/Tab_02/List/04/Num1 \"10\"", Last(output));
            Assert.DoesNotContain("[Exception]", output);
        }
    }

    [Fact]
    public void TheNationBuildBoardCountsTheWeeksBuildAndItsRewardIsClaimed()
    {
        using (var run = Run.WithServer("--level 40"))
        {
            // One build is made before the board opens, so the commander's count on the third tab
            // is 1.
            var output = run.Client(Run.IntoCity("rank-a", "click Button_State", "wait 3", "click BtnBuild", "wait 2", "click Main_01/Btn/BtnBuild", "wait 2",
                "click _D_Top_CountryBuild(Clone)/__BtnClose", "wait 1", "click BtnRankList", "wait 3", "click Btn_Tab3", "wait 1", "click UserInfo3/Button_01", "wait 2"));
            var board = Last(output);
            Assert.Contains("_D_Top_Country_Rank(Clone)/Tab_03/Scroll View/Viewport/Content/0(Clone)/TextName \"Vega-1\"", board);
            Assert.Contains("_D_Top_Country_Rank(Clone)/UserInfo3/Rank \"当前排名: 5\"", board);
            Assert.Contains("_D_Top_Country_Rank(Clone)/UserInfo3/Count \"当前次数: 1次\"", board);
            // The other tab's reward button reads as not reached, while the third tab's button is
            // claimed, and its x50 gold shows in the reward hint.
            Assert.Contains("_D_Top_Country_Rank(Clone)/UserInfo1/Button_01/Text \"未达成\"", board);
            Assert.Contains("MessageRoot/HintReward(Clone)/01/Text_Name \"Gold\"", output);
            Assert.Contains("MessageRoot/HintReward(Clone)/01/Text_Count \"x50\"", output);
            Assert.DoesNotContain("[Exception]", output);
        }
    }

    [Fact]
    public void HonourFromNationBuildsPaysForThePromotionToCorporal()
    {
        using (var run = Run.WithServer("--level 40"))
        {
            // first with no honour: the promotion sends for honour, the metal row being met
            var output = run.Client(Run.IntoCity("rankup-a", "click Button_State", "wait 3", "click UserInf/Button", "wait 2", "click ScaleRoot/Button",
                "wait 2", "click _D_JumpConfirm(Clone)/__BtnClose", "click _Dialog_MilitaryRank(Clone)/__BtnClose", "wait 1", "click BtnBuild", "wait 2", "click Main_01/Btn/BtnBuild", "wait 2",
                "click Main_01/Btn/BtnBuild", "wait 2", "click _D_Top_CountryBuild(Clone)/__BtnClose", "wait 1", "click UserInf/Button", "wait 2", "screen",
                "click ScaleRoot/Button", "wait 2", "click _Dialog_MilitaryRank(Clone)/__BtnClose", "wait 1"));
            const string Dlg = "DialogRoot/_Dialog_MilitaryRank(Clone)/ScaleRoot/";
            // With no honour yet, the promotion shows the honour shortfall, and the jump dialog is
            // closed.
            Assert.Contains("_D_JumpConfirm(Clone)/Inf_01/Text \"指挥官，您的功勋不足！\\n商店可购买功勋\"", output);
            Assert.Contains(Dlg + "TopCotent/NextText \"下一级：Corporal\"", output);
            Assert.Contains(Dlg + "MiddleContent/Item_01/HaveText_01 \"60\"", output);
            Assert.Contains(Dlg + "MiddleContent/Item_02/DemandText_02 \"1000\"", output);
            // The metal demand of 1000 is met with 49000 in hand, so honour is the only missing
            // requirement.
            Assert.Contains(Dlg + "MiddleContent/Item_02/HaveText_02 \"49000\"", output);
            var hall = Last(output);
            Assert.Contains(Hall + "UserInf/Text_Military \"我的军衔：<Color=#00CCFFFF>Corporal</Color>\"", hall);
            // Honour was 60 before the promotion and 40 after, so the promotion to Corporal used
            // 20.
            Assert.Contains(Hall + "UserInf/Text_Honor \"我的功勋：<Color=#00CCFFFF>40</Color>\"", hall);
            Assert.DoesNotContain("[Exception]", output);
        }
    }
}
