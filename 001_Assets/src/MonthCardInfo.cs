/*
 * Holds the month card state from "getUserGiftInfo" and its discounted gift offer, and drives card
 * and gift purchases. Init parses a P_MonthCard reply into card ownership, gift prices, required
 * top-up and reward items; Refresh and BuyAward both pass their replies through it. BuyMonthCard
 * starts a payment order, and BuyAward charges the discounted gold price and grants the returned
 * items.
 */
using System.Collections.Generic;

public class MonthCardInfo : DataModel
{
    private long endTime;

    public int cardPrice = 0;
    private long awardEndTime;

    /// <summary>
    /// Seconds or units of ServerTimestamp until the card ends; negative once it has expired.
    /// </summary>
    public long leftTime
    {
        get { return endTime - TimeManager.ServerTimestamp; }
    }

    public int originPrice { get; private set; }

    public int accountPrice { get; private set; }

    public int account { get; private set; }

    public bool getCrad { get; private set; }

    public bool getReward { get; private set; }

    public long AwardLeftTime
    {
        get { return awardEndTime - TimeManager.ServerTimestamp; }
    }

    public int needCost { get; private set; }

    public int giftId { get; private set; }

    public List<RewardItem> awardList = new List<RewardItem>();

    public void Init(P_MonthCard data)
    {
        awardList.Clear();
        // A missing or expired card only clears getCrad; the price and time fields keep their
        // earlier values.
        if (data == null || data.card_end_ts < TimeManager.ServerTimestamp)
        {
            getCrad = false;
            return;
        }
        getCrad = true;
        endTime = data.card_end_ts;
        // A gift_id of 0 sets getReward and skips parsing the offer.
        if (data.gift_id == 0)
        {
            getReward = true;
            return;
        }
        // gold holds two comma-separated numbers, index 0 the discounted price and index 1 the
        // original: "60,120" gives accountPrice 60 and originPrice 120.
        string[] goldStr = data.gold.Split(',');
        originPrice = int.Parse(goldStr[1]);
        accountPrice = int.Parse(goldStr[0]);
        account = data.discount;
        awardEndTime = data.end_ts;
        // Remaining top-up needed; CanBuyAward is true once it reaches zero or below, e.g. 500 -
        // 600 = -100.
        needCost = data.cfg_charge - data.recharge;

        if (!string.IsNullOrEmpty(data.rewards))
        {
            var awards = data.rewards.Split(',');
            foreach (var s in awards)
            {
                var a = new RewardItem(s);
                awardList.Add(a);
            }
        }
    }


    public void Refresh(System.Action callback = null)
    {
        Rpc.SendWithTouchBlocking<P_MonthCard>("getUserGiftInfo", null, delegate(P_MonthCard data)
        {
            Init(data);
            if (callback != null)
                callback();
        });
    }

    public void BuyMonthCard(System.Action callback)
    {
        var payCard = PayConfig.MonthCard;
        // On the "local" platform only a confirmation prompt is shown and the method returns
        // without calling the callback.
        if (PlatformSdk.GetInstance().getPlatformName() == "local")
        {
            const int PROMPT_ID = 18;
            var needPrompt = Uinfo.Instance.Prompt.GetValue(PROMPT_ID);
            _AlertYesNoWithPrompt alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("购买 {0},价格 {1}"),
                payCard.GetName(), payCard.GetPriceString()), payCard.GetPrice(), needPrompt);
            Uinfo.Instance.Prompt.SetPrompt(PROMPT_ID, alert.setPrompt);
            return;
        }

        var platform = PlatformSdk.GetInstance();
        // Price is sent multiplied by 100; the payment starts only when the order id comes back.
        Rpc.SendWithTouchBlocking<string>("getTradeCode",
            Json.ToJsonString(platform.getPlatformName(), payCard.GetPrice() * 100f, User.Server.index,
                2, payCard._id),
            delegate(string orderId)
            {
                P_PaymentSendData data = SdkHelper.CreatePayData(orderId, payCard._id.ToString(), payCard.GetName(),
                    payCard.GetPrice(), 1);
                platform.DoPay(data);
            });

        // Called right after the request is sent, before the order id or any payment result
        // arrives.
        if (callback != null)
            callback();
    }

    public void BuyAward(System.Action callback)
    {
        // Read before the reply's Init overwrites accountPrice, so the gold deducted is the price
        // shown when buying.
        int lastCost = this.accountPrice;
        Rpc.SendWithTouchBlocking<P_BuyMonthCardReward>("buyMonthGift", null, delegate(P_BuyMonthCardReward data)
        {
            Init(data.gift_info);
            Uinfo.Instance.Player.AddGold(-lastCost);
            foreach (var item in data.get_items)
            {
                int itemid = item["itemid"];
                int count = item["count"];
                Uinfo.Instance.AddItem(itemid, count, false);
                MessageManager.ShowRewards(itemid + "|" + count);
            }
            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 22, 1f, 0f, 1f, true);
            if (callback != null)
                callback();
        });
    }

    public bool CanBuyAward()
    {
        return this.needCost <= 0;
    }
}

public class P_MonthCard
{
    public string gold;
    public int cfg_charge;
    public int recharge;
    public long end_ts;
    public int card_end_ts;
    public int discount;
    public string rewards;
    public int gift_id;
}

public class P_BuyMonthCardReward
{
    public P_MonthCard gift_info;
    /// <summary>
    /// Each entry is read by its "itemid" and "count" keys.
    /// </summary>
    public List<Dictionary<string, int>> get_items;
}
