using System;
using System.Collections.Generic;

/// <summary>
/// Shipyard信息类
/// 对应协议GetShipYardInfo.
/// </summary>
[Serializable]
public class P_ShipYardInfo
{
    
    /// <summary>
    /// 玩家所有战船的List
    /// </summary>
    public List<P_ShipInfo> all_ships;

    //最大战船数
    public Int32 max_ships;

	//最大出航船队数
	public Int32 max_fleetCount;

}
