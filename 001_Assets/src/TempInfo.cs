/*
 * Short-lived holding lists for ship and equipment data. Push appends, and Pop removes and returns
 * the first entry with a matching id, or null if there is none. P_GetRebelShip fills the ship
 * list. Entries that share an id come out in the order they were added.
 */
using System.Collections.Generic;
using System.Linq;
public class TempInfo : DataModel
{

    private List<P_ShipInfo> _listShipInfo = new List<P_ShipInfo>();
    private List<P_ShipEquip> _listEquipInfo = new List<P_ShipEquip>();

    public void PushShipInfo(P_ShipInfo data)
    {
        _listShipInfo.Add(data);
    }
    public P_ShipInfo PopShipInfo(int shipId)
    {
        P_ShipInfo ret = _listShipInfo.FirstOrDefault(d => d.ship_id == shipId);
        if (ret != null)
        {
            _listShipInfo.Remove(ret);
        }
        return ret;
    }

    public void PushEquipInfo(P_ShipEquip data)
    {
        _listEquipInfo.Add(data);
    }
    public P_ShipEquip PopEquipInfo(int id)
    {
        P_ShipEquip ret = _listEquipInfo.FirstOrDefault(d => d.id == id);
        if (ret != null)
        {
            _listEquipInfo.Remove(ret);
        }
        return ret;
    }
}
