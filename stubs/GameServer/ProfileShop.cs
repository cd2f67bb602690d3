// The stand-in game server: a profile's shop state (ship lottery pools, VIP shop goods, daily sign-in).
namespace P16.GameServer;

/// <summary>One ship lottery pool (cfg_ship_display id): its free draw and its draw counts.</summary>
public sealed class ShipPool
{
    public int Id;
    public bool Free = true;
    public long NextFreeTs;
    public int DrawCount, FreeCount;
    /// <summary>The server day (Handlers.ShopDay) the free draws were counted on.</summary>
    public long Day = Handlers.ShopDay();
}

public sealed partial class Profile
{
    /// <summary>When stamina below 100 began its next point (getPlayerInfo); 0 while it is full.</summary>
    public long TiliTs;

    /// <summary>The lower pool first, then the senior one (ShipShopInfo.Init).</summary>
    public readonly ShipPool[] ShipPools = { new() { Id = 1 }, new() { Id = 2 } };

    /// <summary>The shop's closeness level and exp (cfg_lv_shop), and when the goods restock.</summary>
    public int ShopLevel = 1, ShopExp;
    public long ShopRestockTs;
    /// <summary>Goods (cfg_vip_shop id) sold out until the restock: gifts and supplies, bought once.</summary>
    public readonly HashSet<int> ShopSoldOut = new();

    /// <summary>Sign-in rewards waiting (one a day, at most 10) and the day last counted.</summary>
    public int SignLeft = 1;
    public long SignDay = Handlers.ShopDay();
}
