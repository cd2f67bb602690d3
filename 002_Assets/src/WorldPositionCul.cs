/*
 * Static helpers that convert between packed planet ids, integer map coordinates and rotated scene
 * coordinates, plus two distance measures. Ids pack a position as 1000000 + x*1000 + y, and
 * PlanetId_to_WorldPos recovers x and y with division and modulo. The scene conversions subtract
 * an anchor or center and apply a diamond rotation scaled by COS and SIN. The ScenePos and
 * LocalPos methods apply the inverse rotation, so a round trip needs the same COS, SIN, anchor or
 * center, and unit size both ways.
 */
using UnityEngine;
public static class WorldPositionCul {
    /// <summary>
    /// Gives the squared perpendicular distance from point to the infinite line through the two
    /// line points, by Pythagoras: |vec1|² minus the squared length of vec1 projected on the line,
    /// with no square root taken.
    /// </summary>
    public static float DisPoint2Line_2(Vector3 point, Vector3 linePoint1, Vector3 linePoint2)
    {
        Vector3 vec1 = point - linePoint1;
        Vector3 vec2 = linePoint2 - linePoint1;
        Vector3 vecProj = Vector3.Project(vec1, vec2);
        // 平方
        float disPow2 = Mathf.Pow(Vector3.Magnitude(vec1), 2) - Mathf.Pow(Vector3.Magnitude(vecProj), 2);
        return (disPow2);
    }

    public static Vector2 PlanetId_to_WorldPos(int Cid) {
        // Cid / 1000 is already integer division. Example: 1012034 gives 1012, and 1012 % 1000
        // gives x = 12, while y = 34; the million offset is dropped by the modulo.
        return new Vector2() { x = (Mathf.FloorToInt(Cid / 1000)) % 1000, y = Cid % 1000 };
    }

    public static string PlanetId_to_WorldPos_String(int Cid)
    {
        var pos = PlanetId_to_WorldPos(Cid);
        return "[" + pos.x + "," + pos.y + "]";
    }

    public static int WorldPosToPlanetId(Vector2 pos) {
        //因为x y的范围存在0的情况,所以比远处1000000
        var id = 1000000 + (int)pos.x * 1000 + (int)pos.y;
        return id;
    }

    /// <summary>
    /// 世界坐标转游戏中坐标
    /// </summary>
    public static Vector2 WorldPosToScenePos(Vector2 itemPos, float COS, float SIN, Vector2 _anchor) {
        Vector2 _pos;
        _pos = new Vector2();
        float _x = itemPos.x - _anchor.x;
        float _y = itemPos.y - _anchor.y;
        // Forward rotation with dx, dy relative to the anchor: with COS = SIN = 1 and a zero
        // anchor, world (1, 0) maps to scene (1, -1).
        _pos.x = COS * (_x + _y);
        _pos.y = SIN * (-_x + _y);
        return _pos;
    }


    static public int GetAreaIndex(Vector2 pos) {

        // Splits coordinates into bands of 100 starting at 1, five bands per x step. Example:
        // (150, 320) gives 5*floor(149/100) + floor(319/100) = 5 + 3 = 8, while a coordinate of 0
        // falls into band -1.
        var area = (int)(5 * Mathf.Floor((pos.x - 1) / 100) + Mathf.Floor((pos.y - 1) / 100));
        return area;
    }

    static public int GetAreaIndex(int pos) {
        return GetAreaIndex(PlanetId_to_WorldPos(pos));
    }


    /// <summary>
    /// Same packing as WorldPosToPlanetId, but it takes ints, so no truncation happens.
    /// </summary>
    public static int XY_to_CastleId(int x, int y) {
        int cid = 1000000 + x * 1000 + y;
        return cid;
    }

    /// <summary>
    /// 把一个菱形坐标相对位移转换为网格中的
    /// </summary>
    static public Vector2 mathToMap_delta(Vector2 d, float COS, float SIN) {
        // Solves x = COS(a+b) and y = SIN(b-a) for a and b, which undoes the rotation for a
        // displacement without any anchor. Example: (1, -1) with COS = SIN = 1 gives (1, 0); a
        // zero COS or SIN yields infinities.
        return new Vector2() {
            x = 0.5f * (d.x / COS - d.y / SIN), y = 0.5f * (d.x / COS + d.y / SIN)
        };
    }





    /// <summary>
    /// 游戏中坐标转世界坐标
    /// </summary>
    public static Vector2 ScenePosToWorldPos(Vector2 scenePos, float COS, float SIN, Vector2 _anchor) {
        Vector2 _pos;
        _pos = new Vector2();
        float _x = scenePos.x;
        float _y = scenePos.y;
        // Exact inverse of WorldPosToScenePos, so feeding its result back with the same COS, SIN
        // and anchor returns the original scene position.
        _pos.x = (_x / COS - _y / SIN) / 2 + _anchor.x;
        _pos.y = (_x / COS + _y / SIN) / 2 + _anchor.y;
        return _pos;

    }
    /// <summary>
    /// 局部游戏坐标坐标转世界坐标
    /// </summary>
    /// <param name="_localPos">参考系中的局部游戏坐标</param>
    /// <param name="_centerPos">参考系中心坐标的World坐标</param>
    /// <param name="_unitSize">参考系整体缩放比，例如右面板缩放比为0.3</param>
    public static Vector2 LocalPosToWorldPos_Base(Vector2 _localPos,Vector2 _centerPos,float _unitSize, float COS, float SIN)
    {
        Vector2 _pos;
        _pos = new Vector2();
        float _x = _localPos.x;
        float _y = _localPos.y;
        // Inverse of WorldPosToScenePosBase: unitSize divides both terms, so a panel with a scale
        // of 0.3 maps a local offset to a world offset 1/0.3 times larger.
        _pos.x = (_x / (COS * _unitSize) - _y / (SIN * _unitSize)) / 2 + _centerPos.x;
        _pos.y = (_x / (COS * _unitSize) + _y / (SIN * _unitSize)) / 2 + _centerPos.y;
        return _pos;
    }
    /// <summary>
    /// 世界坐标转游戏中坐标(通用)
    /// </summary>
    /// <param name="center">参考系中心坐标的World坐标</param>
    /// <param name="unitSize">参考系整体缩放比，例如右面板缩放比为0.3</param>
    static public Vector2 WorldPosToScenePosBase(Vector2 itemPos,Vector2 center,float unitSize, float COS, float SIN)
    {
        Vector2 _pos;
        _pos = new Vector2();
        float _x = itemPos.x - center.x;
        float _y = itemPos.y - center.y;
        _pos.x = COS * unitSize * (_x + _y);
        _pos.y = SIN * unitSize * (-_x + _y);
        return _pos;
    }


    public static float GetPositionDistance(Vector2 a, Vector2 b) {
        // Chebyshev distance, the larger of the two axis differences: (3, 7) to (5, 2) gives
        // max(2, 5) = 5.
        return Mathf.Max(Mathf.Abs(a.x - b.x), Mathf.Abs(a.y - b.y));
    }
}
