// The stand-in game server: bag, items, ship lottery, VIP shop, sign-in, stamina, and pay (unpaid here).
using System.Text.Json.Nodes;

namespace P16.GameServer;

/// <summary>
/// The stand-in for the payment platform, which no one can reach from here: every order and every
/// month card answers unpaid. Only a test's own code sets these, in-process; nothing else does.
/// </summary>
public static class Billing
{
    /// <summary>An order id for (profile, request name, params), or null: unpaid.</summary>
    public static Func<Profile, string, JsonArray, string> Order = (p, func, a) => null;
    /// <summary>The end (unix seconds) of the profile's paid month card; 0: none.</summary>
    public static Func<Profile, long> MonthCardEnd = p => 0;
}

public sealed class ShopItemRow
{
    public int itemid { get; set; }
    public int usage { get; set; }
    public int use_num { get; set; }
}

public sealed class ShopGoodsRow
{
    public int id { get; set; }
    public int itemid { get; set; }
    public int type { get; set; }
    public string gift_contents { get; set; }
    public string condition { get; set; }
    public int count { get; set; }
    public int reduce_buy_gold { get; set; }
    public int max_gold { get; set; }
    public int buy_itemid { get; set; }
    public int shop_exp { get; set; }
}

public sealed class ShopDrawRow
{
    public int id { get; set; }
    public string show_ship { get; set; }
    public int item_id { get; set; }
    public int gold { get; set; }
    public int gold_ten { get; set; }
}

public static partial class Handlers
{
    static partial void AddShop()
    {
        // bag and items (BagInfo, _D_BagUseItem)
        Table["useItem"] = UseItem;
        // ship lottery (ShipShopInfo, _D_SpaceSales, _D_BoxReward)
        Table["getShipShopInfo"] = (p, a) => new JsonArray(p.ShipPools.Select(ShipPoolJson).ToArray());
        Table["drawShip"] = DrawShip;
        // VIP shop (VipShopInfo, _MallShopTab, _D_BuyMallItem)
        Table["getVipShopInfo"] = VipShopInfo;
        Table["getVipShopRefreshTs"] = (p, a) => ShopRestock(p);
        Table["buyVipShopItem"] = BuyVipShopItem;
        // daily sign-in (DailyRewardInfo): one reward a day, at most 10 waiting
        Table["getSignInfo"] = (p, a) => new JsonObject { ["left_times"] = SignLeft(p) };
        Table["getSignReward"] = SignReward;
        // stamina and single items for gold (PlayerInfo.BuyTili / BuyItem)
        Table["buyUserTili"] = BuyUserTili;
        Table["buyItem"] = BuyItem;
        // pay and the month card: the billing stand-in answers; no push 2030/2055 is ever sent
        Table["getTradeCode"] = (p, a) => Billing.Order(p, "getTradeCode", a) is { } o ? Reply.Of(1, o) : Reply.Fail("payment unavailable");
        Table["buyVipShopRMBGift"] = (p, a) => Billing.Order(p, "buyVipShopRMBGift", a) is { } o ? Reply.Of(1, o) : Reply.Fail("payment unavailable");
        Table["getUserGiftInfo"] = (p, a) => new JsonObject
        {
            ["gold"] = "0,0", ["cfg_charge"] = 0, ["recharge"] = 0, ["end_ts"] = 0,
            ["card_end_ts"] = (int)Billing.MonthCardEnd(p), ["discount"] = 0, ["rewards"] = "", ["gift_id"] = 0,
        };
        // the month card's gift bundle: none is configured, so there is nothing to buy even with a card
        Table["buyMonthGift"] = (p, a) => Reply.Fail(Billing.MonthCardEnd(p) > Json.Now ? "no gift bundle" : "no month card");
        Table["getCdkeyGift"] = (p, a) => Reply.Fail("invalid code");
    }

    /// <summary>The server day: days start at 00:00 of the server's time zone (UTC+8, getUnixTimeStamp).</summary>
    public static long ShopDay() => (Json.Now + 8 * 3600) / 86400;

    private static int ShopN(JsonNode n) => int.Parse(n.ToString());

    private static (int id, int count)[] ShopParse(string s) => string.IsNullOrEmpty(s)
        ? Array.Empty<(int, int)>()
        : s.Split(',').Select(e => e.Split('|')).Select(e => (int.Parse(e[0]), int.Parse(e[1]))).ToArray();

    private static string ShopStr(IEnumerable<(int id, int count)> items) => string.Join(",", items.Select(i => $"{i.id}|{i.count}"));

    private static string ShopResKey(int id) => id == 1 ? "num_metal" : id == 2 ? "num_crystal" : "num_energy";

    /// <summary>How much of an item the profile holds: resources 1-3, gold 10, stamina 13, else the bag.</summary>
    private static long ShopHas(Profile p, int id) => id switch
    {
        1 or 2 or 3 => long.Parse(p.Res[ShopResKey(id)].ToString()),
        10 => long.Parse(p.Player["ugold"].ToString()),
        13 => long.Parse(p.Player["u_tili"].ToString()),
        _ => p.Items.Where(i => ShopN(i["itemid"]) == id).Select(i => ShopN(i["count"])).FirstOrDefault(),
    };

    /// <summary>Adds n (negative: takes) of an item; a bag entry that reaches 0 leaves the bag; commander exp (11) levels up.</summary>
    private static void ShopAdd(Profile p, int id, long n)
    {
        long v = ShopHas(p, id) + n;
        switch (id)
        {
            case 1 or 2 or 3: p.Res[ShopResKey(id)] = v; return;
            case 10: p.Player["ugold"] = (int)v; return;
            case 13: p.Player["u_tili"] = (int)v; return;
            case 11: CommanderExp(p, (int)n); return;
        }
        var e = p.Items.FirstOrDefault(i => ShopN(i["itemid"]) == id);
        if (e == null) p.Items.Add(new JsonObject { ["itemid"] = id, ["count"] = (int)v, ["show_seq"] = 0 });
        else if (v > 0) e["count"] = (int)v;
        else p.Items.Remove(e);
    }

    /// <summary>Takes cost and gives get ("id|count,..."), or answers which item is short.</summary>
    private static string ShopPay(Profile p, string cost, string get)
    {
        var c = ShopParse(cost);
        foreach (var (id, n) in c)
            if (ShopHas(p, id) < n) return id == 10 ? "not enough gold" : id == 2 ? "not enough crystal" : "not enough items";
        foreach (var (id, n) in c) ShopAdd(p, id, -n);
        foreach (var (id, n) in ShopParse(get)) ShopAdd(p, id, n);
        return null;
    }

    /// <summary>useItem [itemid, count] -> P_UseItem: a usable resource pack (10001-10003) gives use_num of
    /// its resource (1-3) per pack.</summary>
    private static Reply UseItem(Profile p, JsonArray a)
    {
        int id = ShopN(a[0]), count = ShopN(a[1]);
        var row = Config.Db.Query<ShopItemRow>("select itemid, usage, use_num from cfg_item where itemid = ?", id).FirstOrDefault();
        if (row == null || row.usage != 3 || id is < 10001 or > 10003) return Reply.Fail("this item can't be used");
        if (count < 1) return Reply.Fail("wrong count");
        string cost = $"{id}|{count}", get = $"{id - 10000}|{(long)row.use_num * count}";
        return ShopPay(p, cost, get) is { } shortOf ? Reply.Fail(shortOf) : new JsonObject { ["cost_items"] = cost, ["get_items"] = get };
    }

    /// <summary>P_ShipShopInfo of a pool, after its free draw came back: the lower pool's 5 a day, one every
    /// 10 minutes; the senior pool's one a day.</summary>
    private static JsonNode ShipPoolJson(ShipPool s)
    {
        long day = ShopDay();
        if (s.Day != day)
        {
            s.Day = day;
            s.FreeCount = 0;
            s.Free = true;
        }
        if (!s.Free && Json.Now >= s.NextFreeTs && (s.Id != 1 || s.FreeCount < 5)) s.Free = true;
        return new JsonObject
        {
            ["uid"] = 0, ["id"] = s.Id, ["free_count"] = s.Free, ["next_free_ts"] = s.NextFreeTs, ["draw_count"] = s.DrawCount,
            ["draw_free_count"] = s.FreeCount, ["show_next"] = false, ["lv_up_unlock_pro"] = 0, ["next_ship_unlock_pro"] = 0,
        };
    }

    /// <summary>
    /// drawShip [type 1 lower|2 senior, mode 1 free|2 draw items|3 gold, count] -> P_ShipShopGet. Each draw
    /// gives 1 shard (cfg_battle_ship.itemid) of one of the pool's ships; the box itself gives 1000 metal a
    /// draw, first in draw_items (_D_BoxReward). The client takes the cost and adds draw_items itself.
    /// </summary>
    private static Reply DrawShip(Profile p, JsonArray a)
    {
        int type = ShopN(a[0]), mode = ShopN(a[1]), count = ShopN(a[2]);
        if (type is < 1 or > 2 || count is < 1 or > 10) return Reply.Fail("wrong draw");
        var s = p.ShipPools[type - 1];
        ShipPoolJson(s);
        var row = Config.Db.Query<ShopDrawRow>("select id, show_ship, item_id, gold, gold_ten from cfg_ship_display where id = ?", s.Id).First();
        string cost = mode switch
        {
            1 when s.Free && count == 1 => "",
            2 => $"{row.item_id}|{count}",
            3 when type == 2 && count is 1 or 10 => $"10|{(count == 1 ? row.gold : row.gold_ten)}",
            _ => null,
        };
        if (cost == null) return Reply.Fail(mode == 1 ? "no free draw now" : "wrong draw");
        var ships = row.show_ship.Split(',').Select(int.Parse).ToArray();
        var shards = Enumerable.Range(0, count)
            .Select(_ => Config.Db.ExecuteScalar<int>("select itemid from cfg_battle_ship where ship_id = ?", ships[Random.Shared.Next(ships.Length)]))
            .GroupBy(i => i).Select(g => (id: g.Key, count: g.Count())).ToArray();
        string draws = ShopStr(new[] { (1, 1000 * count) }.Concat(shards));
        if (ShopPay(p, cost, draws) is { } shortOf) return Reply.Fail(shortOf);
        if (mode == 1)
        {
            s.Free = false;
            s.FreeCount++;
            s.NextFreeTs = Json.Now + (type == 1 ? 600 : 86400);
        }
        s.DrawCount += count;
        return new JsonObject
        {
            ["get_items"] = new JsonArray(shards.Select(i => (JsonNode)new JsonObject { ["itemid"] = i.id, ["count"] = i.count }).ToArray()),
            ["get_ships"] = new JsonArray(), ["draw_items"] = draws, ["next_ship_unlock_pro"] = 0, ["lv_up_unlock_pro"] = 0,
        };
    }

    /// <summary>The next restock of the VIP shop (a day after the last); sold-out goods come back then.</summary>
    private static long ShopRestock(Profile p)
    {
        if (Json.Now >= p.ShopRestockTs)
        {
            p.ShopRestockTs = Json.Now + 86400;
            p.ShopSoldOut.Clear();
        }
        return p.ShopRestockTs;
    }

    private static ShopGoodsRow[] ShopGoods() => Config.Db.Query<ShopGoodsRow>(
        "select id, itemid, type, gift_contents, condition, count, reduce_buy_gold, max_gold, buy_itemid, shop_exp from cfg_vip_shop").ToArray();

    /// <summary>Goods on sale at the profile's closeness level: a condition "shop_lv|n" holds them back below level n.</summary>
    private static ShopGoodsRow[] ShopGoods(Profile p) => ShopGoods()
        .Where(g => !(g.condition ?? "").StartsWith("shop_lv|") || p.ShopLevel >= int.Parse(g.condition.Split('|')[1])).ToArray();

    /// <summary>getVipShopInfo -> VipShopStatus: every good on sale at the closeness level, at its plain price (no discounts);
    /// max_buy 0 hides a sold-out gift (type 1) or supply (type 2) until the restock.</summary>
    private static Reply VipShopInfo(Profile p, JsonArray a)
    {
        long ts = ShopRestock(p);
        var goods = ShopGoods(p);
        var sell = goods.Select(g => (JsonNode)new JsonObject
        {
            ["id"] = g.id, ["type"] = g.type, ["reduce_buy"] = 0, ["normal_buy"] = 0, ["enable_reduce"] = 0,
            ["sell_itemid"] = g.itemid, ["sell_count"] = g.count,
            ["max_buy"] = p.ShopSoldOut.Contains(g.id) ? 0 : g.type == 3 ? 99 : 1,
        });
        return new JsonObject
        {
            ["shop_info"] = new JsonObject
            {
                ["uid"] = p.Uid, ["refresh_ts"] = ts, ["shop_level"] = p.ShopLevel, ["shop_exp"] = p.ShopExp, ["need_refresh"] = 0,
                ["buy_gift"] = string.Join(",", goods.Where(g => g.type == 1 && p.ShopSoldOut.Contains(g.id)).Select(g => g.id)), ["buy_rmb_gift"] = "", ["shop_func"] = "",
            },
            ["sell_info"] = new JsonArray(sell.ToArray()),
        };
    }

    /// <summary>
    /// buyVipShopItem [id, count] -> P_BuyVipShopItem. Type 1 (gift): its contents for reduce_buy_gold gold,
    /// once; 2 (supply): count stacks of sell_count, for reduce_buy_gold crystal each when buy_itemid is 2,
    /// else free, once; 3 (item): count x count items for max_gold gold each. Type 5 is paid money: refused.
    /// Each good bought adds its shop_exp to the closeness (cfg_lv_shop).
    /// </summary>
    private static Reply BuyVipShopItem(Profile p, JsonArray a)
    {
        int id = ShopN(a[0]), count = ShopN(a[1]);
        ShopRestock(p);
        var g = ShopGoods(p).FirstOrDefault(r => r.id == id);
        if (g == null || count < 1) return Reply.Fail("no such goods");
        if (p.ShopSoldOut.Contains(id)) return Reply.Fail("sold out");
        (string cost, string get) = g.type switch
        {
            1 => ($"10|{g.reduce_buy_gold}", g.gift_contents),
            2 => (g.buy_itemid == 2 ? $"2|{g.reduce_buy_gold * g.count * count}" : "", $"{g.itemid}|{g.count * count}"),
            3 => ($"10|{g.max_gold * count}", $"{g.itemid}|{g.count * count}"),
            _ => (null, null),
        };
        if (cost == null) return Reply.Fail("payment unavailable");
        if (ShopPay(p, cost, get) is { } shortOf) return Reply.Fail(shortOf);
        if (g.type != 3) p.ShopSoldOut.Add(id);
        p.ShopExp += g.shop_exp * (g.type == 3 ? count : 1);
        p.ShopLevel = Math.Max(p.ShopLevel, Config.Db.ExecuteScalar<int>("select max(lv) from cfg_lv_shop where exp <= ?", p.ShopExp));
        return new JsonObject { ["get_ships"] = new JsonArray(), ["get_equips"] = new JsonArray(), ["get_items"] = get, ["cost_items"] = cost };
    }

    private static int SignLeft(Profile p)
    {
        long day = ShopDay();
        p.SignLeft = (int)Math.Min(10, p.SignLeft + day - p.SignDay);
        p.SignDay = day;
        return p.SignLeft;
    }

    /// <summary>getSignReward -> List&lt;P_Item3&gt;: a day's box, a 5-minute speed-up and a ship shard.</summary>
    private static Reply SignReward(Profile p, JsonArray a)
    {
        if (SignLeft(p) < 1) return Reply.Fail("no sign-in reward now");
        p.SignLeft--;
        const string get = "13001|1,100101|1";
        ShopPay(p, "", get);
        return new JsonArray(ShopParse(get).Select(i => (JsonNode)new JsonObject { ["itemid"] = i.id, ["count"] = i.count }).ToArray());
    }

    /// <summary>Seconds a stamina point takes to come back below 100 (the stand-in's pace).</summary>
    private const int TiliSeconds = 360;

    /// <summary>getPlayerInfo: the power counted from the ships; stamina below 100 comes back a point every TiliSeconds from when it was first
    /// seen below 100; u_tili_left_ts is the seconds to the next point, which the client counts down.</summary>
    private static JsonObject PlayerNow(Profile p)
    {
        var pl = p.Player;
        FleetRules.Power(p);
        long now = Json.Now;
        int tili = ShopN(pl["u_tili"]);
        if (tili >= 100) p.TiliTs = 0;
        else if (p.TiliTs == 0) p.TiliTs = now;
        int gained = p.TiliTs == 0 ? 0 : (int)Math.Min((now - p.TiliTs) / TiliSeconds, 100 - tili);
        if (gained > 0) { pl["u_tili"] = tili + gained; p.TiliTs = tili + gained >= 100 ? 0 : p.TiliTs + gained * TiliSeconds; }
        pl["u_tili_left_ts"] = p.TiliTs == 0 ? TiliSeconds : (int)(p.TiliTs + TiliSeconds - now);
        return pl;
    }

    /// <summary>buyUserTili -> P_BuyTili: 100 stamina for u_tili_buy_need_gold (cfg_item_price of 13), up to the
    /// level's tili_buy a day (cfg_lv_role).</summary>
    private static Reply BuyUserTili(Profile p, JsonArray a)
    {
        var pl = p.Player;
        int need = ShopN(pl["u_tili_buy_need_gold"]), bought = ShopN(pl["u_tili_buy_count"]);
        if (bought >= Config.Db.ExecuteScalar<int>("select tili_buy from cfg_lv_role where role_lv = ?", ShopN(pl["ulevel"])))
            return Reply.Fail("no stamina purchases left today");
        if (ShopPay(p, $"10|{need}", "13|100") is { } shortOf) return Reply.Fail(shortOf);
        pl["u_tili_buy_count"] = bought + 1;
        pl["u_tili_buy_need_gold"] = Config.Db.ExecuteScalar<int>("select price from cfg_item_price where itemid = 13");
        return new JsonObject
        {
            ["gold"] = need, ["u_tili"] = C(pl["u_tili"]), ["u_tili_buy_count"] = bought + 1,
            ["u_tili_left_ts"] = C(pl["u_tili_left_ts"]), ["u_tili_buy_need_gold"] = C(pl["u_tili_buy_need_gold"]),
        };
    }

    /// <summary>buyItem [itemid, count] -> the gold spent: count items at cfg_item_price each; stamina (13)
    /// comes as 100 points, as the client adds it.</summary>
    private static Reply BuyItem(Profile p, JsonArray a)
    {
        int id = ShopN(a[0]), count = ShopN(a[1]);
        int cost = Config.Db.ExecuteScalar<int>("select price from cfg_item_price where itemid = ?", id) * count;
        if (cost <= 0) return Reply.Fail("not for sale");
        return ShopPay(p, $"10|{cost}", id == 13 ? "13|100" : $"{id}|{count}") is { } shortOf ? Reply.Fail(shortOf) : cost;
    }
}
