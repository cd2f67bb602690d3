using Xunit;

// City and buildings: open, construct, upgrade, speed up, build teams, the queue outline and records,
// through the start and the stand-in server. A building is tapped at its model: <field>/<building>/0/0.
public class BuildingTests
{
    [Fact]
    public void EachKindOfBuildingOpensItsDialogAndTheWarehouseShowsItsProtectedCapacity()
    {
        using (var run = Run.WithServer())
        {
            // Every building in the list is opened and closed again, with a wait after each step,
            // so one dialog is shut before the next tap.
            var commands = new System.Collections.Generic.List<string> { "click Btn_Next" };
            foreach (var b in new[] { "Building010", "Building031", "Building021", "Building008", "Building006", "Building009", "Building028", "Metal101" })
                commands.AddRange(new[] { "click " + b + "/0/0", "wait 1", "click __BtnClose", "wait 1" });
            var screen = run.Client(Run.IntoCity("bld-open", commands.ToArray()));
            Assert.Contains("DialogRoot/_D_CommandCenter(Clone)/__TextLvTitle \"Lv.1 指挥中心\"", screen);
            Assert.Contains("DialogRoot/_D_CommandCenter(Clone)/BuildingTab(Clone)/CanUpLevel/NormalView/BtnLvUp [button]", screen);
            Assert.Contains("DialogRoot/_D_Warehouse(Clone)/__TextLvTitle \"Lv.1 金属仓库\"", screen);
            // The warehouse guards 20000 of the 50K metal held, leaving 50K - 20K = 30K
            // unprotected.
            Assert.Contains("DialogRoot/_D_Warehouse(Clone)/Text_MaxStorage \"20000\"", screen);
            Assert.Contains("DialogRoot/_D_Warehouse(Clone)/Text_Storage \"50K\"", screen);
            Assert.Contains("DialogRoot/_D_Warehouse(Clone)/Text_Unsafe \"30K\"", screen);
            Assert.Contains("DialogRoot/_D_RobotFactory(Clone)/__TextLvTitle \"Lv.1 第1兵营\"", screen);
            Assert.Contains("DialogRoot/_D_Shipyard(Clone)/__TextLvTitle \"Lv.1 军港\"", screen);
            Assert.Contains("DialogRoot/_D_TechCenter(Clone)/__TextLvTitle \"Lv.1 研究中心\"", screen);
            Assert.Contains("DialogRoot/_D_Mall(Clone)/__BtnClose [button]", screen);
            Assert.Contains("DialogRoot/_D_Workshop(Clone)/__TextLvTitle \"Lv.1 材料工厂\"", screen);
            Assert.Contains("DialogRoot/_D_Top_Building(Clone)/BuildingInfo/Text_Name \"Lv.1 金属矿场\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AnUnbuiltMineIsBuiltWhenTapped()
    {
        using (var run = Run.WithServer())
        {
            // Metal108 is a mine not yet built; tapping it builds it and shows the unlock hint.
            var screen = run.Client(Run.IntoCity("bld-new", "click Btn_Next", "click Metal108/0/0", "wait 2"));
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"恭喜解锁新建筑:金属矿场\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AnUpgradeSpendsItsCostShowsTheTimerAndAGoldSpeedUpFinishesItIntoTheRecords()
    {
        using (var run = Run.WithServer())
        {
            // After the upgrade starts, SpeedUpBtn offers speed-ups. List/01 is the gold one,
            // confirmed with _btnYes, and the command centre is then reopened on its third tab for
            // the records.
            var screen = run.Client(Run.IntoCity("bld-up", "click Btn_Next", "click Building010/0/0", "wait 1", "click BtnLvUp",
                "wait 1", "click __BtnClose", "wait 2", "click SpeedUpBtn", "wait 1", "click List/01/Button", "click _btnYes", "wait 2",
                "click Building010/0/0", "wait 1", "click Btn_Tab3", "wait 2"));
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"开始建造Lv.2指挥中心\"", screen);
            // Metal falls from 50K to 48K with the upgrade's cost.
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/Nub/01/TextMetal \"48K\"", screen);
            // The five-minute build (the queue overview shows 00:05:00 for it) has run a few
            // seconds, so the timer reads 00:04:5x.
            Assert.Contains("City/UI/CityBuildingUI/BarRoot/pfb_loadingProduceBar(Clone)/Loading/Slider/Text \"00:04:5", screen);
            Assert.Contains("AlertRoot/AlertYesNoWithPrompt(Clone)/AlertText \"确定花费5氪金立即完成加速指挥中心吗？\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"Lv.2指挥中心升级完成!\"", screen);
            // Gold reads 995 after the 5 gold the prompt asks for.
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/Money/TextGold \"995\"", screen);
            Assert.Contains("City/UI/CityBuildingUI/LvRoot/pfb_BuildingUILv(Clone) \"2\"", screen);
            Assert.Contains("DialogRoot/_D_CommandCenter(Clone)/__TextLvTitle \"Lv.2 指挥中心\"", screen);
            Assert.Contains("DialogRoot/_D_CommandCenter(Clone)/Tab_3/List_03/01/ContentText \"Command centre Lv.2\"", screen);
            Assert.Contains("DialogRoot/_D_CommandCenter(Clone)/Tab_3/List_01/01/TextProLeftTime \"剩余时间2d 23:59", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void ASecondUpgradeWithTheQueueBusyRentsTheCommercialTeam()
    {
        using (var run = Run.WithServer())
        {
            // Building010's upgrade holds the only free queue, so Building031's upgrade asks to
            // open another. _itemList0 rents the commercial team for a day.
            var screen = run.Client(Run.IntoCity("bld-team", "click Btn_Next", "click Building010/0/0", "wait 1", "click BtnLvUp",
                "wait 1", "click __BtnClose", "wait 1", "click Building031/0/0", "wait 1", "click BtnLvUp", "wait 1", "click _btnYes",
                "wait 1", "click _itemList0/Button", "wait 1", "click _btnYes", "wait 2"));
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"建筑队列不足,是否前去开启新的队列\"", screen);
            Assert.Contains("DialogRoot/_D_BuyProp(Clone)/_titleText \"商用建造队列\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"增加1天商用建造队时间\"", screen);
            // The rented team's timer is a day less the seconds gone, 23:59:5x.
            Assert.Contains("DialogRoot/_D_BuyProp(Clone)/_timeText \"23:59:5", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheCityOutlineShowsTheBuildQueueAndAnItemSpeedUpFinishesIt()
    {
        using (var run = Run.WithServer())
        {
            // With Building031 upgrading, the outline's 101 row shows its progress, and List/02
            // picks an item speed-up instead of gold.
            var screen = run.Client(Run.IntoCity("bld-outline", "click Btn_Next", "click Building031/0/0", "wait 1", "click BtnLvUp",
                "wait 1", "click __BtnClose", "wait 1", "click pfb_CityOutline(Clone)/Button", "wait 1", "click Layout/101/Unlock/Button",
                "wait 1", "click List/02/Button", "wait 1", "click _btnYes", "wait 2"));
            Assert.Contains("City/UI/pfb_CityOutline(Clone)/Main/Layout/101/Unlock/Slider [slider", screen);
            // The research row stays idle, as nothing is being researched.
            Assert.Contains("City/UI/pfb_CityOutline(Clone)/Main/Layout/201/LockTip \"研究队列空闲\"", screen);
            Assert.Contains("DialogRoot/_D_SelectSpeedUp(Clone)/Main/Banner/NameText \"金属仓库 Lv.1 -> Lv.2\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"Lv.2金属仓库升级完成!\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheAutoBuildCrewIsBoughtStartsAnUpgradeAndStops()
    {
        using (var run = Run.WithServer())
        {
            // StartBuild buys auto-build after the prompt asking 100. It starts the next upgrade
            // by itself, and StopBuild turns it off.
            var screen = run.Client(Run.IntoCity("bld-auto", "click Btn_Next", "click pfb_CityOutline(Clone)/Button", "wait 3",
                "click Layout/103/StartBuild", "wait 2", "click _btnYes", "wait 3", "click Layout/103/StopBuild", "wait 2"));
            Assert.Contains("AlertRoot/AlertYesNoWithPrompt(Clone)/AlertText \"是否花费100氪晶购买自动建造功能?\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"自动建造已经开启\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"开始建造Lv.2金属矿场\"", screen);
            Assert.Contains("City/UI/pfb_CityOutline(Clone)/Main/Layout/103/Unlock/Process \"<Color=#00ff33ff>9</Color>/10\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"自动建造现已关闭\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheBuildQueueOverviewListsUpgradesAndStartsOne()
    {
        using (var run = Run.WithServer())
        {
            // Btn_QuickFree and Btn_Build open the build list. The free upgrade button starts the
            // energy mine, whose row then counts down from under a minute.
            var screen = run.Client(Run.IntoCity("bld-queue", "click Btn_Next", "click Btn_QuickFree", "wait 1", "click Btn_Build", "wait 2",
                "click Obj_free/Btn_up", "wait 2"));
            Assert.Contains("DialogRoot/_D_PlayerInfo(Clone)/Tab_2/ScrollView/Viewport/Content/0(Clone)/Text_buildingname \"指挥中心 Lv.1 -> Lv.2\"", screen);
            Assert.Contains("DialogRoot/_D_PlayerInfo(Clone)/Tab_2/ScrollView/Viewport/Content/0(Clone)/Obj_free/Text_needtime \"建造时间:00:05:00\"", screen);
            Assert.Contains("MessageRoot/HintWithBg(Clone)/Text \"开始建造Lv.2能源矿场\"", screen);
            Assert.Contains("DialogRoot/_D_PlayerInfo(Clone)/Tab_2/ScrollView/Viewport/Content/0(Clone)/Obj_busy/Slider/Text_lefttime \"00:00:5", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AnUpgradeShortOfCrystalOffersWaysToGetItAndOneAboveTheCommandersLevelSaysSo()
    {
        using (var run = Run.WithServer())
        {
            // Building032's upgrade lacks crystal and opens the ways-to-get dialog. Building033's
            // upgrade needs commander level 2 and is refused.
            var screen = run.Client(Run.IntoCity("bld-short", "click Btn_Next", "click Building032/0/0", "wait 1", "click BtnLvUp", "wait 1",
                "click __BtnClose", "wait 1", "click Building033/0/0", "wait 1", "click BtnLvUp", "wait 1"));
            Assert.Contains("DialogRoot/_D_JumpConfirm(Clone)/Inf_01/Text \"指挥官，您的晶体不足！\\n是否通过下面途径前往获取？\"", screen);
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"指挥官等级不足2级，请先升级指挥官等级\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void ARaidRobsWhatTheWarehousesDoNotKeepAndTheRebuildDialogsClaimGivesItBack()
    {
        using (var run = Run.WithServer())
        {
            // Two server raids run back to back, each followed by claiming the rebuild dialog. The
            // mail opened at the end is the latest raid's report.
            var s = WorldTests.Screens(run.Client(Run.IntoCity("bld-raid", "click Btn_Next", "server raid bld-raid", "wait 5",
                "click _D_BaseRebuild(Clone)/content/Button", "wait 3", "server raid bld-raid", "wait 5", "click _D_BaseRebuild(Clone)/content/Button",
                "wait 3", "click Button_Mail", "wait 2", "click Btn_Tap/Btn_02", "wait 1",
                "click DialogRoot/_D_Email(Clone)/Tab_02/Viewport/Content/Mail_01(Clone)/Btn_open", "wait 3")));
            // Counted back from the last screen: the 14th shows the city with the rebuild dialog
            // after a raid, the 12th the city after its claim.
            string raided = s[s.Length - 14], claimed = s[s.Length - 12];
            // A raid takes what the warehouse does not guard: 50K metal less the 30K unprotected
            // leaves 20K, the 20000 the warehouse keeps.
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/Nub/01/TextMetal \"20K\"", raided);
            Assert.Contains("DialogRoot/_D_BaseRebuild(Clone)/content/TittleText \"基地重建\"", raided);
            // Split gives one more piece than there are matches, so subtracting one counts three
            // rebuild rows reading 30K.
            Assert.Equal(3, raided.Split("_D_BaseRebuild(Clone)/content/ScrollView/Viewport/Content/0(Clone)/Text \"30K\"").Length - 1);
            // After the claim, energy is back at 50K and the rebuild dialog is gone.
            Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Top/Nub/03/TextEnergy \"50K\"", claimed);
            Assert.DoesNotContain("_D_BaseRebuild", claimed);
            // a second raid finds the fleet fallen in the first: its report still counts Rigel's soldiers (three Lv.1 warships)
            Assert.Contains("MailTab3/FightInf/Soldier/User_01/Text_soldier \"总兵力：900\"", s[s.Length - 3]);
            // Screens are joined again so the exception check covers the whole output.
            Assert.DoesNotContain("[Exception]", string.Concat(s));
        }
    }
}
