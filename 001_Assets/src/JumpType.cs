/// <summary>
/// 跳转方式
/// </summary>
public enum JumpType
{
    /// <summary>
    /// Values are consecutive from 0.
    /// </summary>
    ResMat = 0,
    ResCry = 1,
    ResEnergy = 2,
    Exploit = 3,    //功勋
    Soldier  = 4,   //士兵
    AF = 5,   //巡查骑士勋章
    Kr = 6,   //氪岩
    ResRobot = 7,   //采集机器人
    TechRobot = 8,   //实验机
}
