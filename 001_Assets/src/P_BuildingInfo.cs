/*
 * Holds one building's level, position, type, unlock flag and auto-processing priority.
 */
using UnityEngine;

[System.Serializable]

public class P_BuildingInfo
{
    public int building_level; //建筑等级
    public int building_pos;
    public int building_type;
    public int is_unlock;
    public int auto_seq; //自动处理的优先级
}
