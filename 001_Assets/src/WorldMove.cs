/*
 * Moves the world map's view position each frame, either by easing toward a target scroll position
 * or by a decaying drag slide. `Update` first takes a new target from `WorldTrigger`, then works
 * out at most one step, from the scroll or else from inertia. `Move` clamps the step to the
 * current area and applies it through `WorldPosition` and `_World.MoveWorld`. `Init` must run
 * first so the object is registered for updates.
 */
using UnityEngine;

/// <summary>
/// World move to target, and other actions sent by this script
/// </summary>
public class WorldMove:IUpdate
{
	private _World myWorld;
	private Vector2 move_startPos;
	private Vector2 move_target;
	private Vector2 inertia_speed;
	private bool move_to;
	private bool inertia_state;
	private float inertia_ts;
	private float delta_time;
	public int AreaIndex;
	public Vector2 areaCenter;
	private float _scrollTime = 0.5f;//达到点击星球的移动时间
	private float slideTime = 1.2f; //滑动漂移时间

	public void Init (_World world)
	{
		myWorld = world;
		init ();
		initInertiaState ();
		//注册更新（将WorldMove类对象放入更新管理集合）
		JDBehaviourManager.RegisterUpdateBehaviour (this);
	}

	void init ()
	{
		move_to = false;
		move_target = new Vector2 () { x = 1, y = 1 };
	}

	void initInertiaState ()
	{
		inertia_state = false;
		inertia_ts = Time.time;
		inertia_speed = new Vector2 () { x = 0, y = 0 };
	}

	public bool hasInertia ()
	{
		return inertia_state;
	}

	public void Freeze ()
	{
		inertia_state = false;
		move_to = false;
	}

	public void setInertiaState (bool state, Vector2 speed)
	{
		inertia_state = state;
		inertia_speed = speed;
		inertia_ts = Time.time;
	}

	void ScrollToPos (Vector2 tgtPos)
	{
		Freeze ();
		float x2 = tgtPos.x;
		float y2 = tgtPos.y;
		//限定目标点的边界约束条件
		float x1 = (Mathf.Ceil (WorldPosition.Inst.Position ().x / 100f) - 1) * 100f + 50.5f;
		float y1 = (Mathf.Ceil (WorldPosition.Inst.Position ().y / 100f) - 1) * 100f + 50.5f;
		if (Mathf.Abs (x2 - x1) <= 49.5f && Mathf.Abs (y2 - y1) <= 49.5f) {
			move_startPos.x = WorldPosition.Inst.Position ().x;
			move_startPos.y = WorldPosition.Inst.Position ().y;
			move_target.x = x2;
			move_target.y = y2;
			move_to = true;
		}

		_scrollTime = WorldTrigger.Inst.GetscrollTime ();
	}


	const float P_SIZE = 0.001f;							// Translation at the final step

	public void Update ()//本帧真正的地图移动点只有 1 个，使用 if 判断
	{		
		//处理滚动状态
		if (WorldTrigger.Inst.CheckNextTargetPos_scroll ()) {
			ScrollToPos (WorldPositionCul.PlanetId_to_WorldPos (WorldTrigger.Inst.GetNextTargetPos_scroll ()));
		}
		//initialize
		float xdiff = 0;
		float ydiff = 0;
		//处理滑动状态
		if (move_to) {//目标移动状态
			// Each frame moves a share `deltaTime / _scrollTime` of the remaining distance, which
			// slows the move as it nears the target. With 10 units left, a delta of 0.05 and a
			// scroll time of 0.5, the step is 1. Steps are clamped so they never overshoot.
			delta_time = Time.deltaTime;

			float nx = WorldPosition.Inst.Position ().x;
			float ny = WorldPosition.Inst.Position ().y;
			Vector2 dS = move_target - WorldPosition.Inst.Position ();						
			//结束
			if (Mathf.Abs (dS.x) < P_SIZE  && Mathf.Abs (dS.y) < P_SIZE ) {
				move_to = false;
			} else {
				float x2 = move_target.x;
				xdiff = (x2 - nx) * (delta_time / _scrollTime);
				float y2 = move_target.y;
				ydiff = (y2 - ny) * (delta_time / _scrollTime);	

				if (Mathf.Abs (xdiff) > Mathf.Abs (dS.x)) {
					xdiff = dS.x;
				}
				if (Mathf.Abs (ydiff) > Mathf.Abs (dS.y)) {
					ydiff = dS.y;
				}
			}
		} else if (inertia_state) {//漂移状态
			float tDelta = Time.time - inertia_ts;
			if (tDelta < slideTime) {
				// The slide moves against the recorded speed and shrinks linearly to zero over
				// `slideTime`. It is not scaled by frame time, so the distance per frame does not
				// depend on the frame rate.
				xdiff = -inertia_speed.x * (1 - tDelta / slideTime);
				ydiff = -inertia_speed.y * (1 - tDelta / slideTime);
			} else {
				inertia_state = false;
			}
		} 
		//空闲&移动
		if (xdiff != 0 || ydiff != 0) {
			Move (new Vector2 () { x = xdiff, y = ydiff });
		}
	}

	public GameObject gameObject {
		get{ return myWorld.GetGameObject ();}
	}

	public void Move (Vector2 dxy)
	{
		//计算坐标,在当前坐标基础上加上xy方向上的移动量
		AreaIndex = WorldPositionCul.GetAreaIndex (WorldPosition.Inst.Position ());
		areaCenter = WorldPositionCul.PlanetId_to_WorldPos (WorldUtils.GetAreaCenterPlanetId (AreaIndex));
		// The position is limited to center - 49 through center + 50 of the current area. The
		// center is truncated to an int first.
		int maxX = (int)areaCenter.x + 50;
		int maxY = (int)areaCenter.y + 50;
		int minX = (int)areaCenter.x - 49;
		int minY = (int)areaCenter.y - 49;
		float x = WorldPosition.Inst.Position ().x + (dxy.x);
		float y = WorldPosition.Inst.Position ().y + (dxy.y);

		x = Mathf.Max (minX, Mathf.Min (maxX, x));
		y = Mathf.Max (minY, Mathf.Min (maxY, y));

		WorldPosition.Inst.SetPosition (new Vector2 (x, y));	
		myWorld.MoveWorld ();
	}
}
