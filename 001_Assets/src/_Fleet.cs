/*
 * Shows one fleet movement on the world map: a ship model travelling from the source planet toward
 * the target, a route line coloured by ownership and, for fleets leaving the player's castle, a
 * target marker. InitObj binds the child objects and registers for per-frame updates. SetFleetInfo
 * then stores the action and calls SetActionInfo, which turns server times into Time.time values,
 * before it builds the ship models. Update moves the ship along the route using those times and
 * hides it once the action ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class _Fleet : IUpdate
{
    ObjectGroup Obj;
	int _fleetVer;
	Vector2 _target;
	Vector2 _mainland;
	int _bid;

	[SerializeField]
	Transform _ship;
	[SerializeField]
	Transform _effect;
	[SerializeField]
	_FleetLine[] _fleetline; //0 自己集结 1敌对 2联盟
	P_FleetAction_common _fleetInfo;
	Vector3 pstart;
	Vector3 pend;

	/// <summary>
	/// These times are on the Time.time clock and are converted in SetActionInfo.
	/// </summary>
	float _startTs;
	float _reachTs;
	float _endTs;
	/// <summary>
	/// Share of the route by which the ship stops short of the target.
	/// </summary>
	float _reachDs;
	
	GameObject _arrow;


    #region DragonObject
    public GameObject gameObject
    {
        get
        {
            // Null before InitObj. The transform property has no such check.
            return Obj == null ? null : Obj.gameObject;
        }
    }

    public Transform transform
    {
        get
        {
            return Obj.transform;
        }
    }

    public string name
    {
        get { return gameObject.name; }
    }

    public void InitObj(ObjectGroup obj)
    {
        Obj = obj;
        _ship = obj.Get<Transform>("ShipRoot");
        _effect = obj.Get<Transform>("EffectRoot");
        _fleetline = new _FleetLine[3];
        _fleetline[0] = obj.Get<_FleetLine>("line_firendly");
        _fleetline[1] = obj.Get<_FleetLine>("line_hostile");
        _fleetline[2] = obj.Get<_FleetLine>("line_group");
        
        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }
    #endregion

	public int Ver()
	{
		return _fleetVer;
	}
	public void SetVer(int ver)
	{
		_fleetVer = ver;
	}
	public void SetActionInfo(int tgt_cid,int src_cid,int bid,int battletype,int state,int uid)
	{
		_target = WorldPositionCul.PlanetId_to_WorldPos(tgt_cid);
		_mainland = WorldPositionCul.PlanetId_to_WorldPos(src_cid);
		_bid = bid;

		Vector2 mpos = WorldPosition.Inst.WorldPosToScenePos(_mainland);
		Vector2 tpos = WorldPosition.Inst.WorldPosToScenePos(_target);
		pstart = new Vector3(mpos.x,0,mpos.y);
		pend = new Vector3(tpos.x,0,tpos.y);
		gameObject.transform.localPosition = pstart;
		
		// Server timestamps are moved onto Time.time by the current offset: local = server − now +
		// Time.time. If the action started 30 s ago, _startTs = Time.time − 30, and _reachTs adds
		// the server travel time to that.
		long curTime = TimeManager.ServerTimestamp;
		_endTs = -curTime + _fleetInfo.GetEndTs() + Time.time; //战斗结束时间
		_startTs = _fleetInfo.GetStartTs()-curTime + Time.time;
		_reachTs = _fleetInfo.GetReachTs() - _fleetInfo.GetStartTs() + _startTs; //到达时间
		// Battle types 91–99 stop 0.8 units short and all others stop 0.18 units short, taken as a
		// share of the route and capped at 0.6. On a route 2 units long, 0.18 / 2 = 0.09, so the
		// ship halts at 91% of the way.
		if(battletype>90 && battletype<100)
			_reachDs = Mathf.Min( ( 0.8f * WorldConfig.UNIT_SIZE )/Vector3.Distance(pend,pstart),0.6f);
		else
			_reachDs = Mathf.Min( ( 0.18f * WorldConfig.UNIT_SIZE )/Vector3.Distance(pend,pstart),0.6f);
		if(_endTs > Time.time && battletype != 5)
			_ship.gameObject.SetActive(true);
		else
			_ship.gameObject.SetActive(false);
		int lineidx;
		// Route index 0 is for the player's own fleet, 2 for the same ustate as the player and 1
		// otherwise. Only the chosen route is shown.
		if(uid == User.Uid)
		{
			lineidx = 0;
		}
		else if(state == Uinfo.Instance.Player.Info.ustate)
		{
			lineidx = 2;
		}
		else
		{
			lineidx = 1;
		}
		for (int i = 0; i < _fleetline.Length; i++) {
			if(i == lineidx)
			{
				_fleetline[i].SetVisible(true);
				_fleetline[i].SetPath(pend,pstart);
			}
			else
				_fleetline[i].SetVisible(false);
		}
		// The marker is shown only for fleets leaving the player's castle and sits at the target
		// offset. Otherwise it goes back to the pool.
		if(src_cid == Uinfo.Instance.Player.Info.castle_id)//base
		{
			if(_arrow==null)
			{
				_arrow = WorldObjPool.Inst.Get_PlanetEffect ("Pfb_target_point");
			}
			_arrow.transform.SetParent(_effect);
			_arrow.transform.localPosition = pend-pstart;
		}
		else
		{
			if(_arrow!=null)
			{
				WorldObjPool.Inst.Store_EffectObj("Pfb_target_point",_arrow);
				_arrow = null;
			}
		}
	}
	void SetShipPfb_single(string ship_ids)
	{
		for (int i = 0; i < _shipPfbs.Count; i++) {
			UnityEngine.Object.Destroy(_shipPfbs[i]);
		}
		_shipPfbs.Clear();

		int sid,type,idx;
		List<int> tags = new List<int>(){0,0,0}; 
		foreach (string s in ship_ids.Split(',')) {
			sid = int.Parse(s);
			type = Cfg.Ship.GetShipType(sid);
			// Because idx is fixed at 1, only one slot is filled: the ship with the highest type
			// among ship_ids, the first one on ties, shown at the centre. ship_ids must be
			// comma-separated integers, or int.Parse throws.
			idx = 1;
            if (tags[idx] == 0)
            {
                tags[idx] = sid;
            }
            else if (type > Cfg.Ship.GetShipType(tags[idx]))
            {
                tags[idx] = sid;
            }            
		}
		int n = 0;
		for (int i = 0; i < tags.Count; i++) {
			if(tags[i]!=0)
			{
				int shipId = tags[i];
				GameObject ship = Cfg.Ship.GetShipObject4Show(shipId);
				ship.transform.SetParent(_ship);
				ship.transform.localPosition = Vector3.zero;
				ship.transform.localScale = Vector3.one;
				_shipPfbs.Add(ship);
				switch (n) {
				case 1:
					ship.transform.localPosition = new Vector3(3,0,-3);
					break;
				case 0:
					break;
				default:
					ship.transform.localPosition = new Vector3(-3,0,-3);
					break;
				}
				n++;
			}
		}
	}
	void SetShipPfb_team(string ship_ids)
	{
		for (int i = 0; i < _shipPfbs.Count; i++) {
			UnityEngine.Object.Destroy(_shipPfbs[i]);
		}
		_shipPfbs.Clear();
		
		int sid,type,idx;
		List<P_ShipInfo> ships = Uinfo.Instance.ShipYard.UsedShips;
		Dictionary<int,P_ShipInfo> sids = new Dictionary<int, P_ShipInfo>();
		// Only ships in the player's UsedShips count. A duplicate ship_id there makes Add throw.
		for (int i = 0; i < ships.Count; i++) {
			sids.Add(ships[i].ship_id,ships[i]);
		}
		List<int> tags = new List<int>(){0,0,0}; 
		foreach (string s in ship_ids.Split(',')) {
			sid = int.Parse(s);
			if(sids.ContainsKey(sid))
			{
				type = Cfg.Ship.GetShipType(sid);
				// team_id 1–3 picks the slot, and each team shows its highest-type ship. The first
				// ship shown sits at the centre, the second at (3,0,-3) and the third at
				// (-3,0,-3).
				idx = sids[sid].team_id-1;
				if (tags[idx] == 0)
				{
					tags[idx] = sid;
				}
				else if (type > Cfg.Ship.GetShipType(tags[idx]))
				{
					tags[idx] = sid;
				}   
			}
		}
		
		int n = 0;
		for (int i = 0; i < tags.Count; i++) {
			if(tags[i]!=0)
			{
				int shipId = tags[i];
				GameObject ship = Cfg.Ship.GetShipObject4Show(shipId);
				ship.transform.SetParent(_ship);
				ship.transform.localPosition = Vector3.zero;
				ship.transform.localScale = Vector3.one;
				_shipPfbs.Add(ship);
				switch (n) {
				case 1:
					ship.transform.localPosition = new Vector3(3,0,-3);
					break;
				case 0:
					break;
				default:
					ship.transform.localPosition = new Vector3(-3,0,-3);
					break;
				}
				n++;
			}
		}
	}
	
	public void SetFleetInfo(P_FleetAction_common p,int ver)
	{
		_fleetVer = ver;
		// SetActionInfo reads _fleetInfo, so it must be stored first. The player's own fleets show
		// one ship per team; other fleets show a single ship.
		_fleetInfo = p;
		if(_fleetInfo.GetBattleType()==5)
			DeleteShip();
		else
			_ship.gameObject.SetActive(true);
		SetActionInfo(_fleetInfo.GetEndCid(),_fleetInfo.GetStartCid(),_fleetInfo.GetId(),_fleetInfo.GetBattleType(),_fleetInfo.GetState(),_fleetInfo.uid_atk);
		if(p.uid_atk == User.Uid)
			SetShipPfb_team(p.ship_ids);
		else
			SetShipPfb_single(p.ship_ids);
	}
	
	
	private List<GameObject> _shipPfbs = new List<GameObject>();

	public P_FleetAction_common GetFleetInfo()
	{
		return _fleetInfo;
	}
	public int GetBid()
	{
		return _bid;
	}


	public void DeleteShip()
	{
		_ship.gameObject.SetActive(false);
	}

	public void Delete()
	{		
		transform.SetParent(null);
		gameObject.SetActive(false);
		DeleteShip();
		UnityEngine.Object.Destroy(gameObject);
	}

	public void Update()
	{
		float timestamp = Time.time;
		if(timestamp>_endTs)
		{
			DeleteShip();
			return ;
		}
		_ship.transform.LookAt( transform.position+pend - pstart );
		// Progress is (t − start) / (reach − start), clamped between 0 and 1 − _reachDs. With
		// start 0, reach 10 and t 5, the ship is halfway along the route.
		_ship.transform.localPosition = (pend - pstart) * Math.Max(0,Mathf.Min(1-_reachDs,(timestamp-_startTs)/(_reachTs-_startTs) ) ) ;
	}
}
