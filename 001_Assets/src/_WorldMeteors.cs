/*
 * Populates the grid around the player's map position with pooled map units keyed by castle id.
 * Each cell gets a fixed level from a sine of its coordinates, and only cells with a level get an
 * object. Init fetches the two anchors and Start records the first position. CheckUpdate then
 * drops units out of range and spawns missing ones: meteors on the high anchor in a small window,
 * space buildings on the low anchor in a wider one.
 */
using System.Collections.Generic;

public class _WorldMeteors
{
    ObjectGroup Obj;
    [UnityEngine.SerializeField]
    UnityEngine.Transform _anchorLow;
    [UnityEngine.SerializeField]
    UnityEngine.Transform _anchorHigh;
    UnityEngine.Vector2 WorldPos;
    UnityEngine.Vector2 map_pos_old;
    /// <summary>
    /// Buildings are removed beyond 18 cells on either axis but spawned within 20; meteors are
    /// removed beyond 3 and spawned within 5.
    /// </summary>
    int _low_max_range = 18;
    int _low_limit_range = 20;
    int _high_max_range = 3;
    int _high_limit_range = 5;

    Dictionary<int, WorldMeteorMove> _itemList = new Dictionary<int, WorldMeteorMove>();
    Dictionary<int, WorldMeteorMove> _meteorList = new Dictionary<int, WorldMeteorMove>();

    public void Init(ObjectGroup obj)
    {
        Obj = obj;
        _anchorLow = Obj.Get<UnityEngine.Transform>("UnitAnchor_low");
        _anchorHigh = Obj.Get<UnityEngine.Transform>("UnitAnchor_high");
    }

    private int GetMeteorCode(int x, int y)
    {
        // The sine times 80, floored and made positive, falls in 0..80, and only 1..5 becomes a
        // level: sin 0.03 gives 2.4, which floors to level 2. x / y is integer division, so y must
        // be nonzero.
        int c = UnityEngine.Mathf.Abs(UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Sin(x * y + x / y) * 80));
        if (c > 5)
        {
            return 0;
        }
        else
        {
            return c;
        }
    }

    private int GetSpaceBuildingCode(int x, int y)
    {
        // Same formula scaled by 360, keeping 1..8: sin 0.02 gives 7.2, which is level 7.
        int c = UnityEngine.Mathf.Abs(UnityEngine.Mathf.FloorToInt(UnityEngine.Mathf.Sin(x * y + x / y) * 360));
        if (c > 8)
        {
            return 0;
        }
        else
        {
            return c;
        }
    }

    private void SetMeteor(int x, int y)
    {
        int lv = GetMeteorCode(x, y);
        if (lv > 0)
        {
            P_WorldUnitInfo info = new P_WorldUnitInfo();

            info.planet_id = WorldPositionCul.XY_to_CastleId(x, y);
            info.land_lv = lv;
            info.land_type = 13;
            // Both kinds use land_type 13 and a pooled meteor object, differing only in name,
            // anchor and dictionary. A null from the pool skips the cell, which is tried again on
            // the next CheckUpdate.
            info.planet_name = "meteor";
            UnityEngine.GameObject g = WorldObjPool.Inst.Get_WorldMeteor();
            if (g != null)
            {
                WorldMeteorMove m = new WorldMeteorMove();
                m.Init(g.GetComponent<ObjectGroup>());
                m.SetAnchor(_anchorHigh);
                m.SetMeter(info);
                _meteorList.Add(info.planet_id, m);
            }
        }
    }

    private void SetSpaceBuilding(int x, int y)
    {
        int lv = GetSpaceBuildingCode(x, y);
        if (lv > 0)
        {
            P_WorldUnitInfo info = new P_WorldUnitInfo();

            info.planet_id = WorldPositionCul.XY_to_CastleId(x, y);
            info.land_lv = lv;
            info.land_type = 13;
            info.planet_name = "building";
            UnityEngine.GameObject g = WorldObjPool.Inst.Get_WorldMeteor();
            if (g != null)
            {
                WorldMeteorMove m = new WorldMeteorMove();
                m.Init(g.GetComponent<ObjectGroup>());
                m.SetAnchor(_anchorLow);
                m.SetMeter(info);
                _itemList.Add(info.planet_id, m);
            }
        }
    }

    void CheckItemPos()
    {
        List<int> removeList = new List<int>();
        foreach (KeyValuePair<int, WorldMeteorMove> p in _itemList)
        {
            UnityEngine.Vector2 v = p.Value.GetWorldPos();
            // A unit is removed when either axis differs by more than the max range. Keys are
            // gathered first because the dictionary cannot change while it is being enumerated.
            if (UnityEngine.Mathf.Abs(v.x - WorldPos.x) > _low_max_range || UnityEngine.Mathf.Abs(v.y - WorldPos.y) > _low_max_range)
            {
                // Units whose id is 0 or below are never removed.
                if (p.Key > 0)
                {
                    removeList.Add(p.Key);
                }
            }
        }
        foreach (var item in removeList)
        {
            WorldMeteorMove m = _itemList[item];
            m.RmoveFromAnchor();
            _itemList.Remove(item);
        }
    }

    void CheckMeteorPos()
    {
        List<int> removeList = new List<int>();
        foreach (KeyValuePair<int, WorldMeteorMove> p in _meteorList)
        {
            UnityEngine.Vector2 v = p.Value.GetWorldPos();
            if (UnityEngine.Mathf.Abs(v.x - WorldPos.x) > _high_max_range || UnityEngine.Mathf.Abs(v.y - WorldPos.y) > _high_max_range)
            {
                if (p.Key > 0)
                {
                    removeList.Add(p.Key);
                }
            }
        }
        foreach (var item in removeList)
        {
            WorldMeteorMove m = _meteorList[item];
            m.RmoveFromAnchor();
            _meteorList.Remove(item);
        }
    }

    public void Start()
    {
        WorldPos = WorldPosition.Inst.Position();
    }
    public void CheckUpdate()
    {
        map_pos_old.x = WorldPos.x;
        map_pos_old.y = WorldPos.y;
        // The position is refreshed first, so both removal passes and both spawn windows use the
        // current cell.
        WorldPos = WorldPosition.Inst.Position();
        CheckItemPos();
        CheckMeteorPos();
        int c;
        for (int i = (int)WorldPos.x - _high_limit_range; i <= (int)WorldPos.x + _high_limit_range; i++)
        {
            for (int j = (int)WorldPos.y - _high_limit_range; j <= (int)WorldPos.y + _high_limit_range; j++)
            {
                // Only positive coordinates are filled, which also keeps j nonzero for the
                // division in the level functions.
                if (i > 0 && j > 0)
                {
                    c = WorldPositionCul.XY_to_CastleId(i, j);

                    // A cell counts as filled only with a non-null entry; level-0 cells are never
                    // stored, so they are recomputed on every call.
                    if (!_meteorList.ContainsKey(c) || _meteorList[c] == null)
                    {
                        SetMeteor(i, j);
                    }
                }
            }
        }
        for (int i = (int)WorldPos.x - _low_limit_range; i <= (int)WorldPos.x + _low_limit_range; i++)
        {
            for (int j = (int)WorldPos.y - _low_limit_range; j <= (int)WorldPos.y + _low_limit_range; j++)
            {
                if (i > 0 && j > 0)
                {
                    c = WorldPositionCul.XY_to_CastleId(i, j);
                    if (!_itemList.ContainsKey(c) || _itemList[c] == null)
                    {
                        SetSpaceBuilding(i, j);
                    }
                }
            }
        }
    }
}
