/*
 * Keeps the client's list of the player's farm resources and places each one on a free planet
 * around the player's castle. Server data arrives through GetUserFarmRes, which stamps a new
 * version and the earliest refresh time. RefreshClean rebuilds the list from that data, and
 * RefreshUpdate merges it in and drops entries whose stamp fell behind. ResetPosList builds a 7×7
 * grid of slots around the castle and marks blocked slots from a map query. Both paths are
 * asynchronous and both end in SetResPos, which does nothing until the list, the grid and the slot
 * states are all filled, so Init can start them in either order.
 */
using System.Collections.Generic;
using UnityEngine;

public class FarmResControl : DataModel
{
	int version;
	long refresh_ts;
	//值：开始时间-結束時間-刷新時間
	Dictionary<int ,P_FarmRes> _farmResList = new Dictionary<int, P_FarmRes>();
	Dictionary<Vector2,int> _enablePos = new Dictionary<Vector2, int>(); //0 未放置 1 禁用或已占用 >=2 已放置
	
	/// <summary>
	/// Round stamp for the next DoResPos pass. It starts at 2 so stamps never clash with slot
	/// states 0 and 1. SetResPos increments it every pass, so slots stamped in an earlier pass
	/// count as free again.
	/// </summary>
	private int DoRound =2;
	private List<Vector2> _posList = new List<Vector2>();
	/// <summary>
	/// Offsets from the castle, ordered by ring: entries 0–7 form the ring at distance 1, entries
	/// 8–23 the ring at distance 2 and entries 24–47 the ring at distance 3, which covers the whole
	/// 7×7 square minus its centre. DoResPos depends on this order when it picks a ring for each
	/// resource.
	/// </summary>
	private static List<Vector2> _posDelta = new List<Vector2>(){
		new Vector2(1,-1),new Vector2(-1,1),new Vector2(0,-1),new Vector2(0,1),new Vector2(1,0),new Vector2(-1,0),new Vector2(1,1),new Vector2(-1,-1),new Vector2(0,-2),new Vector2(1,-2),
		new Vector2(2,-2),new Vector2(2,-1),new Vector2(2,0),new Vector2(-2,0),new Vector2(-2,1),new Vector2(-2,2),new Vector2(-1,2),new Vector2(0,2),new Vector2(-1,-2),new Vector2(1,2),
		new Vector2(-2,-1),new Vector2(2,1),new Vector2(-2,-2),new Vector2(2,2),new Vector2(3,-3),new Vector2(2,-3),new Vector2(3,-2),new Vector2(3,-1), new Vector2(1,-3),
		new Vector2(-3,3),new Vector2(-3,2),new Vector2(-2,3),new Vector2(-1,3),new Vector2(-3,1),new Vector2(-3,0),new Vector2(0,3),new Vector2(0,-3),new Vector2(3,0),new Vector2(-3,-1), 
		new Vector2(1,3),new Vector2(-1,-3),new Vector2(3,1),new Vector2(-3,-2), new Vector2(2,3),new Vector2(-2,-3),new Vector2(3,2),new Vector2(-3,-3), new Vector2(3,3),
	};
	
	/// <summary>
	/// Starts both asynchronous loads. The listeners rebuild the grid when the base moves and
	/// refresh the list on push code 2054 or once the earliest refresh time is reached.
	/// </summary>
	public void Init()
	{
		RefreshClean (null);	
		ResetPosList();	
		EventCenter.Instance.BaseMoveByAtk.AddListener (() => {
			ResetPosList();	
		});
		EventCenter.Instance.MovePlanet.AddListener ((data,data2) => {
			ResetPosList();	
		});
		EventCenter.Instance.Push.AddListener ((code,data) => {
			if(code == 2054)
			{
				RefreshUpdate(null); //开采
			}
		});
		TimeManager.Instance.TimePassSecond += 
		delegate(long time) {
			// Zero means no refresh time is pending. Once that time has passed, a reload is
			// requested every second until a response resets refresh_ts.
			if(refresh_ts>0)
			{
				int tscale = (int)(refresh_ts - time);
				if(tscale<=0)
					RefreshUpdate(null); //检测刷新
			}
				
		};
	}
	public Dictionary<int ,P_FarmRes> GetResList()
	{
		return _farmResList;
	}
	
	/// <summary>
	/// Returns null when the id is not in the list.
	/// </summary>
	public P_FarmRes GetResInfo(int id)
	{
		P_FarmRes info;
		_farmResList.TryGetValue(id,out info);
		return info;
	}
	/*刷新id资源
	 * */
	public void RefreshId(int id,System.Action<P_FarmRes> callback= null)
	{
		// Reloads the whole list but only touches entry id. If the server still returns it, the
		// new object replaces the stored one and keeps the stored slot; otherwise the entry is
		// removed. Listeners get the planet id in both cases.
		GetUserFarmRes(delegate(List<P_FarmRes> data) {
			foreach (P_FarmRes p in data) {
				if(p.id == id)
				{
					p.pos = _farmResList[id].pos;
					p.planet_id = _farmResList[id].planet_id;
					_farmResList[id] = p;
					if(callback!=null)
						callback(_farmResList[id]);
					EventCenter.Instance.WorldUpdatePosition.Broadcast(_farmResList[id].planet_id);
					return;
				}
			}
			if(_farmResList.ContainsKey(id))
			{
				// The broadcast runs before Remove so that planet_id can still be read.
				EventCenter.Instance.WorldUpdatePosition.Broadcast(_farmResList[id].planet_id);
				_farmResList.Remove(id);
			}
			
		});
	}
	
	/// <summary>
	/// True when the current world view position is less than 7 units from the castle on both axes.
	/// Refreshes use this to skip the redraw broadcast when the view is elsewhere.
	/// </summary>
	public bool CheckWorldNeedUpdate()
	{
		bool needUpdate=false;
		Vector2 planetPos = WorldPositionCul.PlanetId_to_WorldPos(Uinfo.Instance.Player.Info.castle_id);
		if (
		    (Mathf.Abs(WorldPosition.Inst.Position().x - planetPos.x)<7) &&
		    (Mathf.Abs(WorldPosition.Inst.Position().y - planetPos.y)<7) )
			{
				needUpdate = true;
			}
		return needUpdate;
	}

	/// <summary>
	/// Merges a reload. Entries with the same id and status keep the stored object and only take
	/// the new version; changed entries are replaced but keep their old slot; new entries are
	/// added. Anything still on an older version, including entries now filtered out for status 2,
	/// is removed afterwards. A removal on its own does not set needUpdate.
	/// </summary>
	public void RefreshUpdate(System.Action callback)
	{		
		bool needUpdate = false;
		GetUserFarmRes(delegate(List<P_FarmRes> data) {
			foreach (P_FarmRes p in data) {
				if(_farmResList.ContainsKey(p.id))
				{
					if(p.IsSame(_farmResList[p.id]))
						_farmResList[p.id].ver = version;
					else
					{
						p.pos = _farmResList[p.id].pos;
						p.planet_id = _farmResList[p.id].planet_id;
						_farmResList[p.id] = p;
						needUpdate = true;
					}
				}
				else
				{
					_farmResList.Add(p.id,p);
					needUpdate =true;
				}
			}
			// Ids are collected first because a Dictionary cannot be changed while it is being
			// enumerated.
			List<int> ids = new List<int>();
			foreach (KeyValuePair<int,P_FarmRes> pair in _farmResList) {
				if(pair.Value.ver<version)
					ids.Add(pair.Key);
			}
			foreach (int i in ids) {
				_farmResList.Remove(i);
			}
			SetResPos();
			if(needUpdate && CheckWorldNeedUpdate())
				EventCenter.Instance.WorldUpdatePosition.Broadcast(0);
			if(callback!=null)
				callback ();
		});
	}

	public void RefreshClean(System.Action callback)
	{
		GetUserFarmRes(delegate(List<P_FarmRes> data) {
			// Replaces the list outright, skipping ids of 0 or below and keeping only the first of
			// any duplicate id.
			_farmResList.Clear();
			foreach (P_FarmRes p in data) {
				if(p.id > 0 && !_farmResList.ContainsKey(p.id))
					_farmResList.Add(p.id,p);
			}
			SetResPos();
				
			if(CheckWorldNeedUpdate())
				EventCenter.Instance.WorldUpdatePosition.Broadcast(0);
			if(callback!=null)
				callback ();
		});
	}

	/// <summary>
	/// Every response raises version, stamps each entry with it and sets refresh_ts from the
	/// returned entries, status 2 included. Only entries whose status is not 2 are passed on.
	/// </summary>
	private void GetUserFarmRes(System.Action<List<P_FarmRes>> callback)
	{
		Rpc.Send<List<P_FarmRes>>("getUserTerrain", null,(List<P_FarmRes> data)=>{
			version ++;
			refresh_ts = 0;
			List<P_FarmRes> resData = new List<P_FarmRes>();
			foreach (P_FarmRes p in data) {
				p.ver = version;
				if(refresh_ts == 0 || refresh_ts>p.refresh_ts)
					refresh_ts = p.refresh_ts;
				if(p.status != 2)
					resData.Add(p);
			}
			callback(resData);
		});
	}
	
	/// <summary>
	/// Clears the slot of every resource and places it again. id % 3 picks the ring: 0 gives slots
	/// 0–7, 1 gives slots 8–23 and any other value gives slots 24–47. resid picks the start slot
	/// inside that ring: center = start + ceil(sqrt(resid³)) % range. For resid 4 and id 7:
	/// sqrt(64) = 8, 8 % 16 = 8, so center = 8 + 8 = 16. The search then tries center+i and
	/// center−i for i = 0, 1, 2 and so on.
	/// </summary>
	void DoResPos(int round)
	{
		foreach (KeyValuePair<int,P_FarmRes> pair in _farmResList) {
			P_FarmRes p = pair.Value;
			JDDebug.Dump(p,"DoResPos.res");
			p.pos = Vector2.zero;
			p.planet_id = 0;
			int start,center,range;
			switch(p.id%3)
			{
			case 0: start = 0;range= 8;break;
			case 1: start = 8;range=16;break;
			default: start = 24;range=24;break;
			}
			center = start+Mathf.CeilToInt(Mathf.Sqrt(Mathf.Pow(p.resid,3)))%range;
			JDDebug.Dump(center,"");
			int i=0;
			do
			{
				if(center+i < _posList.Count)
				{
					Vector2 newPos = _posList[center+i];
					JDDebug.Dump(newPos);
					// A slot is free when it is not blocked (1) and carries no stamp from this
					// round. Stamps from earlier passes are lower, so those slots are free again.
					if(_enablePos[newPos] != 1 && _enablePos[newPos]<round)
					{
						_enablePos[newPos] = round;
						p.pos = newPos;
						p.planet_id = WorldPositionCul.WorldPosToPlanetId(p.pos);
						break;
					}
				}
				if( center-i >= 0)
				{
					Vector2 newPos = _posList[center-i];
					if(_enablePos[newPos] != 1 && _enablePos[newPos]<round)
					{
						_enablePos[newPos] = round;
						p.pos = newPos;
						p.planet_id = WorldPositionCul.WorldPosToPlanetId(p.pos);
						break;
					}
				}
				i++;
			}while(center+i <= _posDelta.Count && center-i >= 0);
			
			JDDebug.Dump(p,"DoResPos.respos");
		}
		round ++;
	}
	
	
	void SetResPos()
	{
		// Called after each asynchronous load and returns early until the other load has filled
		// its part.
		if(_farmResList.Count==0 || _posList.Count==0 || _enablePos.Count==0)
			return;
		JDDebug.Dump(_enablePos);
		JDDebug.Dump(_posList);
		DoResPos(DoRound++);
	}

	public void ResetPosList()
	{
		_posList = new List<Vector2>();
		int base_id = Uinfo.Instance.Player.Info.castle_id;
		Vector2 pos = WorldPositionCul.PlanetId_to_WorldPos(base_id);
		int ux,uy;
		string pids=null;
		_enablePos = new Dictionary<Vector2, int>();
		int playerAreaIndex = WorldPosition.Inst.GetPlayerAreaIndex();
		for (int i = 0; i < _posDelta.Count; i++) {
			Vector2 point = _posDelta[i];
			ux = (int)(pos.x+point.x);
			uy = (int)(pos.y+point.y);
			_posList.Add(new Vector2(ux,uy));
			// Slots outside the player's area are blocked. Slots inside start free, and their
			// planet ids are gathered, newest first, into a comma list for the map query.
			if(WorldPositionCul.GetAreaIndex(new Vector2(ux,uy))==playerAreaIndex)
			{
				_enablePos.Add(new Vector2(ux,uy),0);
				int pid = WorldPositionCul.WorldPosToPlanetId(new Vector2(ux,uy));
				if(pids ==null)
					pids=pid.ToString();
				else
					pids = pid+","+pids;
			}
			else
				_enablePos.Add(new Vector2(ux,uy),1); //禁用
		}		
		// Every grid position on which the map reports a unit is blocked, and the resources are
		// then placed again against the updated grid.
		WorldNetwork.Inst.std_getLocalMapByPos( pids, false, delegate(List<P_WorldUnitInfo> data, System.Action data2) {
			foreach (P_WorldUnitInfo p in data) {
				if(_enablePos.ContainsKey(p.getPos()))
					_enablePos[p.getPos()] = 1;
			}
			SetResPos();
		});
	}
	
	/// <summary>
	/// True when the planet lies outside the grid or its slot is blocked. Slots stamped by DoResPos
	/// count as open.
	/// </summary>
	public bool CheckPosition(int id)
	{
		Vector2 tar = WorldPositionCul.PlanetId_to_WorldPos(id);
		return !_enablePos.ContainsKey(tar) || _enablePos[tar]==1;
	}
	
	public void SetPosition(int id,bool exist)
	{
		// When exist is true the slot is reset to 0. When it is false the slot is blocked, and any
		// resource on that planet moves to the first slot with state 0, in the dictionary's
		// enumeration order, whose planet no resource uses. Slots stamped 2 or higher are not
		// candidates. With no candidate the resource is left at zero.
		Vector2 pos = WorldPositionCul.PlanetId_to_WorldPos(id);	
		P_FarmRes p=null;
		//需要更多设定坐标操作则有坐标变化时调用此函数
		foreach(KeyValuePair<int ,P_FarmRes> pair in _farmResList)
		{
			if(pair.Value.planet_id == id && !exist)
			{
				p = pair.Value;
				break;
			}
		}
		if(_enablePos.ContainsKey(pos))
		{
			if(exist)
				_enablePos[pos]=0; //占位
			else
				_enablePos[pos] = 1;
		}
		if(p!=null)
		{
			p.pos = Vector2.zero;
			p.planet_id = 0;
			bool iskp = true;
			//search loop
			foreach(KeyValuePair<Vector2 ,int> pair in _enablePos)
			{
				if(pair.Value == 0)
				{
					int nplanetId = WorldPositionCul.WorldPosToPlanetId(pair.Key);
					iskp = true;
					foreach (KeyValuePair<int,P_FarmRes> pair2 in _farmResList) {
						if(pair2.Value.planet_id == nplanetId)
						{
							iskp = false;
							break;
						}
					}
					if(iskp)
					{
						p.pos = pair.Key;
						p.planet_id = nplanetId;
						break;
					}
					
				}
			}
		}
	}
	public void DebugAll()
	{
		// Each dump is tagged with Time.time so that successive dumps can be told apart.
		float time = Time.time;
		JDDebug.Dump(_enablePos,"_enablePos"+time);
		JDDebug.Dump(_farmResList,"_farmResList"+time);
	}
};
