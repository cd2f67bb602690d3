/*
 * Tracks one bag equipment entry and which ship slot wears it.
 */
using UnityEngine;

[System.Serializable]

public class P_EquipInBag
{
    public int model; //配置中的索引ID
    public int star;
    public int uship_id; //穿在某个船的insid
    public int uship_slot; //穿在船上的slot下标
    public int ue_id; //对应ue表的ID

    public EquipType e_id;

    public void PutOff()
    {
        uship_id = 0;
        uship_slot = 0;
    }

    public void PutOn(int shipGuid, int slotIndex)
    {
        uship_id = shipGuid;
        uship_slot = slotIndex;
    }

    /// <summary>
    /// A uship_id of 0, as set by PutOff, means not worn; any positive id means worn.
    /// </summary>
    public bool IsOn()
    {
        return uship_id > 0;
    }
}
