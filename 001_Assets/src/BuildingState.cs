public enum BuildingState
{
    /// <summary>
    /// The numbering runs in order through a building's lifecycle.
    /// </summary>
    Lock = 0,           //锁定状态
    Unlock = 1,         //解锁状态
    Constructing = 2,   //建造中
    UnderDelete = 3,    //拆除中
    Normal = 4,         //已建造状态
    Producing = 5,      //全部解锁状态（生产建筑）
}
