using Xunit;

// Resources and production (issue 8), through the start and the stand-in server.
public class ProductionTests
{
    [Fact]
    public void RecruitingSoldiersSpendsEnergyQueuesThemAndGoldFinishAndHarvestAddThem()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("prod-r3", "click Btn_Next", "click Building022/0/0", "click Btn_02",
                "click BtnSpeedup", "click List/01/Button", "click _btnYes", "click ButtonHarvest", "wait 1"));
            Assert.Contains("Content/0(Clone)/normal/Text \"能源：5/50K\"", screen);
            Assert.Contains("开始征召50士兵", screen);
            Assert.Contains("Content/0(Clone)/Busy/TextName \"士兵 <color=#00ff00> 50</color>\"", screen);
            Assert.Contains("AlertText \"确定花费5氪金立即完成加速士兵 ×50吗？\"", screen);
            Assert.Contains("Busy/TextLeftTime \"完成\"", screen);
            Assert.Contains("\"50士兵已编入第2兵营\"", screen);
            Assert.Contains("Text_RobotNum \"本营现有兵力：50\"", screen);
            Assert.Contains("Content/0(Clone)/normal/Text \"能源：5/49K\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void CollectingTaxShowsTheOutputAndAddsTheResources()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("prod-r1", "click Btn_Next", "click Building010/0/0", "click Btn_Tab2",
                "click ButtonHarvest", "click __BtnClose", "wait 1"));
            Assert.Contains("Tab_2/Main_02/02/Text_Res1 \"3600\"", screen);
            Assert.Contains("Tab_2/Main_02/05/Text_Res2 \"4800\"", screen);
            Assert.Contains("HintReward(Clone)/01/Text_Count \"x10K\"", screen);
            Assert.Contains("Top/Nub/01/TextMetal \"60K\"", screen);
            Assert.Contains("Top/Nub/02/TextCrystal \"64K\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AMissingBlueprintOpensItsRoutesAndBuyingOneRaisesTheCount()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("prod-r10", "click Btn_Next", "click Building006/0/0", "click Btn_02",
                "click Main/Btn/Button", "click _btnYes", "click Button_QuickBuy", "click AlertYesNoWithPrompt(Clone)/_btnYes", "wait 1"));
            Assert.Contains("AlertText \"Armor blueprint数量不足10,是否前去获取\"", screen);
            Assert.Contains("Content/01/TextPay \"花费30氪金直接购买\"", screen);
            Assert.Contains("Content/04/Text \"Pirates Lv.1\"", screen);
            Assert.Contains("\"购买成功\"", screen);
            Assert.Contains("TextNeedNum \"拥有数量：<color=#ff0000ff>6</color>/10\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
