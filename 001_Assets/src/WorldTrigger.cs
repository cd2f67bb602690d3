/*
 * Holds flags and pending targets that parts of the world scene pass to each other. Many getters
 * read and clear their value, so each Set is acted on once: quit click, expansion check, focus,
 * jump targets, after-jump action, skip-enter and triggers. The world-update, transition and
 * animation flags stay set until explicitly changed. Creating the instance also requests the
 * automatic soldier setting.
 */
using System.Collections.Generic;
using System;
public class WorldTrigger {

    private static WorldTrigger _inst;
    public static WorldTrigger Inst {
        get {
            if (_inst == null) {
                _inst = new WorldTrigger();
                _inst.Init();
            }
            return _inst;
        }
    }

    private void Init() {
        // The automatic soldier flag is fetched as soon as the instance is first used.
        RefreshAutoShipSoldier();
    }

    private Boolean _inAnimation = false;//当前世界界面中播放一个动画
    private Boolean _quitWorldClick = false;//用于判断进入世界场景清除其他点击事件
    private Boolean _autoShipSoldier = false;// 自动上战船
	private bool _checkExUI = false;//检查扩建
    public Boolean CheckSceneInAnimation() {
        return _inAnimation;
    }
    public void SetSceneInAnimation(Boolean x) {
        _inAnimation = x;
    }
    public void SetQuitClick() {
        _quitWorldClick = true;
    }
    public Boolean CheckQuitClick() {
        // Read-and-clear, so only the first check after SetQuitClick returns true.
        Boolean ret = _quitWorldClick;
        _quitWorldClick = false;
        return ret;
    }
    public Boolean AutoShipSoldier() {
        return _autoShipSoldier;
    }
    public void SetAutoShipSoldier(Boolean x) {
        _autoShipSoldier = x;
    }
    /// <summary>
    /// Returns without calling a when Uinfo.Instance is null. Without tech 15001 the flag is false
    /// and no request is sent; otherwise the server reply 1 turns it on and any other value turns
    /// it off.
    /// </summary>
    public void RefreshAutoShipSoldier(Action a = null) {
        if (Uinfo.Instance == null)
            return;
        if (!Uinfo.Instance.Tech.HasFinished(15001)) {         //不会自动装兵
            _autoShipSoldier = false;
            if (a != null) a();
        } else {
            Rpc.Send<Int32>("getAutoGiveSoldier", null, (Int32 data) => {
                _autoShipSoldier = data == 1;
                if (a != null) a();
            }, true);
        }
    }
	public bool CheckExUI(){
		bool ret = _checkExUI;
		_checkExUI = false;
		return ret;
	}
	public void SetCheckExUI(){
		_checkExUI = true;
	}


    #region 设置焦点
    //焦点是分为两种的，一种要在显示区域时自动跳转，一种是当前界面点击后再跳转
    //在用户实例化倒目标物体前设置的为自动跳转，
    //在显示目标物体后，然后设置跳转为点击后的为手动跳转
    private int _nextFocus = 0;
    private bool _click = false;
    /// <summary>
    /// pid 0 means no focus, and click chooses between jumping when the target shows and jumping
    /// after a tap.
    /// </summary>
    public void SetNextFocus(int pid,bool click = false) {
        _nextFocus = pid;
        _click = click;
    }
    public bool HasNextFocus() {
        return _nextFocus > 0;
    }
    public bool CheckFocusClick() {
        bool ret = _click;
        _click = false;
        return ret;
    }

    private int _focus = 0;
    /// <summary>
    /// Returns the pending id and clears it, so HasNextFocus becomes false; _focus keeps the last
    /// id handed out.
    /// </summary>
    public int GetNextFocus() {
        _focus = _nextFocus;;
        _nextFocus = 0;
        return _focus;
    }
    #endregion

    #region 跳过星球的默认进入界面
    private bool _skipWorldEnter = false;
    public void SkipWorldEnter() {
        _skipWorldEnter = true;
    }
    public bool CheckSkipWorldEnter() {
        bool ret = _skipWorldEnter;
        _skipWorldEnter = false;
        return ret;
    }    
    #endregion

    #region 跳转操作完成后的一个操作
    private Action _acAfterJump = null;
    public Action GetAcAfterJump() {
        var ret = _acAfterJump;
        _acAfterJump = null;
        return ret;
    }
    #endregion
    #region 下一个跳跃坐标
    private int _nextPlanetId=0;
    private int _nextPlanetId_scroll = 0;
    private float _scrollTime = 1f;

    /// <summary>
    /// Read-and-clear, so a target set once causes one jump.
    /// </summary>
    public int GetNextTargetPos() {
        int ret = _nextPlanetId;
        _nextPlanetId = 0;
        return ret;
    }
    public int GetNextTargetPos_scroll() {
        int ret = _nextPlanetId_scroll;
        _nextPlanetId_scroll = 0;
        return ret;
    }
    public void SetAcAfterJump(Action ac) {
        _acAfterJump = ac;
    }
    /// <summary>
    /// 设置跳跃坐标
    /// </summary>
    /// <param name="pid"></param>
    public void SetNextTargetPos(int pid) {
        _nextPlanetId = pid;
    }
    /// <summary>
    /// 设置跳跃坐标
    /// </summary>
    /// <param name="pid"></param>
    public void SetNextTargetPos_scroll(int pid) {
        // Defaults to a 0.5 second scroll and also sets the same planet as a non-click focus.
        SetNextTargetPos_scroll(pid,0.5f);
        SetNextFocus(pid,false);
    }
    public void SetNextTargetPos_scroll(int pid,float time) {
        _nextPlanetId_scroll = pid;
        _scrollTime = time;
        // Clears any pending direct jump so the scrolled jump is the only one left.
        _nextPlanetId = 0;
    }
    /// <summary>
    /// 是否有下一个需要跳转的行星
    /// </summary>
    /// <returns></returns>
    public bool CheckNextTargetPos() {
        // Only positive ids count as pending.
        return _nextPlanetId > 0;
    }
    public bool CheckNextTargetPos_scroll() {
        return _nextPlanetId_scroll > 0;
    }

    public float GetscrollTime() {
        return _scrollTime;
    }

    #endregion
    #region 世界更新
    /// <summary>
    /// 当重新进入行星界面，缓存被清空，再次进入行星需要跟新数据（这里会调用updateWorldMap 或者 getLocalMapByPos）
    /// </summary>
    private bool _worldUpdate = false;

    public void SetWorldUpdate(bool x = true) {
        _worldUpdate = x;
    }
    /// <summary>
    /// Not cleared on read; callers reset it with SetWorldUpdate(false).
    /// </summary>
    public bool CheckWorldUpdate() {
        return _worldUpdate;
    }

    #endregion

    //从战斗界面加载世界界面
    private bool _worldTransition = false;//当打开世界界面等操作，如果有点击，则播放动画，没有则忽略

    public void SetWorldTransition() {
        _worldTransition = true;
    }

    public void SetWorldTransition(bool x) {
        _worldTransition = x;
    }

    /// <summary>
    /// Not cleared on read, unlike the click and focus checks.
    /// </summary>
    public bool CheckWorldTransition() {
        return _worldTransition;
    }

    #region 触发器
    private Dictionary<TriggerType, int> _triggers = new Dictionary<TriggerType, int>();
    /// <summary>
    /// Values are only 0 or 1, and setting an already set trigger changes nothing.
    /// </summary>
    public void SetTrigger(TriggerType type) {
        if (CheckTrigger(type) == 0)
            _triggers[type] = 1;
    }
    /// <summary>
    /// The first query for a type stores 0, so later lookups always find the key.
    /// </summary>
    public int CheckTrigger(TriggerType type) {
        if (!_triggers.ContainsKey(type))
            _triggers.Add(type, 0);
        return _triggers[type];
    }
    public int GetTrigger(TriggerType type) {
        // Returns the current value and resets it to 0, so a set trigger is reported once.
        int ret = CheckTrigger(type);
        _triggers[type] = 0;
        return ret;
    }


    #endregion

}
