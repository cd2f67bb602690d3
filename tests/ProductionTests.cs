/*
 * Drives the city's production buildings and a map resource spot through the client against a
 * server that each test starts. Each script opens a building by its path, works its tabs and
 * alerts, and the asserted text traces resources before and after. Several scripts run without
 * waits between clicks, so each step's result is expected on the next screen. Every test ends by
 * checking that no "[Exception]" line appears in the output.
 */
using System.Linq;
using Xunit;

// Resources and production, through the start and the stand-in server.
public class ProductionTests
{
    [Fact]
    public void RecruitingSoldiersSpendsEnergyQueuesThemAndGoldFinishAndHarvestAddThem()
    {
        using (var run = Run.WithServer())
        {
            // Btn_02 starts recruiting. BtnSpeedup and the first list entry offer the gold finish,
            // confirmed with Yes, and ButtonHarvest moves the finished soldiers into the barracks.
            var screen = run.Client(Run.IntoCity("prod-r3", "click Btn_Next", "click Building022/0/0", "click Btn_02",
                "click BtnSpeedup", "click List/01/Button", "click _btnYes", "click ButtonHarvest", "wait 1"));
            Assert.Contains("Content/0(Clone)/normal/Text \"能源：5/50K\"", screen);
            Assert.Contains("开始征召50士兵", screen);
            Assert.Contains("Content/0(Clone)/Busy/TextName \"士兵 <color=#00ff00> 50</color>\"", screen);
            Assert.Contains("AlertText \"确定花费5氪金立即完成加速士兵 ×50吗？\"", screen);
            Assert.Contains("Busy/TextLeftTime \"完成\"", screen);
            Assert.Contains("\"50士兵已编入第2兵营\"", screen);
            Assert.Contains("Text_RobotNum \"本营现有兵力：50\"", screen);
            // The energy figure in the recruit row falls from 50K to 49K once the soldiers have
            // been recruited.
            Assert.Contains("Content/0(Clone)/normal/Text \"能源：5/49K\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void CollectingTaxShowsTheOutputAndAddsTheResources()
    {
        using (var run = Run.WithServer())
        {
            // The second tab shows the tax output, and harvesting it adds x10K. Metal goes from
            // the 50K start to 60K.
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
            // Upgrading without the ten blueprints raises the shortfall alert, and its Yes opens
            // the routes dialog. The quick buy is then pressed five times, each time confirmed
            // through the prompt alert.
            var screen = run.Client(Run.IntoCity("prod-r10", "click Btn_Next", "click Building006/0/0", "click Btn_02",
                "click Main/Btn/Button", "click _btnYes", "click Button_QuickBuy", "click AlertYesNoWithPrompt(Clone)/_btnYes", "wait 1",
                "click Button_QuickBuy", "click AlertYesNoWithPrompt(Clone)/_btnYes", "wait 1", "click Button_QuickBuy", "click AlertYesNoWithPrompt(Clone)/_btnYes", "wait 1",
                "click Button_QuickBuy", "click AlertYesNoWithPrompt(Clone)/_btnYes", "wait 1", "click Button_QuickBuy", "click AlertYesNoWithPrompt(Clone)/_btnYes", "wait 2"));
            Assert.Contains("AlertText \"Armor blueprint数量不足10,是否前去获取\"", screen);
            Assert.Contains("Content/01/TextPay \"花费30氪金直接购买\"", screen);
            Assert.Contains("Content/04/Text \"Pirates Lv.1\"", screen);
            Assert.Contains("\"购买成功\"", screen);
            // After a buy, the count reads 6 and is still red, because 6 is under the 10 needed.
            Assert.Contains("TextNeedNum \"拥有数量：<color=#ff0000ff>6</color>/10\"", screen);
            // four more buys make the ten needed, and the dialog closes
            Assert.DoesNotContain("_D_QuickGetProp(Clone)", screen.Split("\n> ").Last(s => s.Trim().Length > 0));
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void RaisingTheRecruitTimeAndBuyingAQueueChangeTheBarracks()
    {
        using (var run = Run.WithServer())
        {
            // The first screen command captures the longer recruit time. The second captures the
            // barracks after the queue is bought with crystal and confirmed with Yes.
            var screen = run.Client(Run.IntoCity("prod-r7", "click Btn_Next", "click Building022/0/0", "click ButtonAddTime", "screen",
                "click ButtonBuy", "wait 1", "click Extend/Button", "click ButtonBuy", "click _btnYes", "wait 1", "screen", "click __BtnClose", "wait 1"));
            Assert.Contains("Text_02/Text_02 \"加时后每次募兵时间:\\n<Color=#00ff00ff>1小时0分钟</Color>\"", screen);
            Assert.Contains("\"加时成功\"", screen);
            Assert.Contains("normal/TextNeedTime \"消耗时间：01:00:00\"", screen);
            Assert.Contains("Text_02/Text_02 \"兵营容量：100<Color=#00ff00ff>+50</Color>\"", screen);
            Assert.Contains("AlertText \"是否花费10氪晶购买一个征兵队列?\"", screen);
            Assert.Contains("\"征兵队列+1\"", screen);
            Assert.Contains("Tab_2/__TextFreeTeam \"2\"", screen);
            // The capacity is the 100 base plus the 50 shown in the upgrade line, which gives 150.
            Assert.Contains("Text_RobotSum \"本营容量上限：150\"", screen);
            Assert.Contains("Top/Nub/02/TextCrystal \"49K\"", screen);
            Assert.Contains("Top/Money/TextGold \"990\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheTaxMissionsBlueprintMakesGreenAlloyInTheWorkshopAndGoldBuysAQueue()
    {
        using (var run = Run.WithServer())
        {
            // The first produce attempt lacks the blueprint, so its routes are shown and closed.
            // Tax is collected and the tax mission claimed from the task bar, and then production
            // starts. Extend and Btn_Add buy a second queue.
            var screen = run.Client(Run.IntoCity("prod-r8", "click Btn_Next", "click Building028/0/0", "click ProduceButton", "screen", "click _btnYes",
                "click _D_QuickGetProp(Clone)/__BtnClose", "click __BtnClose", "click Building010/0/0", "click Btn_Tab2", "click ButtonHarvest",
                "click __BtnClose", "wait 2", "click Mask/Main/Image", "click ButtonGet", "wait 2", "click Building028/0/0", "click ProduceButton", "wait 1",
                "click Extend/Button", "click Btn_Add", "click _btnYes", "wait 1"));
            Assert.Contains("AlertText \"图纸不足，是否前往获取\"", screen);
            Assert.Contains("ItemPref(Clone)/NameText \"Green blueprint\"", screen);
            Assert.Contains("_D_QuickGetProp(Clone)/Main/List_02/02/Text \"Planets\"", screen);
            Assert.Contains("\"开始生产\"", screen);
            Assert.Contains("Content/0(Clone)/Busy/TextName \"Green alloy\"", screen);
            Assert.Contains("\"生产队列+1\"", screen);
            // With two queues and the alloy running, one queue is free and one is busy.
            Assert.Contains("Tab_2/__TextFreeTeam \"1\"", screen);
            Assert.Contains("Tab_2/__TextBusyTeam \"1\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TooLittleCrystalOffersTheTaxWhichPaysForTheUpgrade()
    {
        using (var run = Run.WithServer())
        {
            // The route button is clicked by its label, the same text asserted below. It leads to
            // the tax, and the upgrade is tried again after the harvest.
            var screen = run.Client(Run.IntoCity("prod-r9", "click Btn_Next", "click Building032/0/0", "wait 1", "click BtnLvUp", "wait 1",
                "click 前往征收", "wait 1", "click ButtonHarvest", "click __BtnClose", "wait 1", "click Building032/0/0", "wait 1", "click BtnLvUp", "wait 1"));
            Assert.Contains("Inf_01/Text \"指挥官，您的晶体不足！\\n是否通过下面途径前往获取？\"", screen);
            Assert.Contains("Content/Button/Text \"前往征收\"", screen);
            Assert.Contains("HintReward(Clone)/01/Text_Count \"x14K\"", screen);
            // The speed-up button in the constructing view shows that the second upgrade attempt
            // started.
            Assert.Contains("_D_Warehouse(Clone)/BuildingTab(Clone)/CanUpLevel/ConstructingView/BtnSpeedup [button]", screen);
            Assert.Contains("List_04/3 \"4400\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheResourceRobotWaitsForItsShopGiftAndTheShopForTheCommandCentre()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("prod-r2", "click Btn_Next", "click Building010/0/0", "click Btn_Tab2", "click ButtonStart", "wait 1",
                "click ButtonBuy", "wait 1"));
            // The robot button only explains its shop condition, and the buy button points to the
            // mall. The robot's dialog never opens.
            Assert.Contains("_D_JumpConfirm(Clone)/Inf_01/Text \"商店亲密度达到Lv.3后有几率贩卖征收机器人礼包\"", screen);
            Assert.Contains("AlertText \"可在商城中购买此功能礼包开启，指挥中心5级解锁商城。\"", screen);
            Assert.DoesNotContain("_D_BuffBot", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AResourceSpotOnTheMapGathersForItsTimeAndItsHarvestAddsTheOutput()
    {
        using (var run = Run.WithServer())
        {
            // The crystal field is tapped on the map and gathering is confirmed. The screen
            // command captures the countdown, and after 11 seconds the harvest is taken.
            var screen = run.Client(Run.IntoCity("prod-r12", "click Btn_Next", "click ButtonWorld", "wait 5", "tap Crystal field", "tap Crystal field",
                "wait 1", "click _BtnConfirm", "wait 1", "screen", "wait 11", "click _BtnHarvest", "wait 2"));
            Assert.Contains("_D_Top_Star(Clone)/_PD_farmRes/_Title \"采集 Crystal field\"", screen);
            Assert.Contains("_PD_farmRes/_CountCost \"      500\"", screen);
            // The pattern accepts any count from 00:00 to 00:19, so the exact second at capture
            // does not matter.
            Assert.Matches("FarmResLoading/_TimeCount \"00:[01][0-9]\"", screen);
            Assert.Contains("pfb_WorldMainMenu/_textEnergy \"49K\"", screen);
            Assert.Contains("FarmResLoading/_TimeCount \"点击收取\"", screen);
            Assert.Contains("HintReward(Clone)/01/Text_Count \"x5000\"", screen);
            // The harvest adds x5000 crystal, as the reward hint shows.
            Assert.Contains("pfb_WorldMainMenu/_textCrystal \"55K\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
