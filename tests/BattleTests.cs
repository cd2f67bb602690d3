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

    [Fact]
    public void AttackingTheFirstStagePlaysTheBattleAndShowsTheRewards()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("stageatk", "click Btn_Next", "click Button_Stages", "wait 3",
                "click Rebel3/Normal/Button", "wait 2", "click Button_Atk1", "wait 5", "screen", "wait 30", "screen"));
            Assert.Contains("Battle/BattleUI/Top/03/TextName \"Pirate\"", screen);
            Assert.Contains("Battle/Atk/atkShips/Node1/PFB_ship_huwei_1(Clone)/_shipUi(Clone)/Slider [slider", screen);
            Assert.Contains("DialogRoot/_D_BattleReward(Clone)/Root_Ships/Main/Ship1/Name \"Lv.1 Guard\"", screen);
            Assert.Contains("DialogRoot/_D_BattleReward(Clone)/Root_Prizes/Main/Prize1/Count \"x1000\"", screen);
            Assert.DoesNotContain("战斗发生错误", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
