/// <summary>
/// The building ids of BuildingTypes under the names the building screens use (several names
/// per id), plus the mine positions: mine n of a resource is at Unused*MineStart + n.
/// The names of the last line match no building of this game, so their cases never apply.
/// </summary>
public static class BuildingType
{
    public const int MetalMine = BuildingTypes.MetalField, 金属矿 = MetalMine, OreMacker = MetalMine;
    public const int CrystalMine = BuildingTypes.CrystalField, 晶体矿 = CrystalMine, CoinMaker = CrystalMine;
    public const int EnergyMine = BuildingTypes.EnergyField, 能源矿 = EnergyMine, PowerMaker = EnergyMine;
    public const int ResearchCenter = BuildingTypes.TechCenter, Laboratory = ResearchCenter;
    public const int ShipFactory = BuildingTypes.ShipFactory, Building_7 = ShipFactory;
    public const int Harbour = BuildingTypes.ShipYard, ShipYard = Harbour;
    public const int TradeShip = BuildingTypes.Shop;
    public const int CommandCenter = BuildingTypes.CommandCenter, CentralProcessor = CommandCenter;
    public const int Barrack1 = BuildingTypes.RobotFactory1, Factory1 = Barrack1;
    public const int Barrack2 = BuildingTypes.RobotFactory2, Factory2 = Barrack2;
    public const int Barrack3 = BuildingTypes.RobotFactory3, Factory3 = Barrack3;
    public const int WarpGate_24 = 24, WarpGate_25 = 25, WarpGate_26 = 26, WarpGate_27 = 27;
    public const int MaterialFactory = BuildingTypes.Workshop, PlugMat = MaterialFactory;
    public const int MetalWarehouse = BuildingTypes.MetalStorage, StoreOre = MetalWarehouse;
    public const int CrystalWarehouse = BuildingTypes.CrystalStorage, StoreCrystal = CrystalWarehouse;
    public const int EnergyWarehouse = BuildingTypes.EnergyStorage, StorePower = EnergyWarehouse;
    public const int UnusedMetalMineStart = 100, UnusedCrystalMineStart = 200, UnusedEnergyMineStart = 300;
    public const int OreMaker = -1, CrysMaker = -2, TechProgram = -3, AncientSite = -4, BattleMatrix = -5, TechLv = -6;
}
