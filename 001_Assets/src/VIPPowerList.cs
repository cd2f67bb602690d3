/// <summary>
/// VIP shop function ids (VipShopInfo.IsFuncStart): the tech centre's research robot.
/// </summary>
public static class VIPPowerList
{
    public const int highRobotRes = 22;
}
