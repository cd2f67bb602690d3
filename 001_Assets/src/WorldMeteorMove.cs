/*
 * Shows one world-map meteor or building for a planet on a pooled object group. After `Init`
 * caches the child arrays, `SetMeter` places it near the planet's scene position with random
 * jitter and height, then turns on one child chosen by the land level. `Update` drifts the object
 * along x at a speed derived from that height. `RmoveFromAnchor` returns the object to the world
 * pool.
 */
using System;
using UnityEngine;

public class WorldMeteorMove
{
	private _WorldMeteor meteor;
	private ObjectGroup Obj;
	private GameObject[] _meteorList;
	private GameObject[] _buildingList;
	private Vector2 _planetPos;
	private P_WorldUnitInfo _planetInfo;
	private float randomSpeed;

	public Transform transform {
		get { return Obj.transform; }
	}

	public GameObject gameObject {
		get { return Obj.gameObject; }
	}

	public void Init (ObjectGroup obj)
	{
		Obj = obj;
		meteor = obj.gameObject.GetComponent<_WorldMeteor> ();
		_meteorList = meteor._meteorList;
		_buildingList = meteor._buildingList;
	}

	public void SetMeter (P_WorldUnitInfo planetInfo)
	{
		_planetInfo = planetInfo;
		_planetPos = WorldPositionCul.PlanetId_to_WorldPos (_planetInfo.planet_id);
		Vector2 nPos = WorldPosition.Inst.WorldPosToScenePos (_planetPos);
		// The random offset of up to 0.3 on each axis keeps several objects at one planet from
		// stacking exactly.
		setScenePos (nPos + new Vector2 (UnityEngine.Random.Range (-0.3f, 0.3f), UnityEngine.Random.Range (-0.3f, 0.3f)));

		for (int i = 0; i < _meteorList.Length; i++) {
			_meteorList [i].SetActive (false);
		}
		for (int i = 0; i < _buildingList.Length; i++) {
			_buildingList [i].SetActive (false);
		}
		if (_planetInfo.planet_name == "meteor") {
			// Meteors pick a child by land level clamped to 0..19 and other planets by land level
			// clamped to 0..7, so a level of 25 picks meteor 19 or building 7.
			int id = Mathf.Min (19, Mathf.Max (0, planetInfo.land_lv));
			_meteorList [id].SetActive (true);
			return;
		}
		int bid = Mathf.Min (7, Mathf.Max (0, planetInfo.land_lv));
		_buildingList [bid].SetActive (true);
	}

	/// <summary>
	/// 随机生成x，y坐标 
	/// </summary>
	/// <param name="newPos"></param>
	public void setScenePos (Vector2 newPos)
	{
		Vector3 pos;
		pos.x = newPos.x;
		pos.z = newPos.y;
		pos.y = 0;
		// `_planetInfo` must already be set, as `SetMeter` does. Meteors sink 3 to 50 units with
		// speed depth/10, from 0.3 to 5. Others sit at a height from -40 to 120 with speed
		// |height|/20, up to 6.
		if (_planetInfo.planet_name == "meteor") {
			float tmpy = UnityEngine.Random.Range (3.0f, 50f);
			pos.y = -tmpy;
			randomSpeed = tmpy / 10f;
		} else {
			float tmpy = UnityEngine.Random.Range (-40.0f, 120f);
			pos.y = tmpy;
			randomSpeed = Mathf.Abs (tmpy / 20f);
		}
		transform.localPosition = pos;
	}

	public void SetAnchor (Transform _anch)
	{
		transform.SetParent (_anch);
	}

	public Vector2 GetWorldPos ()
	{
		return _planetPos;
	}

	public void RmoveFromAnchor ()
	{
		WorldObjPool.Inst.Store_WorldMeteor (gameObject);
	}

	void Update ()
	{
		Vector3 pos = transform.localPosition;
		// The drift uses `Time.deltaTime`, so the x speed is in units per second.
		pos.x += randomSpeed * Time.deltaTime;
		transform.localPosition = pos;
	}

}
