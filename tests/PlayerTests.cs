using Xunit;

// Commander info, rename, settings, help, leaderboards and the faction hall's gate, through the start and the stand-in server.
public class PlayerTests
{
    [Fact]
    public void CommanderInfoShowsTheCommanderAndATypedRenameShowsInTheCityMenu()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("jay", "click ButtonPlayerInfo", "wait 2", "screen", "click SetButton", "wait 1",
                "type _D_ChangePlayerName(Clone)/ScaleRoot/Name/Input/InputField Nova", "click Btn_confirm", "wait 1", "click _btnYes", "wait 2",
                "click AlertOK(Clone)/_btn", "click _D_PlayerInfo(Clone)/__BtnClose", "wait 1"));
            Assert.Contains("Tab_1/ScrollView/Viewport/Content/User_Inf/Text_Lv \"Lv.1\"", screen);
            Assert.Contains("User_Inf/SliderTili/TextTili \"100/100\"", screen);
            // the power is the ships' battle points summed: the Guard's 25833 and the Cruiser's 47600 (as the fleet dialogs show them)
            Assert.Contains("User_Inf/TextPower \"战力: 73433\"", screen);
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/Force/TextPower \"73433\"", screen);
            Assert.Contains("AlertYesNoWithPrompt(Clone)/AlertText \"确定花费500氪晶购买身份芯片×1吗？\"", screen);
            var city = screen.Substring(screen.LastIndexOf("道具购买成功"));
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/User/TextName \"Nova\"", city);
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
            var last = screen.Substring(screen.LastIndexOf("\"语言设置会在游戏重启后完全生效\""));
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
            var screen = run.Client(Run.IntoCity("ned", "click Button_State", "wait 1"));
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"指挥官等级40级才可进入!\"", screen);
            Assert.DoesNotContain("_D_Country(Clone)", screen);
        }
    }

    // CO5: the faction's planets are those the world holds for it (of the area's three Vegas, the one by the base), and the
    // commander becomes a listed planet's lord.
    [Fact]
    public void TheFactionPlanetsAreTheWorldsHeldOnesAndOneTakesTheCommanderAsLord()
    {
        using (var run = Run.WithServer("--level 40"))
        {
            var all = run.Client(Run.IntoCity("nia", "click Button_State", "wait 2", "click BtnPlanets", "wait 3", "click Btn_BeLord", "wait 2",
                "click _btnBelord", "wait 1", "click _btnYes", "wait 2", "click AlertOK(Clone)/_btn", "wait 2"));
            var s = WorldTests.Screens(all);
            string list = s[s.Length - 11], lord = s[s.Length - 5], after = s[s.Length - 3];
            const string Row = "DialogRoot/_D_StatePlanets(Clone)/Content/List_01(Clone)/";
            Assert.Single(list.Split('\n'), l => l.StartsWith(Row + "TextName"));
            Assert.Contains(Row + "TextName \"Lv.1 Vega [103,96]\"", list);
            Assert.Contains(Row + "TextState \"所属 : <Color=#24d3ffff>帝国</Color>\"", list);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"恭喜您成为Vega的领主\"", lord);
            Assert.Contains(Row + "TextState \"所属 : <Color=#84ffdeff>Commander", after);
            Assert.Contains(Row + "Btn_Quit [button]", after);
            Assert.DoesNotContain("[Exception]", all);
        }
    }
}
