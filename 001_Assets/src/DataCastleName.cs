/*
 * Holds the castle name rows set by Init and looks castles up by world coordinate with a linear
 * scan. Area names are cached lazily in a 25-slot array indexed by world_pos, which Init discards.
 * Any lookup before Init throws NullReferenceException.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataCastleName
{
    public List<cfg_npc_castle_name> Data { get; private set; }
    /// <summary>
    /// Built on first use; a later row with the same world_pos overwrites an earlier one.
    /// </summary>
    private string[] _areaNames;

    public string GetAreaName(int _areaIndex)
    {
        if(_areaNames == null)
        {
            InitAreaName();
        }
        // An index of 25 or more, or an empty slot, throws KeyNotFoundException. A negative index
        // throws IndexOutOfRangeException from the array access.
        if(_areaNames.Length > _areaIndex && _areaNames[_areaIndex] != null)
        {
            return _areaNames[_areaIndex];
        }
        else
        {
            throw new KeyNotFoundException("Can't find the area data, inedx = " + _areaIndex);
        }
    }

    public void Init(List<cfg_npc_castle_name> data)
    {
        Data = data;
        // Clearing the cache makes the next GetAreaName rebuild it from the new rows.
        _areaNames = null;
    }

    private void InitAreaName()
    {
        _areaNames = new string[25];
        foreach(var one in Data)
        {
            // A row with world_pos outside 0–24 throws IndexOutOfRangeException here, during the
            // first GetAreaName call.
            _areaNames[one.world_pos] = one.area_name;
        }
    }

    public cfg_npc_castle_name GetData(int posx, int posy)
    {
        cfg_npc_castle_name _data = null;
        for (int i = 0; i < Data.Count; i++)
        {
            cfg_npc_castle_name _temp = Data[i];
            // The first row whose computed position matches wins. For example, (130, 240) matches
            // world_pos 7 with pos_x 30 and pos_y 40. No match throws KeyNotFoundException.
            if (_temp.GetPos().x == posx && _temp.GetPos().y == posy)
            {
                _data = _temp;
                break;
            }
        }
        if (_data == null)
        {
            throw new KeyNotFoundException("Can't find the castle data, pos = " + posx + " " + posy);
        }
        return _data;
    }

    public string GetPlanetName(int planetId)
    {
        // WorldPositionCul supplies a Vector2; its coordinates are truncated to int before the
        // exact-position search.
        Vector2 pos = WorldPositionCul.PlanetId_to_WorldPos(planetId);
        return GetData((int)pos.x, (int)pos.y).planet_name;
    }

    public string GetPlanetName(int posx, int posy)
    {
        return GetData(posx, posy).planet_name;
    }
}
