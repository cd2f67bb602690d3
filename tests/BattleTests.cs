using Xunit;

// Battle, rebels and stages, through the start and the stand-in server.
public class BattleTests
{
    [Fact]
    public void TheStageMapShowsTheFirstStageAndItsDetailShowsRewardsAndStamina()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("stagemap", "click Btn_Next", "click Button_Stages", "wait 3", "screen",
                "click Rebel3/Normal/Button", "wait 2"));
            Assert.Contains("DialogRoot/_D_Stages(Clone)/Scroll View/Viewport/Content/0(Clone)/Rebel3/Normal/Text \"1-1\"", screen);
            Assert.Contains("DialogRoot/_D_StageDetail(Clone)/Monst_rebel/Bg/Title \"Stage 1\"", screen);
            Assert.Contains("DialogRoot/_D_StageDetail(Clone)/Monst_rebel/Main/Icon/01/Text \"Metal\"", screen);
            Assert.Contains("DialogRoot/_D_StageDetail(Clone)/Monst_rebel/Main/Text_Tili \"剩余行动力:100\"", screen);
            Assert.Contains("DialogRoot/_D_StageDetail(Clone)/Monst_rebel/Main/Button/Button_Atk1 [button]", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
