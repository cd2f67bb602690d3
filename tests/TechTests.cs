using Xunit;

// Tech (issue 10), through the start and the stand-in server.
public class TechTests
{
    [Fact]
    public void ATechsResearchShowsItsMaterialsTimeAndStepAndTooFewMaterialsAreNamed()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("tech", "click Btn_Next", "click Building006/0/0", "wait 2", "click Btn_Tab2", "wait 2",
                "click Busy/Btn_02", "wait 2", "click Main/Btn/Button", "wait 2"));
            Assert.Contains("Tab_2/Study/Scroll View/Viewport/Content/0(Clone)/Busy/TextTechName \"Armor   Lv.1\"", screen);
            Assert.Contains("DialogRoot/_D_Top_Research(Clone)/Main/Btn/TextTime \"00:01:00\"", screen);
            Assert.Contains("DialogRoot/_D_Top_Research(Clone)/Main/Item/Item_01/Text_Need \"10\"", screen);
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"Armor blueprint数量不足10,是否前去获取\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
