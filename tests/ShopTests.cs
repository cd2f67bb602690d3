/*
 * Runs scripted client sessions of click, type and wait commands against a run from
 * Run.WithServer, then checks the printed UI text for the mall, bag, daily box, stamina, gift
 * codes and the ship lottery. Each test builds one command list with Run.IntoCity, whose first
 * argument differs per test, passes it to run.Client, and asserts on the single string it returns.
 * Every test ends by checking that no [Exception] line was printed. The Shop path is the building
 * tap that opens the mall, inserted right after Btn_Next.
 */
using Xunit;

// Bag, items, shop, mall and pay, through the start and the stand-in server.
public class ShopTests
{
    /// <summary>
    /// Object path clicked in the city to open the mall; it is used as a click command target, not
    /// as an asserted text.
    /// </summary>
    const string Shop = "click City/Scene/MainBuildings/Building009/0/0";

    [Fact]
    public void AShopItemBoughtWithGoldSpendsGoldShowsInTheBagAndCanBeUsed()
    {
        // The run is disposed when the block ends, also when an assertion throws.
        using (var run = Run.WithServer())
        {
            // ButtonA1 raises the purchase count from one to two, so two Metal x10000 are bought
            // and the bag shows x2; using one from the bag then adds its 10000 metal.
            var screen = run.Client(Run.IntoCity("shop1", "click Btn_Next", Shop, "wait 2", "click Metal x10000", "click ButtonA1",
                "click Button_02", "wait 2", "click __BtnClose", "click Button_Bag", "wait 1", "click Btn_use", "wait 1",
                "click Main/Button/Btn_use", "wait 2", "click __BtnClose", "wait 1"));
            Assert.Contains("_Mall_002/Banner/Text_intimacy \"亲密度 Lv.1\"", screen);
            Assert.Contains("DialogRoot/_D_BuyMallItem(Clone)/Main_02/Text_Title \"Metal x10000\"", screen);
            // 960 is 1000 gold less two items at 20 each: the third test shows 61 of the same item
            // priced 1220 (20 each), and the stamina test shows 1000 becoming 990 after a 10-gold
            // cost.
            Assert.Contains("Top/Money/TextGold \"960\"", screen);
            Assert.Contains("Content_1/List_01(Clone)/Text_name \"<Color=#CCCCCCFF>Metal x10000</Color>\"", screen);
            Assert.Contains("Content_1/List_01(Clone)/Icon/Text_num \"x2\"", screen);
            Assert.Contains("DialogRoot/_D_BagUseItem(Clone)/Main/Text_get", screen);
            // The counter is abbreviated in thousands: the lord test leaves 40K after a 10000
            // metal cost, so one used Metal x10000 turns 50K into 60K.
            Assert.Contains("Top/Nub/01/TextMetal \"60K\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheDailySignInRewardIsTakenFromTheMall()
    {
        using (var run = Run.WithServer())
        {
            // t0 and t1 bracket the whole client run, because the moment the countdown screen was
            // printed is known no more closely.
            var t0 = System.DateTime.UtcNow;
            var screen = run.Client(Run.IntoCity("shop2", "click Btn_Next", Shop, "wait 2", "click Btn_Menu3", "wait 1", "click Btn_get", "wait 2",
                "click Btn_ok", "wait 2"));
            var t1 = System.DateTime.UtcNow;
            Assert.Contains("_Mall_003/Text_note2 \"当前拥有1个星际宝箱\"", screen);
            Assert.Contains("_Mall_003/Rewards/0(Clone)/Text_name \"Guard shard\"", screen);
            Assert.Contains("_Mall_003/Rewards/0(Clone)/Text_name \"Speed-up 5 min\"", screen);
            // the next box's countdown ends at the next day boundary in the server's zone (UTC+8): 16:00 UTC, at any hour
            var left = System.TimeSpan.Parse(System.Text.RegularExpressions.Regex.Match(screen, @">(\d\d:\d\d:\d\d)秒后可免费开启").Groups[1].Value);
            // Signed distance in seconds from t1 + left to the nearest 16:00 UTC, in [-43200,
            // 43200); adding 129600 (1.5 days) keeps the % operand positive and recentres it.
            // Example: an end at 16:00:03 gives 57603 - 57600 + 129600 = 129603, % 86400 = 43203,
            // minus 43200 = 3; an end at 15:59:58 gives -2.
            var off = ((t1 + left).TimeOfDay.TotalSeconds - 16 * 3600 + 129600) % 86400 - 43200;
            // The lower bound widens by the run's duration (t1 - t0), with 5 seconds of slack on
            // each side.
            Assert.InRange(off, -(t1 - t0).TotalSeconds - 5, 5);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void RealMoneyGiftsTopUpsAndTheMonthCardShowTheLocalPlatformsRefusalAndTooLittleGoldLeadsToTheTopUp()
    {
        using (var run = Run.WithServer())
        {
            // Six ButtonA10 clicks take the Metal x10000 count from 1 to 61, priced 1220 at 20
            // gold each, more than the 1000 held, so Button_02 opens the jump dialog whose Inf_04
            // button leads to the top-up page. The $ 4.99 top-up and the month card both end in
            // the local platform's refusal alert.
            var screen = run.Client(Run.IntoCity("shop3", "click Btn_Next", Shop, "wait 2", "click Supply gift", "wait 1", "click Main_01/Button_Buy",
                "wait 1", "click _btnNo", "click _D_BuyMallItem(Clone)/__BtnClose", "click Metal x10000", "click ButtonA10", "click ButtonA10",
                "click ButtonA10", "click ButtonA10", "click ButtonA10", "click ButtonA10", "click Button_02", "wait 1", "click Inf_04/Button",
                "wait 2", "click $ 4.99", "wait 1", "click _btnNo", "click Btn_Tab2", "wait 1", "click Tab_MonthCard/01/Button", "wait 1"));
            Assert.Contains("DialogRoot/_D_BuyMallItem(Clone)/Main_01/Button_Buy/TextPriceWithDis \"$ 1.99\"", screen);
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"local平台无法购买\"", screen);
            Assert.Contains("Main_02/Button_02/TextPriceWithDis \"1220\"", screen);
            Assert.Contains("DialogRoot/_D_JumpConfirm(Clone)/Inf_04/Button [button]", screen);
            Assert.Contains("ContentSys/PayItemPref(Clone)/Text_Name \"Gold x300\"", screen);
            Assert.Contains("AlertRoot/AlertYesNo(Clone)/AlertText \"购买 Gold x300,价格 $ 4.99\"", screen);
            Assert.Contains("AlertRoot/AlertYesNoWithPrompt(Clone)/AlertText \"购买 Month card,价格 $ 4.99\"", screen);
            // The over-priced purchase is not charged: no printed gold counter starts with a minus
            // sign.
            Assert.DoesNotContain("Top/Money/TextGold \"-", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void BuyingStaminaWhenItIsFullShowsTheCodesMessage()
    {
        using (var run = Run.WithServer())
        {
            // The stamina bar is already full at 100/100, so AddButton brings the alert rather
            // than a purchase offer.
            var screen = run.Client(Run.IntoCity("shop4", "click Btn_Next", "click ButtonPlayerInfo", "wait 2", "click AddButton", "wait 1"));
            Assert.Contains("User_Inf/SliderTili/TextTili \"100/100\"", screen);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"行动力已满，无需购买\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void StaminaSpentOnAStageIsBoughtBackWithGoldFromTheCommanderInfo()
    {
        using (var run = Run.WithServer())
        {
            // The stage battle spends 10 stamina, leaving 90; buying 100 gives 190/100, above the
            // cap, and costs 10 gold, so 1000 becomes 990. The 35-second wait covers the battle
            // before its reward dialog is closed.
            var screen = run.Client(Run.IntoCity("shop8", "click Btn_Next", "click Button_Stages", "wait 3", "click Rebel3/Normal/Button", "wait 2",
                "click Button_Atk1", "wait 35", "click _D_BattleReward(Clone)/__BtnClose", "wait 3", "click _D_Stages(Clone)/__BtnClose", "wait 1",
                "click ButtonPlayerInfo", "wait 2", "click AddButton", "wait 1", "click ButtonBuy", "wait 2", "click _D_PlayerInfo(Clone)/__BtnClose", "wait 1"));
            Assert.Contains("_D_JumpConfirm(Clone)/Inf_02/Text \"指挥官，今日还可购买10/10次行动力\\n是否<Color=#ffcc00ff>花费10氪金</Color>购买<Color=#00ff33ff>100行动力</color>？\"", screen);
            Assert.Contains("HintWithBg(Clone)/Text \"购买成功，行动力+100\"", screen);
            Assert.Contains("User_Inf/SliderTili/TextTili \"190/100\"", screen);
            Assert.Contains("Top/Money/TextGold \"990\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void AGiftCodeTypedInTheSettingsIsRefused()
    {
        using (var run = Run.WithServer())
        {
            var screen = run.Client(Run.IntoCity("shop5", "click Button_Show2nd", "click Button_Setting", "wait 1", "click Button_Cdkey", "wait 1",
                "type Input_Field ABCD1234", "click Btn_Confirm", "wait 2"));
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"invalid code\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void ARewardIconShowsItsItemsTip()
    {
        using (var run = Run.WithServer())
        {
            // Content/0(Clone)/Icon is the first reward icon in the Supply gift dialog; its tip
            // carries the item's name and description.
            var screen = run.Client(Run.IntoCity("shop6", "click Btn_Next", Shop, "wait 2", "click Supply gift", "wait 1", "click Content/0(Clone)/Icon", "wait 1"));
            Assert.Contains("DialogRoot/_D_ItemTip(Clone)/Tip/Text_name \"Speed-up 12 h\"", screen);
            Assert.Contains("DialogRoot/_D_ItemTip(Clone)/Tip/Text_desc \"Cuts 12 hours\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }

    [Fact]
    public void TheShipLotteryDrawsFreeWithTicketsAndWithGoldAndOpensTheBox()
    {
        using (var run = Run.WithServer())
        {
            // Ship draw tickets are bought first with ButtonA10; the run then draws on Main_01 and
            // on Main_02, each free, single and ten at a time, closing every box reward in
            // between.
            var screen = run.Client(Run.IntoCity("shop7", "click Btn_Next", Shop, "wait 2", "click Ship draw ticket", "click ButtonA10", "click Button_02",
                "wait 2", "click _D_BuyMallItem(Clone)/__BtnClose", "click Btn_Menu1", "wait 2", "click Main_01/btn_free", "wait 2", "click freeBtn", "wait 4",
                "click _D_BoxReward(Clone)/__BtnClose", "wait 2", "click buy1Btn", "wait 4", "click _D_BoxReward(Clone)/__BtnClose", "wait 2",
                "click buy10Btn", "wait 6", "screen", "click _D_BoxReward(Clone)/__BtnClose", "click _D_SpaceSales(Clone)/__BtnClose", "wait 1",
                "click Main_02/btn_free", "wait 2", "click freeBtn", "wait 4", "click _D_BoxReward(Clone)/__BtnClose", "wait 2", "click buy1Btn", "wait 4",
                "click _D_BoxReward(Clone)/__BtnClose", "wait 2", "click buy10Btn", "wait 2"));
            Assert.Contains("_D_SpaceSales(Clone)/Tab/TipText \"免费造舰次数：<Color=#00FF00FF>5</Color>/5\"", screen);
            Assert.Contains("_D_BoxReward(Clone)/Text_title \"造舰过程获得1000份Metal\"", screen);
            Assert.Contains("_D_SpaceSales(Clone)/Tab/Inf/haveItemText \"×10\"", screen);
            Assert.Contains("_D_BoxReward(Clone)/Text_title \"造舰过程获得10000份Metal\"", screen);
            Assert.Contains("_D_SpaceSales(Clone)/Tab/02/buy1Btn/goldGo \"300\"", screen);
            // Assertions search the whole output, so each may match any screen of the run,
            // including the not enough gold alert met by one of the paid draws.
            Assert.Contains("_D_BoxReward(Clone)/Obj_Consum/Text_num \"x590\"", screen);
            Assert.Contains("AlertRoot/AlertOK(Clone)/AlertText \"not enough gold\"", screen);
            Assert.DoesNotContain("[Exception]", screen);
        }
    }
}
