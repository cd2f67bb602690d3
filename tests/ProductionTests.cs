using Xunit;

// Resources and production (issue 8), through the start and the stand-in server.
public class ProductionTests
{
    [Fact]
    public void TaxCollectedAtTheCommandCentreShowsTheResourcesGained()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("tax", "click Btn_Next", "click Building010/0/0", "wait 2", "click Btn_Tab2", "wait 2",
                "click ButtonHarvest", "wait 2"));
            Assert.Contains("DialogRoot/_D_CommandCenter(Clone)/Tab_2/Main_02/02/Text_Res1 \"3600\"", screen);
            Assert.Contains("MessageRoot/HintReward(Clone)/01/Text_Name \"Metal\"", screen);
            Assert.Contains("MessageRoot/HintReward(Clone)/01/Text_Count \"x10K\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
