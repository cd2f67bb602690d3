/*
 * Drives the tech centre and the tech tree through scripted client commands and checks the printed
 * screens: starting research, speeding it up with gold, harvesting it, and reading tips for locked
 * and open techs. FirstTech prefixes the first row of the study list, so one test can compare that
 * row's level before and after the research.
 */
using Xunit;

// Tech, through the start and the stand-in server.
public class TechTests
{
    /// <summary>
    /// Ends in Busy/ so that a child name such as TextTechName or Btn_02 can be appended directly.
    /// </summary>
    const string FirstTech = "DialogRoot/_D_TechCenter(Clone)/Tab_2/Study/Scroll View/Viewport/Content/0(Clone)/Busy/";

    [Fact]
    public void ResearchStartedFromTheTechCentreQueuesAndFinishingAndHarvestingRaisesItsLevel()
    {
        using (var run = Run.WithServer())
        {
            // Building006 opens the tech centre, Btn_02 on the first row picks Crystal output,
            // Main/Btn/Button starts it, the speed-up is confirmed with _btnYes, and BtnHarvest
            // collects the finished level.
            var screen = run.Client(Run.IntoCity("tech-t1", "click Btn_Next", "click Building006/0/0", "click " + FirstTech + "Btn_02",
                "click Main/Btn/Button", "click BtnSpeedup", "click _btnYes", "click BtnHarvest", "wait 7"));
            Assert.Contains(FirstTech + "TextTechName \"Crystal output   Lv.1\"", screen);
            Assert.Contains("Main/Item/Item_01/Text_Need \"500\"", screen);
            // The research would take one minute; the 2-gold speed-up ends it at once, after which
            // the slider shows the finished text instead of a time.
            Assert.Contains("Main/Btn/TextTime \"00:01:00\"", screen);
            Assert.Contains("开始研究Crystal output Lv.1，请耐心等待", screen);
            Assert.Contains("Studying/TopInf/Busy/TextTechName \"Crystal output Lv.1\"", screen);
            Assert.Contains("AlertText \"是否花费2Gold进行加速?\"", screen);
            Assert.Contains("Studying/TopInf/Busy/Slider/TextLeftTime \"完成\"", screen);
            Assert.Contains(FirstTech + "TextTechName \"Crystal output   Lv.2\"", screen);
            // the floating hints go back to their pool once they have risen and faded
            var s = WorldTests.Screens(screen);
            // s[s.Length - 3] is the screen after the final wait 7, by which time the start and
            // finish hints are gone.
            Assert.DoesNotContain("MessageRoot/HintWithBg", s[s.Length - 3]);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheTechTreeFromTheQuickBarShowsRowsWithTipsForLockedAndOpenTechsAndOpensTheResearchDialog()
    {
        using (var run = Run.WithServer())
        {
            // Fleet repair is shown first as a locked tech whose tip names the tech centre level
            // it needs; Crystal output is open, and its tip button opens the research dialog,
            // which is closed before Armor's is opened.
            var screen = run.Client(Run.IntoCity("tech-t2", "click Btn_Next", "click Btn_QuickFree", "wait 1", "click Btn_Tech", "wait 1",
                "click Btn_Tab3", "click Fleet repair", "wait 1", "screen", "click Crystal output", "wait 1", "screen",
                "click Tips/Main/Busy/Button02", "wait 1", "click _D_Top_Research(Clone)/__BtnClose", "wait 1", "click Armor", "wait 1",
                "click Tips/Main/Busy/Button02", "wait 1"));
            Assert.Contains("Tab_3/Main/Viewport/ContentAll/Content/0(Clone)/Text \"Hull\"", screen);
            Assert.Contains("Tab_3/Tips/Main/TextLv \"锁定\"", screen);
            Assert.Contains("Tab_3/Tips/Main/Lock/TextNeedPreTech \"解锁条件：研究中心 Lv.5\"", screen);
            Assert.Contains("Tab_3/Tips/Main/TextName \"Crystal output\"", screen);
            Assert.Contains("Tab_3/Tips/Main/Busy/Button02 \"研究\"", screen);
            Assert.Contains("_D_Top_Research(Clone)/Main/Equip/Name/Text \"Crystal output Lv.1\"", screen);
            Assert.Contains("_D_Top_Research(Clone)/Main/Item/Item_02/Text \"Crystal\"", screen);
            // Armor needs one material: the second slot that Crystal output filled is hidden
            var s = WorldTests.Screens(screen);
            // The last command is the wait after Armor's research button, so s[s.Length - 3] holds
            // Armor's dialog alone.
            var armor = s[s.Length - 3];
            Assert.Contains("_D_Top_Research(Clone)/Main/Item/Item_01/Text \"Armor blueprint\"", armor);
            Assert.DoesNotContain("Item_02", armor);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AFinishedResearchIsHarvestedByTappingTheTechCentreAndItsLevelRisesInTheTree()
    {
        using (var run = Run.WithServer())
        {
            // After the sped-up research the dialog is closed and the tech centre tapped twice:
            // the output then holds the building tip's button and the success hint, and the
            // reopened centre's tree tab shows Lv.2.
            var screen = run.Client(Run.IntoCity("tech-t3", "click Btn_Next", "click Building006/0/0", "click " + FirstTech + "Btn_02",
                "click Main/Btn/Button", "click BtnSpeedup", "click _btnYes", "wait 1", "click __BtnClose", "wait 2", "screen",
                "click Building006/0/0", "wait 1", "click Building006/0/0", "click Btn_Tab3", "wait 1"));
            Assert.Contains("TipRoot/pfb_BuildingTip(Clone)/0 [button]", screen);
            Assert.Contains("\"科技Crystal output研究成功\"", screen);
            Assert.Contains(FirstTech + "TextTechName \"Crystal output   Lv.2\"", screen);
            Assert.Contains("Tab_3/Main/Viewport/ContentAll/Content/0(Clone)/Lv \"Lv.2\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
