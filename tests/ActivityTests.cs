using Xunit;

// Activities and commander level-up, through the start and the stand-in server.
public class ActivityTests
{
    [Fact]
    public void TheActivityCentreListsTheServersActivitiesAndOpensEachPage()
    {
        using (var run = Run.WithServer())
        {
            // Menu entries 2006, 2014 and 2012 are opened in turn, each followed by a wait so its
            // page is on screen before the next tap.
            var screen = run.Client(Run.IntoCity("act1", "click Btn_Next", "click ActivityButton", "wait 2", "click Menu_Group/2006", "wait 1",
                "click Menu_Group/2014", "wait 1", "click Menu_Group/2012", "wait 1"));
            Assert.Contains("Menu_Group/2019 \"Daily tasks\" [button]", screen);
            Assert.Contains("_Activity_2019(Clone)/Scroll View/Viewport/Content/0(Clone)/Title \"Buy in the shop(<Color=#00ff00ff>0</Color>/1)\"", screen);
            Assert.Contains("_Activity_2006(Clone)/Title \"Double gold\"", screen);
            Assert.Contains("_Activity_2014(Clone)/Title \"Workshop speed-up\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"Battle speed-up活动将于", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void Activity2019sRewardIsClaimedAndItsExpLevelsTheCommanderUp()
    {
        using (var run = Run.WithServer())
        {
            // Buying Metal x10000 in Building009 moves the shop task from 0/1 to 1/1. The
            // new-feature dialog that the level-up opens is closed before the activity dialog.
            var screen = run.Client(Run.IntoCity("act2", "click Btn_Next", "click City/Scene/MainBuildings/Building009/0/0", "wait 2",
                "click Metal x10000", "click Button_02", "wait 2", "click __BtnClose", "click ActivityButton", "wait 2", "click GetBtn", "wait 3",
                "click _D_NewFeature(Clone)/__BtnClose", "wait 1", "click _D_Activity(Clone)/__BtnClose", "wait 1"));
            Assert.Contains("Title \"Buy in the shop(<Color=#00ff00ff>1</Color>/1)\"", screen);
            Assert.Contains("HintReward(Clone)/01/Text_Name \"Exp\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"指挥官升级: Lv.2\"", screen);
            Assert.Contains("DialogRoot/_D_NewFeature(Clone)/bg/Main/IconInf/TextName \"Tech\"", screen);
            Assert.Contains("Top/User/TextLv \"Lv.2\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
