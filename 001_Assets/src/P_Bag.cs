/*
 * Holds bag contents: item and equipment lists plus the cell capacity.
 */
using LitJson;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]

public class P_Bag
{
    public List<P_ItemInBag> item;
    public List<P_EquipInBag> equip;

    public int max_cell;
}
