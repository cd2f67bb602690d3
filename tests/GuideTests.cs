/*
 * Checks server-driven behaviour through scripted client sessions: the clock against the server's
 * time, building and unlock pushes, the fake raider battle, and a chain of guided main missions.
 * The longer tests keep the whole output and split it on "\n> " into screens. Particular asserts
 * then look at the first screen holding a marker, the last non-empty screen, or the last few
 * screens.
 */
using System;
using System.Linq;
using Xunit;

// Guide and pushes: the server time clock; the pushes a finished build and the auto-build crew send; the fake battle and the enter-scene step;
// the main missions' guides through the land block to a research.
public class GuideTests
{
    [Fact]
    public void TheClockShowsTheServersTime()
    {
        using (var run = Run.WithServer())
        {
            var output = run.Client(Run.IntoCity("pia", "wait 2"));
            // Only the last non-empty screen is checked, so the clock value is the latest one
            // shown.
            var screen = output.Split("\n> ").Last(s => s.Trim().Length > 0);
            // The expected clock is UTC+8. The current minute and the previous minute are both
            // accepted, since the minute can roll over between the dump and this line.
            var now = DateTime.UtcNow.AddHours(8);
            Assert.True(screen.Contains("ServerTime/Text_ServerTime \"服务器时间 " + now.ToString("HH:mm") + "\"")
                || screen.Contains("ServerTime/Text_ServerTime \"服务器时间 " + now.AddMinutes(-1).ToString("HH:mm") + "\""), screen);
            Assert.DoesNotContain("[Exception]", output);
        }
    }

    [Fact]
    public void AFinishedCommandCentreOpensAMineSlotAndTheAutoBuildCrewsSpendingShowsInTheMenu()
    {
        using (var run = Run.WithServer())
        {
            // Lv.2 command centre: push 2027 "107" shows metal mine 107; the auto-build crew's own upgrade: push 2019 sets the metal
            var screen = run.Client(Run.IntoCity("push-unlock", "click Btn_Next", "click Building010/0/0", "wait 1", "click BtnLvUp",
                "wait 1", "click __BtnClose", "wait 2", "click SpeedUpBtn", "wait 1", "click List/01/Button", "click _btnYes", "wait 3",
                "click Metal107/0/0", "wait 1", "click pfb_CityOutline(Clone)/Button", "wait 3", "click Layout/103/StartBuild", "wait 2",
                "click _btnYes", "wait 3"));
            Assert.Contains("City/Scene/MetalFields/Metal107/pfb_BuildingLock(Clone)/ImageBack/Text \"金属矿场\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"恭喜解锁新建筑:金属矿场\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"开始建造Lv.2金属矿场\"", screen);
            // Metal reads 47K here, against the 50K a new account shows in the city.
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/Nub/01/TextMetal \"47K\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheRaidersFakeBattlePlaysAndTheNextStepLeadsIntoSpace()
    {
        using (var run = Run.WithServer())
        {
            // The 35 s wait lets the fake battle play to its reward dialog. The later Btn_Next and
            // ButtonWorld steps follow the guide into space.
            var screen = run.Client(Run.IntoCity("gia", "click Btn_Next", "wait 2", "click __Mesh", "wait 5", "click ButtonGet", "wait 3",
                "click Btn_Next", "wait 2", "click PFB_city_Attack01", "wait 35", "click _D_BattleReward(Clone)/__BtnClose", "wait 5",
                "click ButtonGet", "wait 3", "click Btn_Next", "wait 2", "click ButtonWorld", "wait 5"));
            Assert.Contains("Text_Content \"Raiders are closing on the base! Tap their ships to fight them off.\"", screen);
            Assert.Contains("Battle/BattleUI/Top/02/TextName \"Raider\"", screen);
            Assert.Contains("DialogRoot/_D_MissionAccomplished(Clone)/Main/Text/TextDesc \"Drive off the raiders\"", screen);
            Assert.Contains("Text_Content \"The base is safe. Tap the space button to look out into space.\"", screen);
            Assert.Contains("DialogRoot/_D_MissionAccomplished(Clone)/Main/Text/TextDesc \"Look out into space\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheMainMissionsGuideEachStepThroughTheLandBlockWhoseFrameClearsTheMeteoriteToAResearch()
    {
        using (var run = Run.WithServer())
        {
            // missions 11, 12, 13 as above; then 1 (a mine), 2 (the command centre), 30 (the land by the mines) and 31 (a research), each from the task bar
            var output = run.Client(Run.IntoCity("g1-land", "click Btn_Next", "wait 2", "click __Mesh", "wait 5", "click ButtonGet", "wait 3",
                "click Btn_Next", "wait 2", "click PFB_city_Attack01", "wait 35", "click _D_BattleReward(Clone)/__BtnClose", "wait 5",
                "click ButtonGet", "wait 3", "click Btn_Next", "wait 2", "click ButtonWorld", "wait 5", "click ButtonGet", "wait 5",
                "click TaskBar/Root/Mask/Main/Image", "wait 3", "click Btn_Next", "wait 3", "click Metal101/0/0", "wait 1", "click BtnLvUp",
                "wait 1", "click __BtnClose", "wait 2", "click SpeedUpBtn", "wait 1", "click List/01/Button", "click _btnYes", "wait 3",
                "click ButtonGet", "wait 3", "click TaskBar/Root/Mask/Main/Image", "wait 3", "click Btn_Next", "wait 3",
                "click Building010/0/0", "wait 1", "click BtnLvUp", "wait 1", "click __BtnClose", "wait 2", "click SpeedUpBtn", "wait 1",
                "click List/01/Button", "click _btnYes", "wait 3", "click ButtonGet", "wait 3",
                "click TaskBar/Root/Mask/Main/Image", "wait 3", "click Btn_Next", "wait 3", "click Ground_res_fr/0", "wait 5",
                "click ButtonGet", "wait 3", "click TaskBar/Root/Mask/Main/Image", "wait 3", "click Btn_Next", "wait 3", "click Building006/0/0",
                "wait 2", "click DialogRoot/_D_TechCenter(Clone)/Tab_2/Study/Scroll View/Viewport/Content/0(Clone)/Busy/Btn_02", "wait 1",
                "click Main/Btn/Button", "wait 1", "wait 2"));
            Assert.Contains("_D_NoviceBoot(Clone)/Root_Content/Text_Content \"Tap the glowing metal mine and raise it to level 2.\"", output);
            Assert.Contains("_D_MissionAccomplished(Clone)/Main/Text/TextDesc \"Upgrade a metal mine\"", output);
            Assert.Contains("_D_NoviceBoot(Clone)/Root_Content/Text_Content \"The mine is up. Now raise the command centre to level 2.\"", output);
            Assert.Contains("_D_MissionAccomplished(Clone)/Main/Text/TextDesc \"Upgrade the command centre\"", output);
            Assert.Contains("_D_NoviceBoot(Clone)/Root_Content/Text_Content \"A meteorite blocks the land by the mines. Tap its glowing frame to clear it.\"", output);
            // The reward checks are limited to the first screen that shows the meteorite mission
            // as done. That screen must also show the same mission on the task bar and the x2000
            // reward.
            var cleared = output.Split("\n> ").First(s => s.Contains("TextDesc \"Clear the meteorite\""));
            Assert.Contains("Mask/Main/Image/Text_desc \"[主线]Clear the meteorite\"", cleared);
            Assert.Contains("_D_MissionAccomplished(Clone)/Main/ScrollRect/ViewPoint/ItemGrid/ItemPref(Clone)/CountText \"x2000\"", cleared);
            Assert.Contains("_D_NoviceBoot(Clone)/Root_Content/Text_Content \"The land is clear. Tap the tech centre and start researching Crystal output.\"", output);
            var screen = output.Split("\n> ").Last(s => s.Trim().Length > 0);
            // The research hint is searched in the last five screens joined together, because it
            // may already be gone by the final screen.
            Assert.Contains("开始研究Crystal output Lv.1，请耐心等待", string.Concat(output.Split("\n> ").Reverse().Take(5)));
            Assert.Contains("_D_MissionAccomplished(Clone)/Main/Text/TextDesc \"Research a tech\"", screen);
            Assert.DoesNotContain("[Exception]", output);
        }
    }
}
