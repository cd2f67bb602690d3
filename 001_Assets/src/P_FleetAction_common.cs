/// <summary>
/// 星际飞行队列详细属性，兵员件中的一部分，现在世界组的需求
/// </summary>
public class P_FleetAction_common
{
		public string atk_uname;
		public int id;
		public int b_type;
		public int ori_pos;
		public int  aim_pos;
		public int ts_start;
		public int ts_end;
		public int ts_arrive;
		public string ship_ids;
		/// <summary>
		/// 1 marks the return leg, on which start and end planets swap and timings move to
		/// ts_arrive and ts_end.
		/// </summary>
		public int finished;
		public int atk_state;
		public int uid_atk;
		public int uid_def;
		public int gtid;
		
		public int GetState(){
			
			return atk_state;
		}
		
		/// <summary>
		/// Copies every field one by one; sharing ship_ids between copies is harmless because
		/// strings cannot change.
		/// </summary>
		public P_FleetAction_common Clone(){
			P_FleetAction_common p = new P_FleetAction_common();
			p.atk_uname = atk_uname;
			p.id = id;
			p.b_type = b_type;
			p.ori_pos = ori_pos;
			p.aim_pos = aim_pos;
			p.ts_start = ts_start;
			p.ts_end = ts_end;
			p.ts_arrive = ts_arrive;
			p.ship_ids = ship_ids;
			p.finished = finished;
			p.atk_state = atk_state;
			p.uid_atk = uid_atk;
			p.uid_def = uid_def;
			p.gtid = gtid;
			return p;
		}
		
		public string GetShips(){
			return ship_ids;
		}
		
		public int GetTgtUid(){
			return uid_def;
		}
		
		public int GetUid(){
			return uid_atk;
		}
		
		public int GetBattleType(){	
			return b_type;
		}
		
		/// <summary>
		/// On the return leg the fleet heads back to ori_pos, otherwise to aim_pos; GetStartCid
		/// mirrors this.
		/// </summary>
		public int GetEndCid(){
			if(finished == 1){
				return ori_pos;
			}else{
				return aim_pos;
			}
		}
		
		public UnityEngine.Vector2 GetEndPos(){
			return WorldPositionCul.PlanetId_to_WorldPos(GetEndCid());
		}
		
		public int GetStartTs(){
			if(finished == 0){ //0回城或出发,1回城
				return ts_start;
			}else{
				return ts_arrive;
			}
		}
		
		public int GetCreateTs(){
			return ts_start;
		}
		
		/// <summary>
		/// Outbound with ts_start &lt; ts_arrive &lt; ts_end gives ts_arrive, else the later of the
		/// two: start 100, arrive 200, end 300 gives 200 outbound and 300 when finished is 1.
		/// </summary>
		public int GetReachTs(){

			if(GetStu() < 1 && ts_end > ts_arrive && ts_arrive > ts_start)
			{
				return ts_arrive;
			}
			return System.Math.Max(ts_arrive, ts_end);
		}
		
		/// <summary>
		/// Types 98, 99 and 101 always end at ts_end; others end at ts_arrive outbound and ts_end
		/// on return.
		/// </summary>
		public int GetEndTs(){

			switch(b_type)
			{
			case 98:
			case 99:
			case 101:
				return ts_end;
			default:
				if(finished == 0)
				{
					return ts_arrive;
				}
				else
				{
					return ts_end;
				}
			}
		} 
		
		public int GetId(){
			return id;
		}
		
		/// <summary>
		/// Packs id and type into one key, e.g. id 12 with b_type 3 gives 123; keys stay unique
		/// only while b_type is below 10.
		/// </summary>
		public int GetIdCode(){
			return (id * 10 + b_type);
		}
		
		public int GetStartCid(){
			if(finished == 1){ //1回城
				return aim_pos;
			}else{
				return ori_pos;
			}
		}
		
		public UnityEngine.Vector2 GetStartPos(){
			return WorldPositionCul.PlanetId_to_WorldPos(GetStartCid());
		}
		
		public int GetStu(){
			return finished;
		}
		
		public void SetShips(string shipIds)
		{
			this.ship_ids = shipIds;
		}
}
