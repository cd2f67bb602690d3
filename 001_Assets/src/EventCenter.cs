/*
 * EventCenter is a lazily built singleton that holds one readonly JDEvent field for each game
 * notification, grouped by topic such as player data, construction, production, fleets, mail,
 * missions and activities. The first read of Instance creates the center and then runs
 * StatusCenter.Instance.Init. Destroy drops the center, and the next read builds a fresh one with
 * new event objects and runs Init again. The type arguments of each JDEvent fix the payload that
 * goes with that notification. Events with no type argument carry no payload.
 */
using System;
using Assets.Scripts.Tools;

public class EventCenter
{
    /// <summary>
    /// Backing field for the singleton. It is null until the first Instance read and becomes null
    /// again after Destroy.
    /// </summary>
    private static EventCenter _instance;
    public static EventCenter Instance
    {
        get
        {
            if (_instance != null) return _instance;
            // The new center is stored before StatusCenter.Instance.Init runs. Any read of
            // Instance made during Init therefore returns this same object instead of building a
            // second one.
            _instance = new EventCenter();
            StatusCenter.Instance.Init();
            return _instance;
        }
    }

    /// <summary>
    /// This only clears the static reference, and code that still holds the old center keeps it.
    /// The next Instance read builds a new center with new event objects, so anything attached to
    /// the old events is not carried over.
    /// </summary>
    public static void Destroy()
    {
        _instance = null;
    }

    /// <summary>
    /// Each event is readonly, so the object that subscribers attach to cannot be replaced for the
    /// life of this center.
    /// </summary>
    public readonly JDEvent LoadingFinish = new JDEvent();
    public readonly JDEvent CfgLoadingFinish = new JDEvent();
    /// <summary>
    /// Push pairs an int with a string. It is declared with both String and string, which are the
    /// same type in C#.
    /// </summary>
    public readonly JDEvent<int, String> Push = new JDEvent<int, string>();

    //玩家资源改变
    public readonly JDEvent<P_ResInfo> UpdateResInfo = new JDEvent<P_ResInfo>();
    //Tax相关数据改变，包括军饷、税时间和军队数量
    public readonly JDEvent UpdateTaxInfo = new JDEvent();

    //玩家基础数据
    public readonly JDEvent UpdateGold = new JDEvent();
    /// <summary>
    /// UpdatePlayerExp carries an int. The other player events in this group carry nothing and only
    /// mark that something changed.
    /// </summary>
    public readonly JDEvent<int> UpdatePlayerExp = new JDEvent<int>();
    public readonly JDEvent PlayerLvUp = new JDEvent();
    public readonly JDEvent UpdatePlayerName = new JDEvent();
    public readonly JDEvent UpdatePlayerPhoto = new JDEvent();
    public readonly JDEvent UpdatePlayerTili = new JDEvent();
    public readonly JDEvent UpdatePlayerHonor = new JDEvent();
    public readonly JDEvent UpdatePlayerPower = new JDEvent();
    public readonly JDEvent UpdateSoldierNum = new JDEvent();
    public readonly JDEvent UpdatePlayerItem = new JDEvent();
    public readonly JDEvent UpdatePlayerOffice = new JDEvent();

    //建造相关
    public readonly JDEvent<P_BuildingTeamInfo> ConstructingStart = new JDEvent<P_BuildingTeamInfo>();
    /// <summary>
    /// The construction start, time and finish events and ChangeFreeState carry the
    /// P_BuildingTeamInfo they concern. BuildingTeamUpdate, UpdateAutoBuilding and
    /// BuyUseConstructTeam carry no payload.
    /// </summary>
    public readonly JDEvent<P_BuildingTeamInfo> ConstructingTimeUpdate = new JDEvent<P_BuildingTeamInfo>();
    public readonly JDEvent<P_BuildingTeamInfo> ConstructingFinish = new JDEvent<P_BuildingTeamInfo>();
    public readonly JDEvent BuildingTeamUpdate = new JDEvent();
    public readonly JDEvent UpdateAutoBuilding = new JDEvent();
    public readonly JDEvent BuyUseConstructTeam = new JDEvent();
    public readonly JDEvent<P_BuildingTeamInfo> ChangeFreeState = new JDEvent<P_BuildingTeamInfo>();
    public readonly JDEvent<bool> UpdateBuildingDetailName = new JDEvent<bool>();
    public readonly JDEvent<int> OnBuildingActive = new JDEvent<int>();

    //世界
    public readonly JDEvent WorldCameraMove = new JDEvent();
    public readonly JDEvent<int> GetWildDropInfoFailire = new JDEvent<int>();
    public readonly JDEvent<int> WorldUpdatePosition = new JDEvent<int>();

    //基地
    public readonly JDEvent BaseWarp_CenterArea = new JDEvent();

    //生产相关
    public readonly JDEvent<ProduceType,P_ProduceItem> ProduceStart = new JDEvent<ProduceType,P_ProduceItem>();
    /// <summary>
    /// Every production event carries a ProduceType together with the P_ProduceItem. A single event
    /// therefore covers every production kind, and the first argument tells them apart.
    /// </summary>
    public readonly JDEvent<ProduceType, P_ProduceItem> ProduceTimeUpdate = new JDEvent<ProduceType, P_ProduceItem>();
    public readonly JDEvent<ProduceType, P_ProduceItem> ProduceFinish = new JDEvent<ProduceType, P_ProduceItem>();
    public readonly JDEvent<ProduceType, P_ProduceItem> Harvest = new JDEvent<ProduceType, P_ProduceItem>();

    //Buff
    public readonly JDEvent GetNewBuff = new JDEvent();
    /// <summary>
    /// SceneSwitch carries two strings.
    /// </summary>
    public readonly JDEvent<String, String> SceneSwitch = new JDEvent<String, String>();
    //舰队
    public readonly JDEvent ChangeFleetAtk = new JDEvent();
    public readonly JDEvent ChangeFleetDef = new JDEvent();
    public readonly JDEvent UpdateFleetInfo = new JDEvent();
    public readonly JDEvent ShipAttributeChanged = new JDEvent();
    public readonly JDEvent ShipLvChanged = new JDEvent();
    public readonly JDEvent<int> ShipNewEquip = new JDEvent<int>();
    public readonly JDEvent ShipStarLvChanged = new JDEvent();
    public readonly JDEvent ShipQuaChanged = new JDEvent();
    public readonly JDEvent<int> ShipEquipUpgrade = new JDEvent<int>();
    public readonly JDEvent UnlockShipByItem = new JDEvent();
    public readonly JDEvent ShipExpChanged = new JDEvent();
    public readonly JDEvent ShipStrenthed = new JDEvent();
    public readonly JDEvent FleetBackBase = new JDEvent();

    /// <summary>
    /// The dialog show and close events pass the Dialog itself, and MainBuildingDialogShow is typed
    /// to BuildingDialog.
    /// </summary>
    public readonly JDEvent<Dialog> DialogShow = new JDEvent<Dialog>();
    public readonly JDEvent<Dialog> DialogClose = new JDEvent<Dialog>();
    public readonly JDEvent<BuildingDialog> MainBuildingDialogShow = new JDEvent<BuildingDialog>();

    public readonly JDEvent<P_Chat> Chat = new JDEvent<P_Chat>();

    public readonly JDEvent<int> NewMailRead = new JDEvent<int>();
    public readonly JDEvent<int> MailPrizeGain = new JDEvent<int>();
    //邮件
    public readonly JDEvent<P_Mail> NewMail = new JDEvent<P_Mail>();
    public readonly JDEvent<int> MailDelete = new JDEvent<int>();
    public readonly JDEvent DeleteCurrentMail = new JDEvent();

    //任务
    public readonly JDEvent<int> DailyMissionGet = new JDEvent<int>();
    public readonly JDEvent DailyMissionGiveUp = new JDEvent();

    public readonly JDEvent<P_MissionList> MissionRefresh = new JDEvent<P_MissionList>();
    public readonly JDEvent<P_DailyMissionList> DailyMissionRefresh = new JDEvent<P_DailyMissionList>();
    public readonly JDEvent<int> MissionGotReward = new JDEvent<int>();

    //登出
    public readonly JDEvent RefreshStateMissionState = new JDEvent();
    public readonly JDEvent Logout = new JDEvent();

    //战斗相关
    public readonly JDEvent TryEnterBattle = new JDEvent();
    public readonly JDEvent CancelEnterBattle = new JDEvent();

    public readonly JDEvent UpdateStateBuild = new JDEvent();

    //政治
    public readonly JDEvent ElectionUpdate = new JDEvent();

	/// <summary>
	/// MovePlanet carries two ints, and the galaxy area and world step events carry one int each.
	/// BaseMoveByAtk carries nothing.
	/// </summary>
	public readonly JDEvent<int, int> MovePlanet = new JDEvent<int, int>();
	public readonly JDEvent<int> EntryGalaxyArea = new JDEvent<int>();
	public readonly JDEvent<int> WorldStepChanged = new JDEvent<int>();
	public readonly JDEvent BaseMoveByAtk = new JDEvent();

	public readonly JDEvent<int> ShopShipCoinUpdate = new JDEvent<int>();
	/// <summary>
	/// ShopRare pairs an int with a bool, as RemindActivity does below.
	/// </summary>
	public readonly JDEvent<int,bool> ShopRare = new JDEvent<int,bool>();
	public readonly JDEvent UpdateLeftTimes = new JDEvent();


	//活动相关
	//提醒主界面是否有新活动
	public readonly JDEvent<int,bool> RemindActivity = new JDEvent<int,bool>();
	public readonly JDEvent UpdateAllActivity = new JDEvent();
	public readonly JDEvent<int> UpdateActivityUI = new JDEvent<int>();
	public readonly JDEvent SpaceSaleUpdate = new JDEvent();
	public readonly JDEvent<int> SpaceSaleItemUpdate = new JDEvent<int>();


	public readonly JDEvent ShipShopUpdate = new JDEvent();

	// 科技
	public readonly JDEvent TechUpdate = new JDEvent();

	// 消息
	public readonly JDEvent RecentMessageUpdate = new JDEvent();
	/// <summary>
	/// Both rebel battle events pass the P_Battle record.
	/// </summary>
	public readonly JDEvent<P_Battle> RebelBattleEnd = new JDEvent<P_Battle>();
	public readonly JDEvent<P_Battle> RebelBattleGetRewards = new JDEvent<P_Battle>();

	// 科技克隆体
	public readonly JDEvent TechCloneUpdate = new JDEvent();

	// 克隆体复制
	public readonly JDEvent CopyDefendShips = new JDEvent ();

	// 刷新防守舰队
	public readonly JDEvent RefreshDefendShips = new JDEvent ();

	// 生产加速
	public readonly JDEvent<int> ProduceOtherSpeedUp = new JDEvent<int> ();

	// 建造加速
	public readonly JDEvent<int> BuildOtherSpeedUp = new JDEvent<int> ();

	// 建造加速
	public readonly JDEvent<int> BuildTechSpeedUp = new JDEvent<int> ();
}
