using Xunit;

// Tech (issue 10), through the start and the stand-in server.
public class TechTests
{
    const string FirstTech = "DialogRoot/_D_TechCenter(Clone)/Tab_2/Study/Scroll View/Viewport/Content/0(Clone)/Busy/";

    [Fact]
    public void ResearchStartedFromTheTechCentreQueuesAndFinishingAndHarvestingRaisesItsLevel()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("tech-t1", "click Btn_Next", "click Building006/0/0", "click " + FirstTech + "Btn_02",
                "click Main/Btn/Button", "click BtnSpeedup", "click _btnYes", "click BtnHarvest", "wait 1"));
            Assert.Contains(FirstTech + "TextTechName \"Crystal output   Lv.1\"", screen);
            Assert.Contains("Main/Item/Item_01/Text_Need \"500\"", screen);
            Assert.Contains("Main/Btn/TextTime \"00:01:00\"", screen);
            Assert.Contains("开始研究Crystal output Lv.1，请耐心等待", screen);
            Assert.Contains("Studying/TopInf/Busy/TextTechName \"Crystal output Lv.1\"", screen);
            Assert.Contains("AlertText \"是否花费2Gold进行加速?\"", screen);
            Assert.Contains("Studying/TopInf/Busy/Slider/TextLeftTime \"完成\"", screen);
            Assert.Contains(FirstTech + "TextTechName \"Crystal output   Lv.2\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
