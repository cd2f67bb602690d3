/*
 * Holds one shared set of player data models and loads them at login. Init builds every model in
 * InitModels. InitInfo then starts each model's refresh in a fixed table order, reports a progress
 * value and message as each one calls back, and runs the finish steps from the last entry's
 * callback. After loading, Update moves the production and build-queue timers forward once per
 * second. The AddItem methods apply item changes through the item structs without per-item events,
 * then raise one event per affected category. UinfoMock fills a few models with placeholder data
 * so a City scene can run without a server.
 */
using System;
using UnityEngine;
using LitJson;

/// <summary>
/// 用户信息
/// </summary>
public class Uinfo
{
    /// <summary>
    /// Created lazily by Instance. Destroy sets it back to null, so the next access builds a new,
    /// empty Uinfo whose models stay null until Init runs.
    /// </summary>
    private static Uinfo _instance;

    /// <summary>
    /// One row of the loading table: a refresh function that takes a completion callback, the
    /// progress value to report when that callback runs, and the label shown with it.
    /// </summary>
    internal class UinfoElement
    {
        public readonly Action<Action> Func;
        public readonly int Progress;
        public readonly string Message;

        public UinfoElement(Action<Action> func, int progress, string message)
        {
            Func = func;
            Progress = progress;
            Message = message;
        }
    }

    public static Uinfo Instance
    {
        // The ?? assignment constructs the object only on first access and returns the cached one
        // after that.
        get { return _instance ?? (_instance = new Uinfo()); }
    }

    public PlayerInfo Player { get; set; }
    public BuildingInfo Building { get; set; }
    public ProduceManager Produce { get; internal set; }    // 招募
    public ShipYardInfo ShipYard { get; private set; }      // 军港
    public SoldierInfo Soldier { get; private set; }        // 士兵
    public RebelInfo Rebel { get; private set; }            // 叛军
    public ResInfo Res { get; internal set; }                         // 资源
    public BuildingTeamInfo BuildingTeam { get; internal set; }       // 建造队列
    public AutoBuilding AutoBuildingTeam { get; private set; } // 自动建造次数
    public BagInfo Bag { get; private set; }                // 背包
    public TalentInfo Talent { get; private set; }          // 天赋
    public TechInfo Tech { get; private set; }              // 科技
    public BuffInfo Buff { get; private set; }              // 月卡特权
	public ServerBuffInfo ServBuff { get; private set; } // 八重星门增益祝福
    public VipShopInfo VipShop { get; private set; }
    public ChatInfo Chat { get; private set; }              // 聊天
    public MailInfo Mail { get; private set; }              // 邮件
    public MissionInfo Mission { get; private set; }        // 任务
    public StateMissionInfo StateMission { get; private set; } // 势力任务
    public DailyMissionInfo DailyMission { get; private set; } // 日常任务
    public WorldRankInfo WorldRank { get; private set; }
    public CountryRankInfo CountryRank { get; private set; }
    public MapSearchInfo MapSearch { get; private set; }   // 探索
    public DailyActionInfo DailyAction { get; set; }       // 日常
    public ShipShopInfo ShipShop { get; set; } // 商店
    public BaseRebuildInfo BaseRebuild { get; set; } // 基地重建

    public MonthCardInfo MonthCard { get; set; }    // 特权 AddSelf
    public QuickButtonsInfo QuickButtons { get; set; }
    public StateInfo State { get; set; }
    public StateStoreInfo StateStore { get; set; }  //势力仓库
    public FarmResControl FarmRes { get; set; }  //世界资源采集
    public RecentMessageInfo Recent { get; private set; }       // 最近的消息提示列表
    public StageInfo Stage { get; private set; }                // 副本状态 
    public PromptInfo Prompt { get; set; }

	public ElectionInfo Election { get; set; }

	public DailyRewardInfo DailyReward { get; set; }

	public TempInfo Temp { get; set; }
	
    #region 数据Tree

    /// <summary>
    /// Limits Update to one tick per second and supplies the elapsed time for that tick.
    /// </summary>
    private readonly JDTimer _timer = new JDTimer(0);

    public Uinfo() { }

	/// <summary>
	/// onProgress receives a value and a translated message each time a refresh calls back.
	/// onFinish runs after the configuration wait and broadcast inside the last entry's callback.
	/// </summary>
	public void Init(Action<int, string> onProgress, Action onFinish)
	{
		// Key 10 starts a timer that TimeEnd with the same key stops; the elapsed result goes to
		// _LoadingProfiler.
		JDDebug.TimeStart(10);
		
        // The models must exist before InitInfo builds its table, because that table captures the
        // Refresh methods of these very instances.
        InitModels();
        onProgress(5, Lang.Get("开始加载指挥官信息"));
        InitInfo(onProgress, () =>
        {
            /*打开服务器在这里会阻塞住, 逻辑问题 会进入这个逻辑会约束跳转 都阻塞住*/
            while (!Cfg.HasInited) { }

            // Listeners of CfgLoadingFinish run only after the wait above has seen Cfg.HasInited
            // become true, so they can read configuration.
            EventCenter.Instance.CfgLoadingFinish.Broadcast();
			
			_LoadingProfiler.SetTimeUinfo(JDDebug.TimeEnd(10, ""));

            if (onFinish != null) onFinish();
        });
	}

	/// <summary>
	/// Replaces every model with a new instance, so calling this again discards all previously
	/// loaded state. Each model stays empty until InitInfo's refreshes fill it.
	/// </summary>
	private void InitModels()
	{
        DailyAction = new DailyActionInfo();
        Mail = new MailInfo();
        Chat = new ChatInfo();
        Buff = new BuffInfo();
        ServBuff = new ServerBuffInfo();
        VipShop = new VipShopInfo();
        Player = new PlayerInfo();
        Building = new BuildingInfo();
        Produce = new ProduceManager();
        ShipYard = new ShipYardInfo();
        Soldier = new SoldierInfo();
        Rebel = new RebelInfo();
        Res = new ResInfo();
        BuildingTeam = new BuildingTeamInfo();
        AutoBuildingTeam = new AutoBuilding();
        Bag = new BagInfo();
        Talent = new TalentInfo();
        Tech = new TechInfo();
        Mission = new MissionInfo();
        StateMission = new StateMissionInfo();
        DailyMission = new DailyMissionInfo();
        State = new StateInfo();
        StateStore = new StateStoreInfo();
        FarmRes = new FarmResControl();
        BaseRebuild = new BaseRebuildInfo();
        ShipShop = new ShipShopInfo();
        MonthCard = new MonthCardInfo();
        WorldRank = new WorldRankInfo();
        CountryRank = new CountryRankInfo();
        MapSearch = new MapSearchInfo();
        QuickButtons = new QuickButtonsInfo();
        Recent = new RecentMessageInfo();
        Stage = new StageInfo();
		Temp = new TempInfo();
        Prompt = new PromptInfo();
        Election = new ElectionInfo();
		DailyReward = new DailyRewardInfo();

		// The new manager isn't kept here. InitInfo later reaches the activity manager through
		// ActivityManager.Instance.
		new ActivityManager();
	}

	/// <summary>
	/// Work happens only on calls where PerSecond reports that a second has passed; every other
	/// call returns without doing anything.
	/// </summary>
	internal void Update()
    {
        if (_timer.PerSecond())
        {
            // 无资源则不进行生产更新
            if (Produce == null || BuildingTeam == null) return;

            var second = _timer.DeltaTime;
            // Production and the build queue both advance by the same DeltaTime value taken from
            // the timer for this tick.
            Produce.UpdatePerSceond(second);
            BuildingTeam.UpdatePerSceond(second);
        }
    }

    /// <summary>
    /// Only drops the static reference; the models of the old instance aren't cleared here.
    /// </summary>
    public static void Destroy()
    {
        _instance = null;
    }

    /// <summary>
    /// Applies every reduction before any addition, both without events. It then merges the two
    /// parsed lists, reductions first, into one array, so BroadcastItemEvent raises each category
    /// event at most once for the whole exchange. The merged items keep their parsed counts; the
    /// broadcast reads only the ids, so the sign doesn't matter there.
    /// </summary>
    public void AddAndReduceItem(string add_items,string reduce_items,bool blockShowShip = false)
    {
        var reduce = GlobalUtils.ParseItem(reduce_items);
        foreach (var node in reduce)
        {
            // Negating the parsed count turns the shared add path into a removal.
            AddItemWithoutBroadCast(node.id, node.count * -1,blockShowShip);
        }
        var add = GlobalUtils.ParseItem(add_items);
        foreach (var node in add)
        {
            AddItemWithoutBroadCast(node.id, node.count,blockShowShip);
        }
        // Sized for both lists. ind tracks the next free slot across the two copy loops, e.g. 2
        // reduced and 3 added items fill slots 0-1 and then 2-4.
        var items = new P_Item[reduce.Length + add.Length];
        var ind = 0;
        for (int i = 0; i < reduce.Length; i++)
        {
            items[ind] = reduce[i];
            ind += 1;
        }
        for (int i = 0; i < add.Length; i++)
        {
            items[ind] = add[i];
            ind += 1;
        }

        BroadcastItemEvent(items);
    }
    
    /// <summary>
    /// With increase=false every parsed count is negated, e.g. a count of 5 is applied as -5, while
    /// the event pass still gets the items as parsed.
    /// </summary>
    public void AddItem(string items, bool increase = true,bool blockShowShip = false)
    {
        var parsedItems = GlobalUtils.ParseItem(items);
        var compareValue = increase ? 1 : -1;
        foreach (var node in parsedItems)
        {
            AddItemWithoutBroadCast(node.id, node.count*compareValue,blockShowShip);
        }
        
        BroadcastItemEvent(parsedItems);
    }

    /// <summary>
    /// Unlike the string overloads, this raises the item's own event through AddSelf. When
    /// blockShowShip is set and the id is a ship, exactly one ship is added whatever count is,
    /// because ItemShip always uses a count of 1.
    /// </summary>
    public void AddItem(int id, int count,bool blockShowShip = false)
    {
        if (blockShowShip&&GLobal.IsShip(id))
        {
            new ItemShip(id,1).AddSelfBlockShowShip();
        }
        else
        {
            ItemHelper.CreateItem(id, count).AddSelf();
        }
    }

    /// <summary>
    /// Checks each id against the categories in the order bag, resource, 13, 10, so an id counts
    /// only for the first one that matches. 13 is the id ItemTili uses and 10 the id ItemGold uses.
    /// Each flagged category broadcasts once, e.g. three bag items and one id-13 item give one
    /// UpdatePlayerItem and one UpdatePlayerTili. Ids outside every category raise nothing.
    /// </summary>
    private void BroadcastItemEvent(P_Item[] items)
    {
        bool changedBag = false;
        bool changedRes = false;
        bool chagedTili = false;
        bool changedGold = false;

        for (int i = 0; i < items.Length; i++)
        {
            var id = items[i].id;
            if (DataItem.IsBasedOnBag(id))
            {
                changedBag = true;
            }
            else if (DataItem.IsRes(id))
            {
                changedRes = true;
            }
            else if (id == 13)
            {
                chagedTili = true;
            }
            else if (id == 10)
            {
                changedGold = true;
            }
        }

        if (changedBag)
        {
            EventCenter.Instance.UpdatePlayerItem.Broadcast();
        }

        if (changedRes)
        {
            // Resource listeners receive the whole Res.Info, not just the changed ids.
            EventCenter.Instance.UpdateResInfo.Broadcast(Res.Info);
        }

        if (chagedTili)
        {
            EventCenter.Instance.UpdatePlayerTili.Broadcast();
        }

        if (changedGold)
        {
            EventCenter.Instance.UpdateGold.Broadcast();
        }
    }
    
    
    /// <summary>
    /// Same ship branch as AddItem(int, int). Other ids go through AddSelfWithoutBroadCast, so the
    /// caller can raise the grouped events afterwards.
    /// </summary>
    private void AddItemWithoutBroadCast(int id, int count,bool blockShowShip = false)
    {
        if (blockShowShip && GLobal.IsShip(id))
        {  
            new ItemShip(id,1).AddSelfBlockShowShip();
        }
        else
        {
            ItemHelper.CreateItem(id, count).AddSelfWithoutBroadCast();
        }
    }

    #endregion

    #region 初始化资源信息

    /// <summary>
    /// This single loop calls each entry's function in table order, and no entry waits for the
    /// previous one to call back. Progress is reported whenever any entry's callback fires.
    /// onFinish is tied only to the callback of the last entry, so it runs when that entry
    /// completes.
    /// </summary>
    private void InitInfo(Action<int, string> onProgress, Action onFinish)
    {
        // Progress values are fixed per entry and never summed, so several entries report the same
        // number, e.g. seven entries report 45. The position of an entry sets only the order in
        // which it is called.
        var infoList = new[]
        {
            new UinfoElement(Cfg.Item.Refresh, 2, Lang.Get("DataItem 优先初始化")),
			
            new UinfoElement(TimeManager.Instance.Refresh , 6, Lang.Get("时间")),            
            new UinfoElement(Player.Refresh, 6, Lang.Get("玩家")),
            new UinfoElement(Res.Refresh, 7, Lang.Get("资源")),
            new UinfoElement(Res.RefreshTax, 7, Lang.Get("资源")),
            new UinfoElement(BuildingTeam.Refresh, 8, Lang.Get("建造队列")),

			new UinfoElement(Mission.Refresh, 9, Lang.Get("任务")),
            new UinfoElement(StateMission.Refresh, 9, Lang.Get("势力任务")),

            new UinfoElement(Produce.Soldier1.Refresh, 10, Lang.Get("士兵招募") + "1"),
            new UinfoElement(Produce.Soldier2.Refresh, 11, Lang.Get("士兵招募") + "2"),
            new UinfoElement(Produce.Soldier3.Refresh, 13, Lang.Get("士兵招募") + "3"),
            
            new UinfoElement(Produce.Tech.Refresh, 18, Lang.Get("科技研究队列")),
            new UinfoElement(Produce.Mat.Refresh, 18, Lang.Get("材料生产")),

            new UinfoElement(Building.Refresh, 22, Lang.Get("建筑")),
            new UinfoElement(Bag.Refresh, 28, Lang.Get("背包")),
            new UinfoElement(ShipYard.Refresh, 29, Lang.Get("军港")),

            new UinfoElement(ShipYard.RefreshAllShipEquip, 30, Lang.Get("装备")),
            new UinfoElement(Soldier.Refresh, 33, Lang.Get("士兵")),
            new UinfoElement(Talent.RefreshInfo, 35, Lang.Get("机器人增益")),
            new UinfoElement(Tech.Refresh, 38, Lang.Get("科技")),
            new UinfoElement(Mail.Refresh, 41, Lang.Get("邮件")),
            new UinfoElement(Rebel.Refresh, 42, Lang.Get("叛军")),
            new UinfoElement(DailyAction.Refresh, 43, Lang.Get("日常")),
            new UinfoElement(State.Refresh,44,Lang.Get("势力")),
            new UinfoElement(StateStore.Refresh, 44, Lang.Get("势力仓库")),
            new UinfoElement(FarmRes.RefreshClean, 44, Lang.Get("世界资源采集")),
            
            new UinfoElement(ShipShop.Refresh,44,Lang.Get("商店")),
            new UinfoElement( MapSearch.GetCollectionInfo,45,Lang.Get("天体周边")),          // 探索终端功能里的图鉴
            new UinfoElement( Recent.Refresh,45, Lang.Get("最近信息提示")),        // 主界面快捷按钮需要
            new UinfoElement( Stage.Refresh,45, Lang.Get("副本状态")),
            new UinfoElement(BaseRebuild.Refresh, 45, Lang.Get("基地重建")),
            new UinfoElement(MonthCard.Refresh, 45, Lang.Get("月卡特权和礼包")),
            new UinfoElement(ServBuff.Refresh, 45, Lang.Get("增益类信息")),
            new UinfoElement(VipShop.Refresh, 45, Lang.Get("商城信息")),
            new UinfoElement(ActivityManager.Instance.Refresh, 46, Lang.Get("活动信息")),
            new UinfoElement(_GameSetting_Push.InitDefault,47, Lang.Get("推送配置")),
            new UinfoElement(DailyReward.Refresh, 47, Lang.Get("每日登录奖励"))
        };

        for (var i = 0; i < infoList.Length; i++)
        {
            var info = infoList[i];
            // j copies i for this iteration, because the lambda captures variables and the shared
            // loop counter would already equal infoList.Length when the callbacks run. info is
            // declared inside the loop body, so it is already per-iteration.
            var j = i;
            info.Func(() =>
            {
                onProgress(info.Progress, string.Format(Lang.Get("正在加载{0}..."), info.Message));
                // The last index belongs to DailyReward.Refresh, so its callback alone calls
                // onFinish.
                if (j == infoList.Length - 1) onFinish();
            });
        }
    }

    #endregion
}

/// <summary>
/// Builds placeholder data for scenes run without a server. InitSceneData picks the scene, then
/// each Init method creates its model if missing, empties it with CreateEmpty and fills in a few
/// values.
/// </summary>
public class UinfoMock
{
    /// <summary>
    /// Adds 11 unlocked level-1 buildings whose position equals their type, then 3 types x 8 slots.
    /// The position is type*100 + slot + 1, so type 2 slot 0 gets 201 and the last slot of type 3
    /// gets 308, giving 35 entries in all.
    /// </summary>
    private static void InitBuildings(Uinfo instance)
    {
        if (instance.Building == null)
        {
            instance.Building = new BuildingInfo();
        }
        instance.Building.CreateEmpty();
        var infos = instance.Building.Infos;
        // Each inner array holds one element, and only types[0] is read.
        var middleTypes = new[] { new[] { 6 }, new[] { 8 }, new[] { 9 }, new[] { 10 }, new[] { 21 }, new[] { 22 }, new[] { 23 }, new[] { 28 }, new[] { 31 }, new[] { 32 }, new[] { 33 } };
        foreach (var types in middleTypes)
        {
            var d = new P_BuildingInfo();
            d.building_type = types[0];
            d.building_pos = d.building_type;
            d.is_unlock = 1;
            d.building_level = 1;
            infos.Add(d);
        }
        for (int i = 0; i < 3; ++i)
        {
            var itype = i + 1;
            for (int pos = 0; pos < 8; ++pos)
            {
                var ipos = itype * 100 + pos + 1;
                var d = new P_BuildingInfo();
                d.building_type = itype;
                d.building_pos = ipos;
                d.building_level = 1;
                d.is_unlock = 1;
                infos.Add(d);
            }
        }
    }
    /// <summary>
    /// JDDebug and Cfg are set up before any model is touched. Only buildings, player, build queue,
    /// production and resources are filled; the other models keep whatever the instance already
    /// holds.
    /// </summary>
    private static void InitCitySceneData()
    {
        JDDebug.Init();
        Cfg.Init();
        var uinfo = Uinfo.Instance;
        InitBuildings(uinfo);
        InitPlayer(uinfo);
        InitBuildingTeam(uinfo);
        InitProduce(uinfo);
        InitRes(uinfo);
    }

    private static void InitProduce(Uinfo instance)
    {
        if (instance.Produce == null)
        {
            instance.Produce = new ProduceManager();
        }
        instance.Produce.CreateEmpty();
    }

    private static void InitRes(Uinfo instance)
    {
        if (instance.Res == null)
        {
            instance.Res = new ResInfo();
        }
        instance.Res.CreateEmpty();
    }

    private static void InitBuildingTeam(Uinfo instance)
    {
        if (instance.BuildingTeam == null)
        {
            instance.BuildingTeam = new BuildingTeamInfo();
        }
        instance.BuildingTeam.CreateEmpty();
    }

    /// <summary>
    /// Only "City" is handled; any other name throws, so each new mock scene needs its own case.
    /// </summary>
    public static void InitSceneData(string sceneName)
    {
        switch (sceneName)
        {
            case "City":
                InitCitySceneData();
                break;
            default:
                throw new Exception("Undefined MockSceneData, scene=" + sceneName);
        }
    }

    private static void InitPlayer(Uinfo instance)
    {
        if (instance.Player == null)
        {
            instance.Player = new PlayerInfo();
        }
        instance.Player.CreateEmpty();
        var info = instance.Player.Info;
        // Only the level is set; the other player fields keep what CreateEmpty gave them.
        info.ulevel = 1;
    }
}
