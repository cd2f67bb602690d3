/// <summary>
/// 战斗类型枚举
/// </summary>
public enum FLEET_ACTION_TYPE
{
    /// <summary>
    /// Values are consecutive from 0.
    /// </summary>
    PIRATE = 0,//海盗
    PLANET = 1,//星球
    PLAYER = 2,//玩家
    DEFENSE = 3,//防守星球
    RES = 4,//资源区块
    GRID = 5,//军团据点
}
//编队舰队模式
public enum FLEET_MODE
{
    SINGLE = 0,//单船
    ENTIRE = 1,//整编
    AT_WILL = 2,//自由搭配
}

//表现特效
public enum GRID_EFFECT
{
    FLASH = 0,//闪烁
    VICTORY = 1,//胜利
    PROTECT = 2,//保护
}
