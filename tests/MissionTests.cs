/*
 * Plays the mission flows through the client against a server that each test starts, then checks
 * the screens in the output. A dialog can open and close within one script, so most tests split
 * the output at each newline followed by "> " and pick one part. That part is either the last
 * non-blank one or the first or last one that holds a given dialog. The daily and faction tests
 * pass a level option to the server so that the daily tab and the faction hall are open.
 */
using System.Linq;
using Xunit;

// Missions: the popup on push 2032 and its claim, the mission list, the task bar; the faction missions and storehouse.
public class MissionTests
{
    /// <summary>
    /// Splits the output at each newline followed by "&gt; " and returns the last part that is not
    /// blank, skipping empty trailing parts. Enumerable.Last throws if every part is blank.
    /// </summary>
    static string Last(string output) => output.Split("\n> ").Last(s => s.Trim().Length > 0);

    [Fact]
    public void TowingInTheShipFinishesTheFirstMissionItsPopupShowsAndTheClaimAddsTheReward()
    {
        using (var run = Run.WithServer())
        {
            // Tapping the ship mesh finishes the first mission. The screen command captures the
            // accomplished popup before ButtonGet claims it.
            var output = run.Client(Run.IntoCity("mia", "click Btn_Next", "wait 2", "click __Mesh", "wait 5", "screen", "click ButtonGet", "wait 1", "wait 1", "wait 1"));
            Assert.Contains("_D_NoviceBoot(Clone)/Root_Content/Text_Content \"Welcome, commander. A damaged ship drifts near the base. Tap it to tow it in.\"", output);
            Assert.Contains("TaskBar_01/Text_progress \"完成进度:<Color=#ffff7dff>1</Color>/1\"", output);
            Assert.Contains("_D_MissionAccomplished(Clone)/Main/Text/TextDesc \"Rescue the drifting ship\"", output);
            Assert.Contains("_D_MissionAccomplished(Clone)/Main/ScrollRect/ViewPoint/ItemGrid/ItemPref(Clone)/CountText \"x1000\"", output);
            var screen = Last(output);
            // Metal shows 51K, which is the 50K start plus the x1000 reward. The tax test raises
            // the same 50K to 60K with its x10K.
            Assert.Contains("Top/Nub/01/TextMetal \"51K\"", screen);
            // The reward hint may be gone by the final part, so it is searched for in the last six
            // parts joined together. Reversing them only changes their order.
            Assert.Contains("HintReward(Clone)/01/Text_Count \"x1000\"", string.Concat(output.Split("\n> ").Reverse().Take(6)));
            Assert.Contains("Mask/Main/Image/Text_desc \"[主线]Drive off the raiders\"", screen);
            // The claim closes the popup, so it must be missing from the final part.
            Assert.DoesNotContain("_D_MissionAccomplished", screen);
            Assert.DoesNotContain("[Exception]", output);
        }
    }

    [Fact]
    public void TheMissionListOpensOnceTheFirstMissionIsClaimedAndGoRunsAMissionsGuide()
    {
        using (var run = Run.WithServer())
        {
            var output = run.Client(Run.IntoCity("ned", "click Btn_Next", "wait 2", "click __Mesh", "wait 5", "click ButtonGet", "wait 3",
                "click Button_Task", "wait 2", "screen", "click Busy/ButtonGoto", "wait 2"));
            var screens = output.Split("\n> ");
            // The first part that shows the popup comes before the claim. Because it has no task
            // button, the mission list can only be reached after the first mission is claimed.
            var before = screens.First(s => s.Contains("_D_MissionAccomplished"));
            Assert.DoesNotContain("Button_Task", before);
            Assert.Contains("Button_Root_Main/Button_Bag [button]", before);
            // The last part that shows the mission list is the one captured by the screen command,
            // before Go is pressed.
            var list = screens.Last(s => s.Contains("_D_Mission(Clone)"));
            Assert.Contains("Busy/Title \"[主线]Drive off the raiders(0/1)\"", list);
            Assert.Contains("Busy/Title \"[支线]Collect tax(0/1)\"", list);
            Assert.Contains("Busy/TextDesc \"Collect tax at the command centre once\"", list);
            Assert.DoesNotContain("Btn_Tab2", list); // the daily tab waits for level 200
            var screen = Last(output);
            Assert.Contains("Button_Root_Main/Button_Task [button]", screen);
            // Pressing Go closes the list and opens the guide for the side mission.
            Assert.DoesNotContain("_D_Mission(Clone)", screen);
            Assert.Contains("_D_NoviceBoot(Clone)/Root_Content/Text_Content \"Tap the command centre to collect tax.\"", screen);
            Assert.DoesNotContain("[Exception]", output);
        }
    }

    [Fact]
    public void TheTaskBarCountsTheMissionsAndATapGoesToOne()
    {
        using (var run = Run.WithServer())
        {
            var output = run.Client(Run.IntoCity("ola", "click Btn_Next", "wait 2", "click TaskBar_01/Btn_touch", "wait 2"));
            var screen = Last(output);
            // The bar counts 2, matching the main mission and the tax side mission listed under
            // it.
            Assert.Contains("TaskBar/Root/Mask/Main/Button/Text \"2\"", screen);
            Assert.Contains("Mask/Main/Image/Text_desc \"[主线]Rescue the drifting ship\"", screen);
            Assert.Contains("TaskBar_01/Text_name \"[支线]Collect tax\"", screen);
            Assert.Contains("_D_NoviceBoot(Clone)/Root_Content/Text_Content \"Tap the command centre to collect tax.\"", screen);
            Assert.DoesNotContain("[Exception]", output);
        }
    }

    [Fact]
    public void AtLevel200ADailyMissionIsTakenFinishedWithGoldAndItsStarRewardClaimed()
    {
        using (var run = Run.WithServer("--level 200"))
        {
            var output = run.Client(Run.IntoCity("daily", "click Btn_Next", "click Button_Task", "wait 2", "click Btn_Tab2", "wait 2",
                "click Item_Mission1/Btn_Accept", "wait 2", "click Item_Mission1/ButtonGoto", "wait 2", "click _btnYes", "wait 3", "screen",
                "click Item_Mission1/ButtonClear", "wait 3", "click _D_Mission(Clone)/__BtnClose", "wait 2"));
            // The first part that has the clear button is the one captured after the gold finish
            // and before the claim.
            var finished = output.Split("\n> ").First(s => s.Contains("Item_Mission1/ButtonClear"));
            Assert.Matches("Item_Mission1/01/Text/Text \".+  \\(<color=#00ff00ff>1</color>/1\\)\"", finished);
            // The finished count still reads 0 of 5 while the mission waits for ButtonClear.
            Assert.Contains("Tab_02/Text_FinishedNum \"日常任务已完成:<color=#00FF00FF>0</color>/5\"", finished);
            // the slot's star reward (cfg_daily_star: 10 or 20 gold) comes on top of the 10 gold spent
            int reward = int.Parse(System.Text.RegularExpressions.Regex.Match(finished, "Item_Mission1/02/Icon/01/Text \"x(\\d+)\"").Groups[1].Value);
            var screen = Last(output);
            Assert.Contains("HintReward(Clone)/01/Text_Count \"x" + reward + "\"", output);
            // For example, a reward of 20 gives 1000 - 10 + 20 = 1010 gold in the final part.
            Assert.Contains("Top/Money/TextGold \"" + (1000 - 10 + reward) + "\"", screen);
            Assert.DoesNotContain("[Exception]", output);
        }
    }

    [Fact]
    public void TheCollectedTaxFinishesTheFactionMissionWhoseRewardFillsTheStorehouseAndIsDrawn()
    {
        using (var run = Run.WithServer("--level 40"))
        {
            // Tax is collected first so that the faction mission "Collect tax" is complete when
            // the hall opens. The exchange fills the storehouse, and the banner button draws it
            // into the city.
            var output = run.Client(Run.IntoCity("smis", "click Btn_Next", "click Building010/0/0", "click Btn_Tab2", "click ButtonHarvest", "click __BtnClose",
                "wait 1", "click Button_State", "wait 3", "click BtnExchange", "wait 3", "click Busy/ButtonGet", "wait 2", "screen", "click Banner/Button", "wait 2",
                "click _D_StateMission(Clone)/__BtnClose", "wait 1", "click _D_Country(Clone)/__BtnClose", "wait 1"));
            const string Dlg = "DialogRoot/_D_StateMission(Clone)/Tab_01/";
            Assert.Contains(Dlg + "Scroll View/Viewport/Content/0(Clone)/Busy/Title \"Collect tax   (<Color=#00ff00>1</Color>/1)\"", output);
            Assert.Contains(Dlg + "Scroll View/Viewport/Content/0(Clone)/Busy/Title \"Upgrade a building   (<Color=#00ff00>0</Color>/1)\"", output);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"资源已存入势力仓库\"", output);
            Assert.Contains("Busy/ButtonGet/Text \"已领取\"", output);
            // The storehouse shows the x1000 metal reward against its 100000 limit.
            Assert.Contains(Dlg + "Banner/SliderMetal/Text \"1000/100000\"", output);
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/Nub/01/TextMetal \"60K\"", output);
            var city = Last(output);
            Assert.Contains("MessageRoot/HintReward(Clone)/01/Text_Count \"x1000\"", output);
            // Drawing the storehouse adds x1000 metal, so 60K after the tax becomes 61K.
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/Nub/01/TextMetal \"61K\"", city);
            Assert.DoesNotContain("[Exception]", output);
        }
    }
}
