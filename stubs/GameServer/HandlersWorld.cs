// The stand-in game server: the world map (planets around the bases, bookmarks, search, base moves,
// shields, fleets under way, resource planets, neutral planets, centre-area cells, group battles, summons, star map).
using System.Text.Json.Nodes;

namespace P16.GameServer;

public static partial class Handlers
{
    static partial void AddWorld()
    {
        // the map around the view (WorldNetwork, _World, MapSearchInfo, _Galaxy, _D_Galaxy)
        Table["getLocalMapByPos"] = (p, a) => World.Map(p, World.S(a, 0));
        Table["mapSearch"] = World.Search;
        Table["getMapCollection"] = (p, a) => p.Collections;
        Table["collectCastle"] = (p, a) => World.Collect(p, World.I(a, 0));
        Table["unCollectCastle"] = (p, a) =>
        {
            foreach (var c in p.Collections.Where(c => (int)c["planet_id"] == World.I(a, 0)).ToList()) p.Collections.Remove(c);
            return null;
        };
        Table["getAreaMap"] = (p, a) => World.AreaMap(p, World.I(a, 0), World.I(a, 1));
        Table["getUnlockMapPosStr"] = (p, a) => Reply.Of(1, World.UnlockedAreas(p));
        Table["getMapStep"] = (p, a) => p.MapStep;
        Table["getWildBattleWinLv"] = (p, a) => p.WildWinLv;
        Table["getWildDropInfo"] = (p, a) => World.Find(World.I(a, 0)) is { Type: 201 } c ? Reply.Of(1, World.PirateDrop(c)) : Reply.Fail("pirate gone");

        // the base: moves and shields (WorldUtils, _D_BuyProp)
        Table["moveCastle"] = World.MoveCastle;
        Table["canFreeGotoInner"] = (p, a) => p.MapStep >= 90 ? 1 : 0;
        Table["moveToCenterFree"] = (p, a) => World.MoveFree(p, WorldArea.Center);
        Table["moveToMiddleFree"] = (p, a) => World.MoveFree(p, World.Area(World.BaseId(p)) + 1);
        Table["doLockCastleByItem"] = (p, a) => World.Shield(p, World.I(a, 0), false);
        Table["doLockCastleByGold"] = (p, a) => World.Shield(p, World.I(a, 0), true);

        // fleets under way (WorldFleetInfo, _D_FleetAction_base)
        Table["getMyShipBattleInfo"] = (p, a) => { World.Ensure(p); return p.Marches; };
        Table["doAtkCastle"] = (p, a) => World.Send(p, World.I(a, 0), World.S(a, 1));
        Table["createBlankGroup"] = (p, a) => World.Send(p, World.I(a, 0), World.S(a, 1));
        Table["createAtkUserGroup"] = World.War;
        Table["callMarchBack"] = World.CallBack;
        Table["callResBack"] = (p, a) => World.ResBack(p, World.March(p, World.I(a, 0)));
        Table["fastMarchTime"] = World.SpeedUp;

        // resource planets (_PlnDlg_Res, _WorldCollectionListItem)
        Table["getResCollectInfo"] = World.ResInfo;
        Table["giveUpResCastle"] = (p, a) => World.ResBack(p, p.Marches.OfType<JsonObject>()
            .FirstOrDefault(m => (int)m["aim_pos"] == World.I(a, 0) && (int)m["b_type"] == 5), true);

        // neutral planets (_PlnDlg_NPC_*, _D_Top_Planet_Harvest, _D_Top_BeNpcPlanetLord)
        Table["getCastleInfo"] = (p, a) => World.Find(World.I(a, 0)) is { Type: > 1000 and < 2000 } c ? World.CastleInfo(c) : Reply.Fail("no such planet");
        Table["applyCityCastlelan"] = World.BeLord;
        Table["gainCqrCastle"] = World.Harvest;
        Table["repairCity"] = World.Repair;
        Table["giveupCity"] = (p, a) =>
        {
            if (World.Find(World.I(a, 0)) is not { } c || c.Owner != p) return Reply.Fail("您不是该天体的领主");
            c.Owner = null;
            World.Changed(p, c.Id);
            return Reply.Of(1);
        };

        // centre-area cells (World_CenterAreaController, _PlnDlg_Grid)
        Table["getCastleCqrState"] = (p, a) => new JsonArray(World.Ids(World.S(a, 0)).Select(World.Find)
            .Where(c => c is { Type: -1 }).Select(c => (JsonNode)World.Grid(c)).ToArray());
        Table["getBlankDetail"] = (p, a) => World.Find(World.I(a, 0)) is { Type: -1, Owner: { } o } ? (int)World.N(o.Player["upower"]) : 0;
        Table["giveUpCqrBlank"] = (p, a) =>
        {
            if (World.Find(World.I(a, 0)) is not { Type: -1 } c || World.N(World.Grid(c)["cqr_state"]) != World.N(p.Player["ustate"])) return Reply.Fail("not your cell");
            World.Remove(c);
            p.Push(2048, $"{c.Id},0,,0");
            return Reply.Of(1, "已放弃该空间坐标");
        };

        // group battles on neutral planets (_PlnDlg_Npc_enemy, _D_JoinBattle, _PlanetWar_item, _D_Tips_CallBackup, _QuickButtonsWorld)
        Table["createAtkGroup"] = World.CreateGroup;
        // the battles at the place, and the kept commanders' fleets marching on it when it is the account's base
        Table["getGroupInfoDetailByPos"] = (p, a) =>
        {
            var r = World.GroupsAt(World.I(a, 0));
            foreach (var w in World.Wars(p, World.I(a, 0))) r.Add(w.DeepClone());
            return r;
        };
        Table["addToGroup"] = (p, a) => World.JoinGroup(p, World.I(a, 0), World.S(a, 1), "atk");
        Table["addToDefGroup"] = (p, a) => World.JoinGroup(p, World.I(a, 0), World.S(a, 1), "def");
        Table["searchEnableGroupBattle"] = (p, a) => World.Battles(p);
        Table["sendPlayGroupInfoToChat"] = World.CallBackup;

        // summons (_Mod_CallAllies, Main_PP)
        Table["getSummonsInfo"] = (p, a) => World.SummonsInfo(p);
        Table["singsSummons"] = World.Summon;
        Table["acceptSummons"] = World.AcceptSummons;
    }

    /// <summary>A world at map step 90 (the free move's, canFreeGotoInner) has taken a new account past the world tasks
    /// before the move to the centre (20230), which it gives.</summary>
    public static void CentreTask(Profile p)
    {
        if (p.MapStep < 90) return;
        foreach (var m in p.Missions.Where(m => ShopN(m["tid"]) is > 20000 and < 20230).ToList()) p.Missions.Remove(m);
        p.Missions.Add(NewMission(MissionRowOf(20230)));
    }
}

/// <summary>Planet-id arithmetic as the client's WorldPositionCul does it.</summary>
public static class WorldArea
{
    public const int Center = 12;
    public static int Id(int x, int y) => 1000000 + x * 1000 + y;
    public static (int x, int y) XY(int id) => (id / 1000 % 1000, id % 1000);
    public static int Of(int id) { var (x, y) = XY(id); return 5 * ((x - 1) / 100) + (y - 1) / 100; }
    public static int CenterId(int area) => Id(50 + 100 * (area / 5), 50 + 100 * (area % 5));
}

/// <summary>One occupied cell of the map.</summary>
public sealed class Cell
{
    /// <summary>land_type: 10001 base, 201 pirate, 301-303 resource planet, 1001 neutral planet, -1 centre-area cell.</summary>
    public int Id, Type, Lv, State, FakeUid;
    public string Name = "";
    /// <summary>The base's account, the resource planet's miner, the neutral planet's lord or the cell's holder.</summary>
    public Profile Owner;
    /// <summary>Resource planets: what is left, the full deposit and when the miner began.</summary>
    public int Res, MaxRes;
    public long MineStart;
    /// <summary>Neutral planets: production start, lord's defence value.</summary>
    public long PrdcStart;
    public int Def = 100;
    /// <summary>Bases: the summons (places left to answer it, start, end, the accounts that answered it).</summary>
    public int SmsCount;
    public long SmsStart, SmsEnd;
    public readonly HashSet<int> SmsUids = new();
    /// <summary>Kept commanders' bases: resources (P_ResInfo), soldiers in store, the fleet (P_CopyShip; its yard copy alike).</summary>
    public JsonObject Stock;
    public int Soldiers;
    public JsonArray Fleet;
}

file sealed class NpcRow { public string planet_name { get; set; } public int pos_x { get; set; } public int pos_y { get; set; } public int world_pos { get; set; } public int castle_level { get; set; } }
file sealed class PriceRow { public int price { get; set; } }
file sealed class NameRow { public string name { get; set; } }
file sealed class ChiefRow { public int job0 { get; set; } public int job1 { get; set; } public int job2 { get; set; } public int job3 { get; set; } public int job4 { get; set; } }

/// <summary>
/// The shared map: every account's base, the neutral planets of cfg_npc_castle_name, and around each
/// base a few pirates, resource planets and other commanders' bases. Lock order: a profile, then Cells.
/// </summary>
public static class World
{
    private static readonly Dictionary<int, Cell> Cells = new();
    private static readonly HashSet<Profile> Active = new();
    private static readonly Timer Ticker = new(_ => Tick(), null, 1000, 1000);
    private const int MineSeconds = 6 * 3600, Lord = 864000;
    private static int PrdcSeconds => Settings.Current.Produce;

    /// <summary>The neutral planets of cfg_npc_castle_name, at their place in their area.</summary>
    static World()
    {
        foreach (var r in Config.Db.Query<NpcRow>("select planet_name, pos_x, pos_y, world_pos, castle_level from cfg_npc_castle_name"))
        {
            int id = WorldArea.Id(r.pos_x + r.world_pos / 5 * 100, r.pos_y + r.world_pos % 5 * 100);
            Cells[id] = new Cell { Id = id, Type = 1001, Lv = r.castle_level, Name = r.planet_name };
        }
        if (Settings.Current.MapStep >= 50) HoldCentre();
    }

    /// <summary>A state's home in the centre area (state 1 west, 2 east, 3 north of its middle).</summary>
    public static int StateHome(int state) => WorldArea.Id(250 + (state == 1 ? -25 : state == 2 ? 25 : 0), 250 + (state == 3 ? 25 : 0));

    /// <summary>From map step 50 the centre area is held: each state a block of cells two around its home; the rest are pirates'.</summary>
    private static void HoldCentre()
    {
        for (int state = 1; state <= 3; state++)
            for (int dx = -2; dx <= 2; dx++)
                for (int dy = -2; dy <= 2; dy++)
                    Cells[StateHome(state) + dx * 1000 + dy] = new Cell { Id = StateHome(state) + dx * 1000 + dy, Type = -1, State = state };
    }

    public static int I(JsonArray a, int i) => a.Count > i && a[i] != null && int.TryParse(a[i].ToString(), out int v) ? v : 0;
    public static string S(JsonArray a, int i) => a.Count > i ? a[i]?.ToString() ?? "" : "";
    public static IEnumerable<int> Ids(string list) => list.Split(',').Select(s => int.TryParse(s, out int v) ? v : 0).Where(v => v > 0);
    /// <summary>A number of a profile's JSON, whichever number type it was stored as.</summary>
    public static long N(JsonNode n) => n == null ? 0 : long.Parse(n.ToJsonString());
    public static int BaseId(Profile p) => (int)World.N(p.Player["castle_id"]);
    public static int Area(int id) => WorldArea.Of(id);
    private static int Dist(int a, int b) { var (x1, y1) = WorldArea.XY(a); var (x2, y2) = WorldArea.XY(b); return Math.Abs(x1 - x2) + Math.Abs(y1 - y2); }
    private static long Gold(Profile p) => World.N(p.Player["ugold"]);

    public static Cell Find(int id) { lock (Cells) return Cells.GetValueOrDefault(id); }
    public static void Remove(Cell c) { lock (Cells) Cells.Remove(c.Id); }
    private static Cell[] All() { lock (Cells) return Cells.Values.ToArray(); }

    /// <summary>True when a base could stand at the cell: on the map, empty and not under a neutral planet's six neighbours.</summary>
    private static bool Free(int id)
    {
        var (x, y) = WorldArea.XY(id);
        if (x < 1 || y < 1 || x > 500 || y > 500) return false;
        lock (Cells)
            return !Cells.ContainsKey(id) && !new[] { 1000, 999, -1, 1, -1000, -999 }.Any(d => Cells.GetValueOrDefault(id + d) is { Type: > 1000 and < 2000 });
    }

    /// <summary>The nearest free cell around a planet, from ring min outwards (with an area, only within it).</summary>
    public static int FreeNear(int id, int min, int area = -1)
    {
        for (int r = min; r < 50; r++)
            for (int dx = -r; dx <= r; dx++)
                foreach (int dy in new[] { r - Math.Abs(dx), Math.Abs(dx) - r })
                    if (Free(id + dx * 1000 + dy) && (area < 0 || Area(id + dx * 1000 + dy) == area)) return id + dx * 1000 + dy;
        return 0;
    }

    /// <summary>The account's base on the map (on a free cell of its sector, from sign-in), and the first time the cells around it.</summary>
    public static void Ensure(Profile p)
    {
        lock (Cells)
        {
            int home = BaseId(p);
            if (Cells.Values.Any(c => c.Owner == p && c.Type == 10001)) return;
            if (!Free(home)) p.Player["castle_id"] = home = FreeNear(home, 1, Area(home));
            Cells[home] = new Cell { Id = home, Type = 10001, Owner = p };
            int ustate = (int)World.N(p.Player["ustate"]);
            // the state holds the nearest unowned neutral planet within ten cells of a new base
            if (Cells.Values.Where(c => c.Type == 1001 && c.State == 0 && Dist(c.Id, home) <= 10).MinBy(c => Dist(c.Id, home)) is { } npc)
                npc.State = ustate;
            var seed = new (int dx, int dy, int type, int lv, string name)[]
            {
                (2, -2, 201, 1, "Pirate"), (1, -2, 201, 2, "Pirate"), (3, -1, 301, 1, ""), (0, -3, 302, 1, ""), (3, 0, 303, 1, ""),
                (-3, 2, 10001, 3, "Rigel"), (4, -3, 10001, 2, "Lyra"),
            };
            foreach (var s in seed)
            {
                // mirrored where the plain offset leaves the base's area (the client shows one area at a time)
                int id = new[] { (1, 1), (-1, 1), (1, -1), (-1, -1) }.Select(m => home + m.Item1 * s.dx * 1000 + m.Item2 * s.dy)
                    .FirstOrDefault(i => Area(i) == Area(home) && Free(i));
                if (id == 0) continue;
                var c = new Cell { Id = id, Type = s.type, Lv = s.lv, Name = s.name };
                if (s.type is > 300 and < 400)
                {
                    c.Res = c.MaxRes = 6000 * s.lv;
                    c.Name = Config.Db.Query<NameRow>("select name from cfg_item where itemid = ?", s.type - 300).FirstOrDefault()?.name + " mine";
                }
                if (s.type == 10001)
                {
                    c.FakeUid = 900 + Cells.Count;
                    c.State = s.name == "Lyra" ? ustate : ustate % 3 + 1;
                    // what a kept commander's base holds grows with its level
                    c.Stock = new JsonObject { ["num_metal"] = 9000 * s.lv, ["num_crystal"] = 6000 * s.lv, ["num_energy"] = 3000 * s.lv };
                    c.Soldiers = 400 * s.lv;
                    c.Fleet = FleetRules.KeptFleet(s.lv, s.lv);
                }
                Cells[id] = c;
            }
        }
    }

    /// <summary>The nearest commander's base to the account's that is not an account's.</summary>
    public static Cell Neighbour(Profile p)
    {
        Ensure(p);
        lock (Cells) return Cells.Values.Where(c => c.Type == 10001 && c.Owner == null).MinBy(c => Dist(c.Id, BaseId(p)));
    }

    /// <summary>P_WorldUnitInfo of a cell; protect_ts counts seconds from now.</summary>
    public static JsonObject Unit(Cell c)
    {
        var (x, y) = WorldArea.XY(c.Id);
        long now = Json.Now;
        var o = new JsonObject
        {
            ["planet_id"] = c.Id, ["pos_x"] = x, ["pos_y"] = y, ["land_type"] = c.Type, ["land_lv"] = c.Lv,
            ["planet_name"] = c.Name, ["planet_name2"] = c.Name, ["state"] = c.State, ["cqr_uid"] = c.FakeUid,
            ["area_name"] = "", ["atk_state"] = AtkStates(c.Id), ["in_res_uname"] = "", ["res_count"] = c.Res, ["protect_ts"] = 0,
            ["upower"] = 0, ["uchief"] = 0, ["sms_count"] = c.SmsCount, ["sms_sts"] = (int)c.SmsStart, ["sms_ets"] = (int)c.SmsEnd,
        };
        // a neutral planet without a lord names its holding state as cqr_uid (below 10, as _PlnDlg_Npc_friend and _D_Top_BeNpcPlanetLord read it)
        if (c.Owner is not { } p) { if (c.Type is > 1000 and < 2000) o["cqr_uid"] = c.State; return o; }
        o["cqr_uid"] = p.Uid;
        if (c.Type == 10001)
        {
            o["planet_name"] = p.Player["uname"]?.DeepClone();
            o["planet_name2"] = p.Player["uname"]?.DeepClone();
            o["land_lv"] = p.Player["ulevel"]?.DeepClone();
            o["state"] = p.Player["ustate"]?.DeepClone();
            o["upower"] = p.Player["upower"]?.DeepClone();
            o["uchief"] = p.Player["uchief"]?.DeepClone();
            o["protect_ts"] = Math.Max(0, World.N(p.Player["protect_ts"]) - now);
        }
        else if (c.Type is > 300 and < 400) { o["in_res_uname"] = p.Player["uname"]?.DeepClone(); o["state"] = p.Player["ustate"]?.DeepClone(); o["res_count"] = c.Res - Mined(c); }
        else if (c.Type == -1) o["state"] = p.Player["ustate"]?.DeepClone();
        return o;
    }

    /// <summary>getLocalMapByPos [posList "id,id,...", view, "x,y"] -> the occupied cells of the list.</summary>
    public static Reply Map(Profile p, string list)
    {
        Ensure(p);
        return new JsonArray(Ids(list).Select(Find).Where(c => c is { Type: not -1 }).Select(c => (JsonNode)Unit(c)).ToArray());
    }

    /// <summary>P_WorldUnitInfo_sim of a cell (or of an empty cell), for search lists and bookmarks; col_name a mine's miner.</summary>
    private static JsonObject Sim(int id, Cell c)
    {
        var (x, y) = WorldArea.XY(id);
        var u = c == null ? null : Unit(c);
        return new JsonObject
        {
            ["ustate"] = u?["state"]?.DeepClone() ?? 0, ["planet_id"] = id, ["planet_name"] = u?["planet_name"]?.DeepClone() ?? "",
            ["planet_name2"] = u?["planet_name2"]?.DeepClone() ?? "", ["land_lv"] = u?["land_lv"]?.DeepClone() ?? 0, ["land_type"] = c?.Type ?? 0,
            ["left_ts"] = 0, ["pos_x"] = x, ["pos_y"] = y, ["rebel_mid"] = 0, ["col_name"] = u?["in_res_uname"]?.DeepClone() ?? "",
        };
    }

    /// <summary>
    /// mapSearch [1, level] -> [1, pirates near the base, all pirates]; [2] -> [1, my mines, free mines
    /// near the base, all free mines]; [3] -> [1, other commanders' bases]. Nearest first.
    /// </summary>
    public static Reply Search(Profile p, JsonArray a)
    {
        Ensure(p);
        int home = BaseId(p), lv = I(a, 1);
        var all = All().OrderBy(c => Dist(c.Id, home)).ToList();
        JsonArray List(IEnumerable<Cell> cells) => new(cells.Select(c => (JsonNode)Sim(c.Id, c)).ToArray());
        switch (I(a, 0))
        {
            case 1:
                var pirates = all.Where(c => c.Type == 201 && (lv <= 0 || c.Lv == lv)).ToList();
                return Reply.Of(1, List(pirates.Where(c => Dist(c.Id, home) <= 20)), List(pirates));
            case 2:
                var mines = all.Where(c => c.Type is > 300 and < 400).ToList();
                return Reply.Of(1, List(mines.Where(c => c.Owner == p)), List(mines.Where(c => c.Owner == null && Dist(c.Id, home) <= 20)),
                    List(mines.Where(c => c.Owner == null)));
            default:
                return List(all.Where(c => c.Type == 10001 && c.Owner != p));
        }
    }

    /// <summary>collectCastle [planet_id]: a bookmark, named after what stands there.</summary>
    public static Reply Collect(Profile p, int id)
    {
        if (p.Collections.Any(c => (int)c["planet_id"] == id)) return Reply.Fail("已收藏该坐标");
        p.Collections.Add(Sim(id, Find(id)));
        return null;
    }

    /// <summary>getAreaMap [area, land type] -> List&lt;ClassPlanet&gt;: the neutral planets (1001) or bases (10001) of an area.</summary>
    public static Reply AreaMap(Profile p, int area, int type)
    {
        Ensure(p);
        long now = Json.Now;
        var list = All().Where(c => Area(c.Id) == area && (type == 10001 ? c.Type == 10001 : c.Type is > 1000 and < 2000)).Select(c =>
        {
            var (x, y) = WorldArea.XY(c.Id);
            var u = Unit(c);
            return (JsonNode)new JsonObject
            {
                ["pos_x"] = x, ["pos_y"] = y, ["uname"] = c.Owner?.Player["uname"]?.DeepClone() ?? c.Name, ["world_pos"] = area,
                ["ulevel"] = u["land_lv"]?.DeepClone(), ["cqr_uid"] = u["cqr_uid"]?.DeepClone(), ["land_type"] = c.Type,
                ["land_lv"] = u["land_lv"]?.DeepClone(), ["planet_name"] = u["planet_name"]?.DeepClone(), ["ustate"] = u["state"]?.DeepClone(),
                ["open"] = 1, ["in_protect"] = N(u["protect_ts"]) > 0 ? 1 : 0, ["atk_states"] = "",
                ["produce_left_ts"] = c.Owner != null && c.Type != 10001 ? (int)Math.Max(0, c.PrdcStart + PrdcSeconds - now) : 0,
            };
        });
        return new JsonArray(list.ToArray());
    }

    /// <summary>getUnlockMapPosStr: the areas that have a name (a cfg_npc_castle_name row), e.g. "1,5,6,12".</summary>
    public static string UnlockedAreas(Profile p) =>
        string.Join(",", Config.Db.Query<NpcRow>("select distinct world_pos from cfg_npc_castle_name order by world_pos").Select(r => r.world_pos));

    public static string PirateDrop(Cell c) => $"1|{1000 * c.Lv},2|{1000 * c.Lv}";

    // ---- the base

    private static int Price(int item) => Config.Db.Query<PriceRow>("select price from cfg_item_price where itemid = ?", item).FirstOrDefault()?.price ?? 0;

    /// <summary>Takes one item from the bag, or with buy its gold price; null when done, else the refusal.</summary>
    private static string Pay(Profile p, int item, bool buy)
    {
        if (!buy)
        {
            if (FleetRules.ItemCount(p, item) < 1) return "道具不足";
            FleetRules.AddItem(p, item, -1);
            return null;
        }
        int price = Price(item);
        if (Gold(p) < price) return "氪晶不足";
        p.Player["ugold"] = Gold(p) - price;
        return null;
    }

    /// <summary>Moves the account's base to a cell; [1, old id, new id] as moveCastle answers.</summary>
    public static Reply MoveBase(Profile p, int to)
    {
        if (!Free(to)) return Reply.Fail("目标坐标已被占用");
        Ensure(p);
        int from = BaseId(p);
        lock (Cells)
        {
            if (Cells.Remove(from, out var c)) { c.Id = to; Cells[to] = c; }
        }
        p.Player["castle_id"] = to;
        return Reply.Of(1, from, to);
    }

    /// <summary>
    /// moveCastle [n, m, x, y]: n 0 (item 11000) moves to a random free cell near the base in its sector, n 1 (11001)
    /// and n 2 (11002, or 12004 with m 3) to (x, y); m 1 buys the item with gold, else the bag gives it.
    /// </summary>
    public static Reply MoveCastle(Profile p, JsonArray a)
    {
        int n = I(a, 0), m = I(a, 1);
        int item = n == 0 ? 11000 : n == 1 ? 11001 : m == 3 ? 12004 : 11002;
        int to = n == 0 ? FreeNear(BaseId(p), 3 + Random.Shared.Next(5), Area(BaseId(p))) : WorldArea.Id(I(a, 2), I(a, 3));
        if (!Free(to)) return Reply.Fail("目标坐标已被占用");
        if (Pay(p, item, m == 1) is { } refusal) return Reply.Fail(refusal);
        return MoveBase(p, to);
    }

    /// <summary>moveToCenterFree / moveToMiddleFree -> the new planet id: a free cell near the area's centre;
    /// push 2034 tells the client its base's new place (the answer only moves the view).</summary>
    public static Reply MoveFree(Profile p, int area)
    {
        int to = area == WorldArea.Center ? StateHome((int)N(p.Player["ustate"])) : WorldArea.CenterId(Math.Clamp(area, 0, 24));
        var r = MoveBase(p, FreeNear(to, 1));
        if (r.Array[0]!.GetValue<int>() != 1) return r;
        p.Push(2034, BaseId(p).ToString());
        return BaseId(p);
    }

    /// <summary>doLockCastleByItem [item, 1] / doLockCastleByGold [item] -> P_LockCastItem: 11007 gives 8 hours, 11008 24;
    /// the base's cell is sent again (push 2018).</summary>
    public static Reply Shield(Profile p, int item, bool buy)
    {
        int hours = item == 11007 ? 8 : item == 11008 ? 24 : 0;
        if (hours == 0) return Reply.Fail("道具不足");
        if (Pay(p, item, buy) is { } refusal) return Reply.Fail(refusal);
        long ts = Math.Max(Json.Now, World.N(p.Player["protect_ts"])) + hours * 3600;
        p.Player["protect_ts"] = ts;
        Changed(p, BaseId(p));
        return new JsonObject { ["cost_items"] = "10|" + (buy ? Price(item) : 0), ["protect_ts"] = ts };
    }

    // ---- fleets under way: P_FleetAction_common in Profile.Marches; b_type 1 attack, 2 group battle, 3 cell, 5 mining

    public static JsonObject March(Profile p, int id) => p.Marches.OfType<JsonObject>().FirstOrDefault(m => (int)m["id"] == id);
    private static int T(JsonObject m, string k) => (int)N(m[k]);
    private static int Travel(int from, int to) => 8 * Dist(from, to);

    /// <summary>
    /// doAtkCastle [planet_id, "team,team", 1] / createBlankGroup [planet_id, teams]: the teams' ships set
    /// out, paying energy as WorldUtils.GetActionCostEng reckons it (cells and, with war, bases are free); pushed as 2015.
    /// </summary>
    public static Reply Send(Profile p, int target, string teams, bool war = false)
    {
        Ensure(p);
        var cell = Find(target);
        int type = cell == null ? (Area(target) == WorldArea.Center ? 3 : 0) : cell.Type == 201 || war ? 1 : cell.Type is > 300 and < 400 ? 5 : cell.Type == -1 ? 3 : 0;
        if (type == 0) return Reply.Fail("无法攻击该目标");
        var ships = TeamShips(p, teams);
        if (ships.Count == 0) return Reply.Fail("请选择出征舰队");
        if (type == 5 && (p.Marches.OfType<JsonObject>().Count(m => T(m, "b_type") == 5) >= 3)) return Reply.Fail("资源矿占领数量已达上限");
        int home = BaseId(p), reach = Travel(home, target);
        int soldiers = ships.Sum(s => T(s, "hp"));
        int eng = type == 3 || war ? 0 : (int)Math.Ceiling((soldiers / 10 + reach * 5) * 0.25);
        if (World.N(p.Res["num_energy"]) < eng) return Reply.Fail("本次行动所需能源不足，建议指挥官立刻购买。");
        p.Res["num_energy"] = World.N(p.Res["num_energy"]) - eng;
        if (type == 5 || war) p.Player["protect_ts"] = Math.Min(World.N(p.Player["protect_ts"]), Json.Now);
        foreach (var s in ships) s["in_attack"] = 1;
        long now = Json.Now;
        int mine = type == 5 ? cell.Res * MineSeconds / cell.MaxRes : 0;
        var march = new JsonObject
        {
            ["atk_uname"] = p.Player["uname"]?.DeepClone(), ["id"] = p.NextMarchId++, ["b_type"] = type, ["ori_pos"] = home, ["aim_pos"] = target,
            ["ts_start"] = now, ["ts_arrive"] = now + reach, ["ts_end"] = now + reach + mine,
            ["ship_ids"] = string.Join(",", ships.Select(s => T(s, "ship_id"))), ["finished"] = 0,
            ["atk_state"] = p.Player["ustate"]?.DeepClone(), ["uid_atk"] = p.Uid, ["uid_def"] = cell?.Owner?.Uid ?? 0, ["gtid"] = 0,
        };
        SetOut(p, march);
        return type == 3 ? Reply.Of(1, T(march, "id")) : Reply.Of(1);
    }

    /// <summary>The ships of the teams ("1,2") that are in service and not under way.</summary>
    private static List<JsonObject> TeamShips(Profile p, string teams)
    {
        var ids = Ids(teams).ToHashSet();
        return p.Ships.OfType<JsonObject>().Where(s => ids.Contains(T(s, "team_id")) && T(s, "status") == 1 && T(s, "in_attack") == 0).ToList();
    }

    /// <summary>A march sets out: the account's fleets under way hold it, the world's tick follows it, the client hears of it (2015).</summary>
    private static void SetOut(Profile p, JsonObject march)
    {
        p.Marches.Add(march);
        lock (Active) Active.Add(p);
        p.Push(2015, march.ToJsonString(Json.Options));
    }

    /// <summary>
    /// createAtkUserGroup [planet_id, teams, attack type 1-3]: an attack on another commander's base, paid with the type's
    /// stamina (5, 10, 20, less the chief's base-war buff of cfg_chief_rights 4) or, when the bag holds enough, one War
    /// supply (10034) for each 5 of it. It opens the base's battle too (its start the fleet's arrival, its attackers the fleet,
    /// its garrison the base's soldiers), whose war row carries the backup call; the fleet fights at arrival, the battle's start
    /// takes no base.
    /// </summary>
    public static Reply War(Profile p, JsonArray a)
    {
        int stamina = Math.Max(0, new[] { 5, 10, 20 }[Math.Clamp(I(a, 2), 1, 3) - 1] - ChiefRight(p, 4));
        bool supply = stamina > 0 && FleetRules.ItemCount(p, 10034) * 5 >= stamina;
        if (!supply && N(p.Player["u_tili"]) < stamina) return Reply.Fail("行动力不足");
        if (Find(I(a, 0)) is not { Type: 10001 } c || c.Owner == p) return Reply.Fail("无法攻击该目标");
        var fleet = TeamShips(p, S(a, 1));
        var r = Send(p, c.Id, S(a, 1), true);
        if (r.Array[0].ToString() != "1") return r;
        if (supply) FleetRules.AddItem(p, 10034, -(stamina + 4) / 5);
        else p.Player["u_tili"] = N(p.Player["u_tili"]) - stamina;
        OpenGroup(p, c, Travel(BaseId(p), c.Id), (int)N(Profile.SpyReport(c, 1)["soldier"]), fleet);
        return r;
    }

    /// <summary>Turns a march round at now: home after the way it went (or the whole way when it had arrived).</summary>
    private static void TurnBack(Profile p, JsonObject m, long now)
    {
        int back = now >= T(m, "ts_arrive") ? Travel(T(m, "ori_pos"), T(m, "aim_pos")) : (int)(now - T(m, "ts_start"));
        m["finished"] = 1;
        m["ts_arrive"] = now;
        m["ts_end"] = now + back;
        p.Push(2015, m.ToJsonString(Json.Options));
    }

    /// <summary>
    /// callMarchBack [id, item kind, 0, 0]: kind 5 for an arrived fleet (free), else 6 (12001), 1 (11005)
    /// or 2 (11006), plus 2 when bought with gold.
    /// </summary>
    public static Reply CallBack(Profile p, JsonArray a)
    {
        var m = March(p, I(a, 0) == 0 ? I(a, 2) : I(a, 0));
        if (m == null || T(m, "finished") == 1) return Reply.Fail("舰队已在返航中");
        long now = Json.Now;
        int kind = I(a, 1);
        if (kind != 5)
        {
            int item = (kind is 3 or 4 or 8 ? kind - 2 : kind) switch { 1 => 11005, 2 => 11006, _ => 12001 };
            if (Pay(p, item, kind is 3 or 4 or 8) is { } refusal) return Reply.Fail(refusal);
        }
        if (T(m, "b_type") == 5) return ResBack(p, m);
        TurnBack(p, m, now);
        return Reply.Of(1);
    }

    /// <summary>What a miner has dug out of a resource planet so far.</summary>
    private static int Mined(Cell c) => c.Owner == null ? 0 : (int)Math.Min(c.Res, (Json.Now - c.MineStart) * c.MaxRes / MineSeconds);

    /// <summary>The loads of mining marches, given at home (march id -> "id|count").</summary>
    private static readonly Dictionary<(Profile, int), string> Loads = new();

    /// <summary>Ends the mining of the march's planet: its load rides home, or with now is given at once.</summary>
    private static void StopMining(Profile p, JsonObject m, bool now)
    {
        if (Find(T(m, "aim_pos")) is not { } c || c.Owner != p) return;
        int got = Mined(c);
        c.Res -= got;
        if (c.Res <= 0) c.Res = c.MaxRes;
        c.Owner = null;
        string load = $"{c.Type - 300}|{got}";
        if (now) Give(p, load); else lock (Loads) Loads[(p, T(m, "id"))] = load;
        Changed(p, c.Id);
    }

    /// <summary>Tells every signed-in client that a cell changed (push 2018: the client fetches it again).</summary>
    public static void Changed(Profile p, int id)
    {
        foreach (var s in p.Session?.Server.Sessions() ?? []) s.Push(2018, id.ToString());
    }

    /// <summary>callResBack [id] / giveUpResCastle [planet_id]: a mining fleet comes home (give-up hands over what it dug at once).</summary>
    public static Reply ResBack(Profile p, JsonObject m, bool giveNow = false)
    {
        if (m == null || T(m, "finished") == 1) return Reply.Fail("舰队已在返航中");
        StopMining(p, m, giveNow);
        TurnBack(p, m, Json.Now);
        return Reply.Of(1);
    }

    /// <summary>fastMarchTime [id, use]: use 1 (11003) or 2 (11004), plus 2 bought, halves the way left; 5 (12002) ends it.</summary>
    public static Reply SpeedUp(Profile p, JsonArray a)
    {
        var m = March(p, I(a, 0));
        if (m == null) return Reply.Fail("舰队已抵达");
        int use = I(a, 1);
        int item = use == 5 ? 12002 : use % 2 == 1 ? 11003 : 11004;
        if (Pay(p, item, use is 3 or 4 || use == 5 && FleetRules.ItemCount(p, 12002) == 0) is { } refusal) return Reply.Fail(refusal);
        long now = Json.Now;
        string key = T(m, "finished") == 1 ? "ts_end" : "ts_arrive";
        long left = Math.Max(0, T(m, key) - now), cut = use == 5 ? left : left / 2;
        m[key] = T(m, key) - cut;
        if (key == "ts_arrive") m["ts_end"] = T(m, "ts_end") - cut;
        p.Push(2015, m.ToJsonString(Json.Options));
        return Reply.Of(1);
    }

    /// <summary>Adds resources "id|count,..."; push sends the new totals (2019) when the client adds nothing itself.</summary>
    private static void Give(Profile p, string items, bool push = true)
    {
        foreach (var it in items.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => s.Split('|')))
        {
            string key = it[0] switch { "1" => "num_metal", "2" => "num_crystal", _ => "num_energy" };
            p.Res[key] = World.N(p.Res[key]) + int.Parse(it[1]);
        }
        if (push) p.Push(2019, $"{p.Res["num_metal"]},{p.Res["num_crystal"]},{p.Res["num_energy"]}");
    }

    /// <summary>Each second: marches arrive (pirates fall, mines are taken, cells held) and come home; the power follows the fights.</summary>
    private static void Tick()
    {
        Profile[] active;
        lock (Active) active = Active.ToArray();
        long now = Json.Now;
        foreach (var p in active)
            lock (p)
            {
                foreach (var m in p.Marches.OfType<JsonObject>().ToList())
                    try { Step(p, m, now); }
                    catch (Exception e) { Program.Log("world tick failed: " + e); }
                FleetRules.Power(p);
                if (p.Marches.Count == 0) lock (Active) Active.Remove(p);
            }
        List<int> due;
        lock (Groups) due = Groups.Where(g => T(g, "end_ts") <= now).Select(g => T(g, "gtid")).ToList();
        foreach (int gtid in due) GroupFight(gtid);
    }

    private static void Step(Profile p, JsonObject m, long now)
    {
        int type = T(m, "b_type"), target = T(m, "aim_pos");
        var cell = Find(target);
        if (type == 98)
        {
            // a kept commander's fleet lands: it raids the base, or turns back when the base has moved away
            if (now < T(m, "ts_arrive")) return;
            p.Marches.Remove(m);
            Helps.TryRemove((p, T(m, "id")), out _);
            if (cell?.Owner == p && Find(T(m, "ori_pos")) is { } raider) Program.Log(Raid(p, raider));
            p.Push(2016, $"{T(m, "id")},98");
            return;
        }
        if (T(m, "finished") == 1)
        {
            if (now < T(m, "ts_end")) return;
            string load;
            lock (Loads) Loads.Remove((p, T(m, "id")), out load);
            if (load != null) Give(p, load);
            var ids = Ids(m["ship_ids"]?.ToString() ?? "").ToHashSet();
            foreach (var s in p.Ships.OfType<JsonObject>().Where(s => ids.Contains(T(s, "ship_id")))) s["in_attack"] = 0;
            p.Marches.Remove(m);
            p.Push(2016, $"{T(m, "id")},{type}");
            p.Push(2040, "");
            return;
        }
        if (now < T(m, "ts_arrive")) return;
        if (type == 1)
        {
            // the pirate (cfg_monst 3001, one ship a level) fights the attack fleets and the report comes by mail; a win gives its drop
            if (cell is { Type: 201 } && Handlers.FightPirate(p, $"3001|{cell.Lv}", PirateDrop(cell)) is { battle: { } b } f)
            {
                bool won = (int)b["win"] == 1;
                p.Push(2013, p.AddBattleMail(won ? 350 : 360, cell, true, b, f.reportId, (string)b["rob_info"][0]["item"], "", now).ToJsonString(Json.Options));
                if (won)
                {
                    p.WildWinLv = Math.Max(p.WildWinLv, cell.Lv);
                    Give(p, "");
                    Remove(cell);
                    p.Push(2018, target.ToString());
                }
            }
            else if (cell is { Type: 10001 } && Profile.SpyReport(cell, 3) is var spy && spy["res"] is var res
                && Handlers.FightBase(p, spy["ship"].AsArray(), $"1|{res["num_metal"]},2|{res["num_crystal"]},3|{res["num_energy"]}") is { battle: { } w } g)
            {
                // the base's fleet as its scout report shows it fights them; a win takes what the report shows out of its store
                p.Push(2013, p.AddBattleMail((int)w["win"] == 1 ? 200 : 360, cell, true, w, g.reportId, (string)w["rob_info"][0]["item"], "", now).ToJsonString(Json.Options));
                if ((int)w["win"] == 1 && cell.Stock != null) cell.Stock = new JsonObject { ["num_metal"] = 0, ["num_crystal"] = 0, ["num_energy"] = 0 };
                Give(p, "");
            }
            TurnBack(p, m, now);
        }
        else if (type == 3)
        {
            lock (Cells)
                if (!Cells.ContainsKey(target)) Cells[target] = new Cell { Id = target, Type = -1, Owner = p };
                else if (Cells[target].Type == -1) Cells[target].Owner = p;
            p.Push(2048, $"{target},{p.Player["ustate"]},,0");
            TurnBack(p, m, now);
        }
        else if (cell is { Type: > 300 and < 400 } && (cell.Owner == null || cell.Owner == p))
        {
            if (cell.Owner == null)
            {
                cell.Owner = p;
                cell.MineStart = now;
                p.Push(2018, target.ToString());
            }
            if (now >= T(m, "ts_end")) { StopMining(p, m, false); TurnBack(p, m, now); }
        }
        else TurnBack(p, m, now);
    }

    /// <summary>getResCollectInfo [planet_id] -> P_ResHarvest; at most three mines at once.</summary>
    public static Reply ResInfo(Profile p, JsonArray a)
    {
        if (Find(I(a, 0)) is not { Type: > 300 and < 400 } c) return Reply.Fail("no such planet");
        int got = Mined(c), left = c.Res - got;
        long end = c.Owner == null ? 0 : c.MineStart + (long)c.Res * MineSeconds / c.MaxRes;
        return new JsonObject
        {
            ["ts_start"] = c.Owner == null ? 0 : c.MineStart, ["ts_end"] = end, ["res_count"] = left, ["max_count"] = c.MaxRes,
            ["ts_left"] = Math.Max(0, end - Json.Now), ["max_cqr"] = 3,
            ["cur_cqr"] = All().Count(x => x.Type is > 300 and < 400 && x.Owner == p), ["cur_get"] = got,
        };
    }

    // ---- neutral planets: the lord (Owner) of a planet held by his state harvests when its production (--produce) is done

    /// <summary>getCastleInfo [planet_id] -> P_NpcPlanetParams.</summary>
    public static JsonObject CastleInfo(Cell c) => new()
    {
        ["PlanetName2"] = c.Name, ["planet_name"] = c.Name, ["land_type"] = c.Type, ["land_lv"] = c.Lv, ["planet_id"] = c.Id,
        ["start_ts"] = (int)c.PrdcStart, ["ready_ts"] = c.Owner == null ? 0 : c.PrdcStart + PrdcSeconds,
        ["term_ts"] = c.Owner == null ? 0 : (int)(c.PrdcStart + Lord), ["svc_ts"] = (int)Json.Now, ["cqr_ts"] = (int)c.PrdcStart,
        ["drop"] = $"1|{5000 * c.Lv},2|{5000 * c.Lv}", ["need_item"] = "18|10", ["need_time"] = PrdcSeconds,
        ["rebuildItem"] = $"1|{10000 * c.Lv}", ["repairItem"] = $"1|{5000 * c.Lv}", ["rebuild"] = 0, ["goldbuild"] = 0,
        ["allleft"] = 100, ["nowleft"] = c.Def, ["ustate"] = c.State, ["cqr_uid"] = c.Owner?.Uid ?? c.State,
        ["uname"] = c.Owner?.Player["uname"]?.DeepClone() ?? "", ["isAtker"] = 0,
        ["in_elec"] = 0, ["can_elec"] = 1, ["elec_list"] = new JsonArray(), ["is_me_elec"] = 0,
    };

    private static bool Take(Profile p, string items)
    {
        var list = items.Split(',').Select(s => s.Split('|')).Select(s => (id: int.Parse(s[0]), n: int.Parse(s[1]))).ToList();
        string Key(int id) => id == 1 ? "num_metal" : id == 2 ? "num_crystal" : id == 3 ? "num_energy" : "uface";
        JsonObject Of(int id) => id <= 3 ? p.Res : p.Player;
        if (list.Any(x => World.N(Of(x.id)[Key(x.id)]) < x.n)) return false;
        foreach (var x in list) Of(x.id)[Key(x.id)] = World.N(Of(x.id)[Key(x.id)]) - x.n;
        return true;
    }

    /// <summary>What a chief's rank gives in a row of cfg_chief_rights (3 free lordships a day, 4 the base-war buff); 0 for none.</summary>
    private static int ChiefRight(Profile p, int id) => Config.Db.Query<ChiefRow>("select * from cfg_chief_rights where id = ?", id).FirstOrDefault() is { } r
        ? new[] { r.job0, r.job1, r.job2, r.job3, r.job4 }[(int)N(p.Player["uchief"])] : 0;

    /// <summary>Today's number, the day turning at midnight in UTC+8 (summons and free lordships are counted by it).</summary>
    private static long Today => (Json.Now + 8 * 3600) / 86400;

    /// <summary>The free lordships taken today (getDayCount.day_rebulid_castle_free).</summary>
    public static int FreeLords(Profile p)
    {
        long day = Today;
        if (p.FreeLordDay != day) { p.FreeLordDay = day; p.FreeLordCount = 0; }
        return p.FreeLordCount;
    }

    /// <summary>applyCityCastlelan [planet_id]: a commander of the holding state becomes lord for the planet's rebuild cost,
    /// a chief free while his rank's free lordships of the day last (as _D_Top_BeNpcPlanetLord shows it).</summary>
    public static Reply BeLord(Profile p, JsonArray a)
    {
        if (Find(I(a, 0)) is not { Type: > 1000 and < 2000 } c) return Reply.Fail("no such planet");
        if (c.State != (int)World.N(p.Player["ustate"])) return Reply.Fail("该天体不属于您的势力");
        if (c.Owner != null) return Reply.Fail("该天体已有领主");
        if (ChiefRight(p, 3) > FreeLords(p)) p.FreeLordCount++;
        else if (!Take(p, $"1|{10000 * c.Lv}")) return Reply.Fail("资源不足");
        c.Owner = p;
        c.PrdcStart = Json.Now;
        Changed(p, c.Id);
        return Reply.Of(1);
    }

    /// <summary>gainCqrCastle [planet_id] -> [1, {drop, cost}]: the lord takes a finished production for 10 honour (18), doubled,
    /// for twice the honour, by the plan item of the planet's level band (10051..10059, as the client's dialog names it).</summary>
    public static Reply Harvest(Profile p, JsonArray a)
    {
        if (Find(I(a, 0)) is not { Type: > 1000 and < 2000 } c || c.Owner != p) return Reply.Fail("您不是该天体的领主");
        if (Json.Now < c.PrdcStart + PrdcSeconds) return Reply.Fail("天体生产中");
        int plan = 10051 + new[] { 2, 5, 9, 12, 15, 19, 21, 25 }.Count(b => c.Lv > b);
        int k = FleetRules.ItemCount(p, plan) > 0 ? 2 : 1;
        if (!Take(p, $"18|{10 * k}")) return Reply.Fail("功勋不足");
        if (k == 2) FleetRules.AddItem(p, plan, -1);
        string drop = $"1|{5000 * c.Lv * k},2|{5000 * c.Lv * k}";
        Give(p, drop, false);
        c.PrdcStart = Json.Now;
        return Reply.Of(1, new JsonObject { ["drop"] = drop, ["cost"] = $"18|{10 * k}" + (k == 2 ? $",{plan}|1" : "") });
    }

    /// <summary>repairCity [planet_id] -> "18|10": the defence is mended for its metal and earns 10 honour.</summary>
    public static Reply Repair(Profile p, JsonArray a)
    {
        if (Find(I(a, 0)) is not { Type: > 1000 and < 2000 } c) return Reply.Fail("no such planet");
        if (c.Def >= 100) return Reply.Fail("该天体不需要修复");
        if (!Take(p, $"1|{5000 * c.Lv}")) return Reply.Fail("资源不足");
        c.Def = 100;
        p.Player["uface"] = World.N(p.Player["uface"]) + 10;
        return Reply.Of(1, "18|10");
    }

    /// <summary>P_GridInfo of a held centre-area cell.</summary>
    public static JsonObject Grid(Cell c) => new()
    {
        ["locked"] = 0, ["planet_id"] = c.Id, ["cqr_state"] = c.Owner?.Player["ustate"]?.DeepClone() ?? c.State, ["atk_state"] = "", ["protect_ts"] = 0,
    };

    // ---- kept commanders (console commands): a raid on an account's base, a fleet marching on it

    /// <summary>A kept commander's warship (cfg_monst): his fleet is one a level.</summary>
    private const int RaiderShip = 3002;

    /// <summary>
    /// A console command: "raid ACCOUNT" (the nearest kept commander raids the signed-in account's base now) or
    /// "march ACCOUNT" (his fleet sets out for it, pushed as 2015 with b_type 98, and raids on landing, 2016).
    /// </summary>
    public static string Command(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length != 2 || w[0] is not ("raid" or "march")) return "commands: raid ACCOUNT, march ACCOUNT";
        if (Profile.Named(w[1]) is not { Session: not null } p) return "not signed in: " + w[1];
        lock (p)
        {
            var c = Neighbour(p);
            if (w[0] == "raid") return Raid(p, c);
            int reach = Travel(c.Id, BaseId(p));
            long now = Json.Now;
            var m = new JsonObject
            {
                ["atk_uname"] = c.Name, ["id"] = p.NextMarchId++, ["b_type"] = 98, ["ori_pos"] = c.Id, ["aim_pos"] = BaseId(p),
                ["ts_start"] = now, ["ts_arrive"] = now + reach, ["ts_end"] = now + reach,
                ["ship_ids"] = string.Join(",", Enumerable.Repeat(RaiderShip, c.Lv)), ["finished"] = 0,
                ["atk_state"] = c.State, ["uid_atk"] = c.FakeUid, ["uid_def"] = p.Uid, ["gtid"] = 0,
            };
            SetOut(p, m);
            return $"{c.Name}'s fleet marches on {w[1]}, landing in {reach} s";
        }
    }

    /// <summary>getGroupInfoDetailByPos [planet_id] -> List&lt;P_PlanetWarInfo&gt;: the kept commanders' fleets marching on it
    /// (the account's base) with their troops (cfg_monst hp_max) and the base's fleets' troops; the defence has three backup
    /// calls a march (Helps).</summary>
    public static JsonArray Wars(Profile p, int id) => new JsonArray(p.Marches.OfType<JsonObject>().Where(m => T(m, "b_type") == 98 && T(m, "aim_pos") == id)
        .Select(m => (JsonNode)new JsonObject
        {
            ["gtid"] = T(m, "id"), ["tname"] = m["atk_uname"]?.DeepClone(), ["uid"] = T(m, "uid_atk"), ["ori_pos"] = T(m, "ori_pos"), ["aim_pos"] = id,
            ["planet_id"] = id, ["land_type"] = 10001, ["state"] = T(m, "atk_state"), ["def_state"] = p.Player["ustate"]?.DeepClone(),
            ["planet_name"] = p.Player["uname"]?.DeepClone(), ["atk_send_help"] = 0, ["def_send_help"] = Helps.GetValueOrDefault((p, T(m, "id")), 3),
            ["end_ts"] = T(m, "ts_end"), ["create_ts"] = T(m, "ts_start"),
            ["atk_soldier"] = Ids(m["ship_ids"]?.ToString() ?? "").Sum(s => Config.Db.ExecuteScalar<int>("select hp_max from cfg_monst where ship_id = ?", s)),
            ["def_soldier"] = p.Ships.OfType<JsonObject>().Where(s => T(s, "status") == 1 && T(s, "team_id") > 0).Sum(s => T(s, "hp")),
        }).ToArray());

    /// <summary>
    /// A kept commander's fleet fights the base's fleets as a pirate does (alone when none has soldiers). When they fall he
    /// robs what the warehouses do not keep (cfg_lv_store.store_max at their level), the base is blown to a free cell
    /// nearby (2034) and the robbed resources wait to be won back (2045). The report mail follows either way.
    /// </summary>
    private static string Raid(Profile p, Cell c)
    {
        var (fight, reportId) = Handlers.FightPirate(p, $"{RaiderShip}|{c.Lv}", "", true);
        bool held = (int)fight["win"] == 1;
        int at = BaseId(p);
        var lost = new List<string>();
        if (!held)
        {
            string[] keys = { "num_metal", "num_crystal", "num_energy" };
            for (int i = 0; i < 3; i++)
            {
                long lv = p.Buildings.Where(b => N(b["building_type"]) == 31 + i).Select(b => N(b["building_level"])).FirstOrDefault();
                long keep = Config.Db.ExecuteScalar<int>("select store_max from cfg_lv_store where store_type = ? and store_lv = ?", 31 + i, lv);
                if (N(p.Res[keys[i]]) > keep) { lost.Add($"{i + 1}|{N(p.Res[keys[i]]) - keep}"); p.Res[keys[i]] = keep; }
            }
            MoveBase(p, FreeNear(at, 3 + Random.Shared.Next(5)));
            p.Push(2034, BaseId(p).ToString());
            Give(p, "");
            p.RaidRobBack(string.Join(",", lost));
        }
        p.Push(2040, "");
        p.RaidMail(c, at, fight, reportId, held, string.Join(",", lost));
        return held ? $"{c.Name}'s raid on {p.Name} beaten off" : $"{c.Name} raided {p.Name}: lost {string.Join(",", lost)}, base blown to {BaseId(p)}";
    }

    // ---- summons: a chief calls up to five commanders to his sector for an hour, three times a day

    public static JsonObject SummonsInfo(Profile p)
    {
        long day = Today;
        if (p.SummonDay != day) { p.SummonDay = day; p.SummonCount = 0; }
        return new JsonObject { ["max_players"] = 5, ["do_count"] = p.SummonCount, ["max_times"] = 3, ["cost_items"] = "11000|1" };
    }

    /// <summary>acceptSummons [planet_id] -> the new base id: a free cell next to the calling base, in its area; once an account.</summary>
    public static Reply AcceptSummons(Profile p, JsonArray a)
    {
        if (Find(I(a, 0)) is not { Type: 10001 } c || c.SmsEnd < Json.Now || c.SmsCount <= 0) return Reply.Fail("召唤已结束");
        if (c.SmsUids.Contains(p.Uid)) return Reply.Fail("您已响应过本次召唤");
        var r = MoveBase(p, FreeNear(c.Id, 1, Area(c.Id)));
        if (r.Array[0]!.GetValue<int>() != 1) return r;
        c.SmsCount--;
        c.SmsUids.Add(p.Uid);
        return BaseId(p);
    }

    // ---- group battles: P_PlanetWarInfo in Groups; the battle starts at end_ts, when the fleets that joined arrive

    private static readonly List<JsonObject> Groups = new();
    private static int NextGtid = 1;

    /// <summary>The states with a group battle on the planet, "1,3" (P_WorldUnitInfo.atk_state).</summary>
    private static string AtkStates(int id) { lock (Groups) return string.Join(",", Groups.Where(g => T(g, "aim_pos") == id).Select(g => T(g, "state"))); }

    /// <summary>createAtkGroup [planet_id]: a commander of level 30 opens his state's battle on a neutral planet of another
    /// state; it starts after the preparation time of the planet's level (as _PlnDlg_Npc_enemy tells it; --prepare sets
    /// another), its garrison 1000 soldiers a level.</summary>
    public static Reply CreateGroup(Profile p, JsonArray a)
    {
        if (Find(I(a, 0)) is not { Type: > 1000 and < 2000 } c) return Reply.Fail("no such planet");
        int state = (int)N(p.Player["ustate"]);
        if (N(p.Player["ulevel"]) < 30) return Reply.Fail("指挥官先磨砺至30级，再发动战役吧");
        if (c.State == state) return Reply.Fail("该天体属于您的势力");
        if (AtkStates(c.Id).Split(',').Contains(state.ToString())) return Reply.Fail("已有同势力的指挥官对其发起了战役，您可以点击战役标识加入。");
        var minutes = new Dictionary<int, int> { [1] = 15, [2] = 15, [3] = 20, [5] = 20, [9] = 30, [11] = 20, [12] = 20, [13] = 30, [15] = 30, [19] = 40, [21] = 20, [22] = 30, [23] = 15, [29] = 15 };
        OpenGroup(p, c, Settings.Current.Prepare > 0 ? Settings.Current.Prepare : 60 * minutes.GetValueOrDefault(c.Lv, 60), 1000 * c.Lv);
        return Reply.Of(1);
    }

    /// <summary>A battle of the account's state on a planet (a neutral planet, or a base: its land type decides the war row's
    /// backup button), starting in the given seconds against a garrison of the given soldiers, the ships of a fleet already
    /// marching on it among the attackers.</summary>
    public static void OpenGroup(Profile p, Cell c, int seconds, int garrison, List<JsonObject> fleet = null)
    {
        long now = Json.Now;
        lock (Groups)
            Groups.Add(new JsonObject
            {
                ["gtid"] = NextGtid++, ["tname"] = p.Player["uname"]?.DeepClone(), ["uid"] = p.Uid, ["ori_pos"] = BaseId(p), ["aim_pos"] = c.Id,
                ["state"] = p.Player["ustate"]?.DeepClone(), ["create_ts"] = now, ["end_ts"] = now + seconds, ["stat"] = 0, ["g_type"] = 0,
                ["def_state"] = c.State, ["add_type"] = 0, ["planet_id"] = c.Id, ["land_lv"] = c.Lv, ["land_type"] = c.Type, ["planet_name"] = c.Name,
                ["planet_name2"] = c.Name, ["atk_ship_num"] = fleet?.Count ?? 0, ["def_ship_num"] = c.Lv, ["atk_soldier"] = fleet?.Sum(s => T(s, "hp")) ?? 0,
                ["def_soldier"] = garrison, ["atk_send_help"] = 3, ["def_send_help"] = 3,
            });
        Changed(p, c.Id);
    }

    /// <summary>The battle of this id; null once it has been fought.</summary>
    private static JsonObject Group(int gtid) { lock (Groups) return Groups.FirstOrDefault(x => T(x, "gtid") == gtid); }

    /// <summary>getGroupInfoDetailByPos [planet_id] -> List&lt;P_PlanetWarInfo&gt;.</summary>
    public static JsonArray GroupsAt(int id) { lock (Groups) return new JsonArray(Groups.Where(g => T(g, "aim_pos") == id).Select(g => g.DeepClone()).ToArray()); }

    /// <summary>addToGroup / addToDefGroup [gtid, teams]: the teams set out (free) to arrive when the battle starts; their
    /// ships and soldiers join the attackers' or the defenders' side. Teams whose way is longer than the time left are
    /// refused, as _D_FleetAction_base warns.</summary>
    public static Reply JoinGroup(Profile p, int gtid, string teams, string side)
    {
        var g = Group(gtid);
        if (g == null) return Reply.Fail("战役已结束");
        int home = BaseId(p), aim = T(g, "aim_pos");
        long now = Json.Now, arrive = T(g, "end_ts");
        if (now + Travel(home, aim) > arrive) return Reply.Fail("舰队航行时间超出，无法加入战斗");
        var ships = TeamShips(p, teams);
        if (ships.Count == 0) return Reply.Fail("请选择出征舰队");
        foreach (var s in ships) s["in_attack"] = 1;
        var march = new JsonObject
        {
            ["atk_uname"] = p.Player["uname"]?.DeepClone(), ["id"] = p.NextMarchId++, ["b_type"] = 2, ["ori_pos"] = home, ["aim_pos"] = aim,
            ["ts_start"] = now, ["ts_arrive"] = arrive, ["ts_end"] = arrive, ["ship_ids"] = string.Join(",", ships.Select(s => T(s, "ship_id"))),
            ["finished"] = 0, ["atk_state"] = p.Player["ustate"]?.DeepClone(), ["uid_atk"] = p.Uid, ["uid_def"] = 0, ["gtid"] = gtid,
        };
        SetOut(p, march);
        lock (Groups)
        {
            g[side + "_ship_num"] = T(g, side + "_ship_num") + ships.Count;
            g[side + "_soldier"] = T(g, side + "_soldier") + ships.Sum(s => T(s, "hp"));
        }
        return Reply.Of(1);
    }

    /// <summary>The battle at its start (each second's tick): more attacking soldiers than defending win and take a neutral
    /// planet for the attackers' state. Each account whose fleets joined gets the report by mail (2013: 240/250 on the
    /// attackers' side, 260/270 on the defenders'), the planet's cell is sent again (2018) and the fleets turn home when
    /// they arrive.</summary>
    private static void GroupFight(int gtid)
    {
        JsonObject g;
        lock (Groups) { g = Groups.FirstOrDefault(x => T(x, "gtid") == gtid); if (g != null) Groups.Remove(g); }
        if (g == null || Find(T(g, "aim_pos")) is not { } c) return;
        bool won = T(g, "atk_soldier") > T(g, "def_soldier");
        Profile[] active;
        lock (Active) active = Active.ToArray();
        var ships = new List<(Profile p, JsonObject ship, bool atk)>();
        foreach (var p in active)
            lock (p)
                foreach (var ids in p.Marches.OfType<JsonObject>().Where(m => T(m, "b_type") == 2 && T(m, "gtid") == gtid)
                    .Select(m => Ids(m["ship_ids"]?.ToString() ?? "").ToHashSet()).ToList())
                    ships.AddRange(p.Ships.OfType<JsonObject>().Where(s => ids.Contains(T(s, "ship_id")))
                        .Select(s => (p, s, N(p.Player["ustate"]) == T(g, "state"))));
        int garrison = T(g, "def_soldier") - ships.Where(x => !x.atk).Sum(x => T(x.ship, "hp"));
        var (battle, reportId) = Handlers.GroupReport(ships, garrison, Math.Max(1, c.Lv), won ? 1 : 0);
        var foe = new Cell { Id = T(g, "ori_pos"), Name = g["tname"]?.ToString() ?? "", State = T(g, "state"), FakeUid = T(g, "uid") };
        foreach (var (p, atk) in ships.Select(x => (x.p, x.atk)).Distinct())
            lock (p)
            {
                var mail = p.AddBattleMail(atk ? (won ? 240 : 250) : (won ? 270 : 260), atk ? c : foe, atk, battle, reportId, "", "", Json.Now);
                if (!atk) p.MailDetails[(int)mail["mid"]]["castle_id_def"] = c.Id;
                p.Push(2013, mail.ToJsonString(Json.Options));
            }
        if (won && c.Type is > 1000 and < 2000) { c.State = T(g, "state"); c.Owner = null; }
        if (ships.Select(x => x.p).Prepend(Profile.ByUid(T(g, "uid"))).FirstOrDefault(x => x?.Session != null) is { } by) Changed(by, c.Id);
    }

    /// <summary>searchEnableGroupBattle -> List&lt;P_WorldUnitInfo_sim&gt;: the planets where the account's state has a battle to join.</summary>
    public static JsonArray Battles(Profile p)
    {
        lock (Groups)
            return new JsonArray(Groups.Where(g => T(g, "state") == N(p.Player["ustate"])).Select(g =>
            {
                var o = Sim(T(g, "aim_pos"), Find(T(g, "aim_pos")));
                o["left_ts"] = T(g, "end_ts") - (int)Json.Now;
                return (JsonNode)o;
            }).ToArray());
    }

    /// <summary>The backup calls left to the defence of an account's base against a kept commander's march, by march (3 until one is sent).</summary>
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<(Profile, int), int> Helps = new();

    /// <summary>sendPlayGroupInfoToChat [gtid, note, 1 attacker | 2 defender]: a call for backup (mtype 28, or 27 to defend)
    /// in the faction channel, pointing at the planet; each side has three a battle, the defence of the base three a kept
    /// commander's march (its war row's gtid the march id, Wars).</summary>
    public static Reply CallBackup(Profile p, JsonArray a)
    {
        var w = I(a, 2) == 2 ? Wars(p, BaseId(p)).OfType<JsonObject>().FirstOrDefault(x => T(x, "gtid") == I(a, 0)) : null;
        var g = w ?? Group(I(a, 0));
        if (g == null) return Reply.Fail("战役已结束");
        string side = I(a, 2) == 2 ? "def" : "atk";
        if (T(g, side + "_send_help") <= 0) return Reply.Fail("本次战斗求援次数已用完");
        g[side + "_send_help"] = T(g, side + "_send_help") - 1;
        if (w != null) Helps[(p, I(a, 0))] = T(w, "def_send_help");
        var (x, y) = WorldArea.XY(T(g, "aim_pos"));
        string text = (side == "def" ? "Defend " : "Backup to attack ") + $"{g["planet_name"]} [{x},{y}]! " + S(a, 1);
        Chat.Post(p.Session?.Server, Chat.Message(p.Uid, p.Player, text, side == "def" ? 27 : 28, 1, (int)N(p.Player["ustate"]), 1, 0, "", T(g, "aim_pos")));
        return Reply.Of(1);
    }

    /// <summary>singsSummons [] uses item 11000, [0] / [1] buy it -> singSummonsData {desc, cost}.</summary>
    public static Reply Summon(Profile p, JsonArray a)
    {
        SummonsInfo(p);
        if (p.SummonCount >= 3) return Reply.Fail("今日召唤次数已用完");
        if (Pay(p, 11000, a.Count > 0) is { } refusal) return Reply.Fail(refusal);
        Ensure(p);
        if (Find(BaseId(p)) is { } c) { c.SmsCount = 5; c.SmsStart = Json.Now; c.SmsEnd = Json.Now + 3600; c.SmsUids.Clear(); }
        p.SummonCount++;
        return new JsonObject { ["desc"] = "召唤已发出", ["cost"] = a.Count > 0 ? Price(11000) : 0 };
    }
}
