/// <summary>
/// Integer constants for ship states and ship type ids; CityWall's 99 matches DataShip.IsCityWall.
/// </summary>
public class ShipStatus
{
    public const int StatusIdle = 0;
    public const int StatusAttack = 1;
    public const int StatusDef = 2;
}

public class ShipType
{
    public const int HuWei = 1, QuZhu = 2, XunYang = 3, ZhanLie = 4, HangMu = 5, CityWall = 99;
}
