/*
 * Singleton holding the current world position, clamped to 1–500 on each axis, and an anchor fixed
 * at zero by Init. Coordinate conversions are passed to WorldPositionCul with the unit size scaled
 * by the configured cosine and sine. Area index lookups are computed from either the current
 * position or the player's castle id.
 */
using UnityEngine;

public class WorldPosition  {
	
	private static WorldPosition _inst;
	public static WorldPosition Inst {
		get {
			if(_inst == null){
				_inst = new WorldPosition();
				_inst.Init();
			}
			return _inst;
		}
	}

	private void Init(){
        _anchor = Vector2.zero;
        _position = Vector2.zero;
	}

    /// <summary>
    /// With UNIT_SIZE 19 these are 19 × 0.866 = 16.454 and 19 × 0.5 = 9.5, computed once when the
    /// instance is created.
    /// </summary>
    private float COS = WorldConfig.UNIT_SIZE * WorldConfig.COS;
    private float SIN = WorldConfig.UNIT_SIZE * WorldConfig.SIN;

    private Vector2 _anchor;      //中心行星的世界坐标
    private Vector2 _position;//(125,125)世界坐标，

    public Vector2 Position(){
        return _position;
    }
	
    //校正当前坐标
    public void SetPosition(Vector2 NewPos){//0-500
        // Each axis is clamped separately, e.g. (0, 620) becomes (1, 500), and the camera-move
        // event is broadcast afterwards.
        _position.x = Mathf.Max(1, Mathf.Min(500, NewPos.x));
        _position.y = Mathf.Max(1, Mathf.Min(500, NewPos.y));

        //刷新scrollview
        EventCenter.Instance.WorldCameraMove.Broadcast();

    }
    //根据行星ID跳转
    public void SetPosition(int NewCid) {
        SetPosition(WorldPositionCul.PlanetId_to_WorldPos(NewCid));
    }
    /// <summary>
    /// 转换为文本格式
    /// </summary>
    /// <returns></returns>
    public string Position_string() {
        // Coordinates are truncated, so (125.7, 3.2) becomes "125,3"; this string is sent with map
        // queries.
        return (int)_position.x + "," + (int)_position.y;
    }

    public Vector2 WorldPosToScenePos(Vector2 itemPos) {
        return WorldPositionCul.WorldPosToScenePos(itemPos, COS, SIN, _anchor);
    }

    public Vector2 ScenePosToWorldPos(Vector2 scenePos) {
        return WorldPositionCul.ScenePosToWorldPos(scenePos, COS, SIN, _anchor);
    }

    public Vector2 mathToMap_delta(Vector2 d) {
        return WorldPositionCul.mathToMap_delta(d,COS,SIN);
    }


    /// <summary>
    /// 获取用户的大区标识
    /// </summary>
    /// <returns></returns>
    public int GetPlayerAreaIndex() {
        return WorldPositionCul.GetAreaIndex(Uinfo.Instance.Player.Info.castle_id);
    }

    /// <summary>
    /// 获取当前位置的大区标识
    /// </summary>
    /// <returns></returns>
    public int GetNowAreaIndex() {
        // Converts the position to a planet id first and takes that id's area; WorldNetwork
        // compares the result with CENTER_AREA_INDEX.
        return WorldPositionCul.GetAreaIndex(WorldPositionCul.WorldPosToPlanetId(_position));
    }
    /// <summary>
    /// Unlike GetPlayerAreaIndex, this goes through the castle's world position instead of the id.
    /// </summary>
    public static int GetPlayerBaseAreaIndex(){
        Vector2 playerPlanetPos = WorldPositionCul.PlanetId_to_WorldPos(GetPlayerPlanetId());
        return WorldPositionCul.GetAreaIndex(playerPlanetPos);
    }

    public static int GetPlayerPlanetId() {
        return Uinfo.Instance.Player.Info.castle_id;
    }
}
