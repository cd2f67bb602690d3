/*
 * Loads every configuration table from the local database into static holder objects exposed as
 * Cfg fields. Init loads on the calling thread. InitAsync opens the database, runs Init on a new
 * thread and returns at once, so callers poll HasInited. DoInit reads each table as a list or as a
 * dictionary keyed by one column, passes it to the matching holder's Init, and closes the database
 * at the end. HasInited becomes true when loading ends, whether it succeeded or an exception was
 * reported, and later calls to either entry point return without reloading.
 */
using System;

public class Cfg
{
    /// <summary>
    /// Only Init's finally block sets this, so true means loading has ended. It does not mean every
    /// table loaded.
    /// </summary>
    public static bool HasInited { get { return _hasInited; } private set { _hasInited = value; } }
    // volatile: set on the loading thread, read by Uinfo's busy wait on the main thread.
    private static volatile bool _hasInited;
    /// <summary>
    /// Set only by InitAsync and cleared in Init's finally, so it covers the whole time a
    /// background load is running.
    /// </summary>
    private static bool _isIniting;

    /// <summary>
    /// Runs DoInit on the current thread. It is also the thread body started by InitAsync, so both
    /// paths share the same error handling and flag reset.
    /// </summary>
    public static void Init()
    {
        // Once a load has finished, repeat calls do nothing, so tables are read at most once after
        // completion.
        if (HasInited)
        {
            return;
        }
        
        try
        {
            DoInit();
        }
        catch (System.Exception e)
        {
            // The exception is reported and not rethrown, so callers cannot tell a failed load
            // from a successful one by HasInited alone.
            BuglyAgent.ReportException(e, "load db async error");
        }
        finally
        {
            // Runs even after a failure, so anything polling HasInited stops waiting. Holders
            // filled before the failing table keep their data, and later ones stay as constructed.
            HasInited = true;
            _isIniting = false;
        }
    }

    /// <summary>
    /// Starts loading in the background and returns immediately.
    /// </summary>
    public static void InitAsync()
    {
        if (HasInited)
        {
            return;
        }

        // A second call made while a background load is running is ignored.
        if (_isIniting)
        {
            return;
        }

        // Set before the thread starts, so a call arriving before the thread runs still returns at
        // the check above.
        _isIniting = true;
        
        // Opened on the calling thread before the worker starts. DoInit calls Connect again on the
        // worker thread.
        DataBase.Connect();
        // The thread runs Init rather than DoInit, so exceptions are caught and both flags are
        // reset when it ends.
        var thread = new System.Threading.Thread(Init);
        thread.Start();
    }
    
    /// <summary>
    /// Each step reads one or more tables and passes them straight to one holder's Init. A new
    /// table needs its own step here, as the notice below says. Any exception stops the remaining
    /// steps.
    /// </summary>
    private static void DoInit()
    {
        DataBase.Connect();

        var stateList = DataBase.TableAsList<cfg_state_build>();
        // Rows are keyed by the lambda's column; for example, a row with lv 5 is stored under key
        // 5.
        var lvStateDict = DataBase.TableAsDictionary<int, cfg_lv_state>(v => v.lv, "");
        // State receives both the building list and the level dictionary, so both must be read
        // before this call.
        State.Init(stateList, lvStateDict);
        
        var stateReward = DataBase.TableAsList<cfg_state_reward>();
        StateReward.Init(stateReward);

        var lvRoleDict = DataBase.TableAsDictionary<int, cfg_lv_role>(v => v.role_lv, "");
        Role.Init(lvRoleDict);

        var lvFeatureList = DataBase.TableAsList<cfg_lv_feature>();
        Feature.Init(lvFeatureList);

        var lvOfficeDict = DataBase.TableAsDictionary<int, cfg_lv_office>(v => v.office_lv, "");
        Office.Init(lvOfficeDict);

        var lvYardDict = DataBase.TableAsDictionary<int, cfg_lv_yard>(v => v.lv, "");
        ShipYard.Init(lvYardDict);

        var rebelDict = DataBase.TableAsDictionary<int, cfg_rebel_dungeon>(v => v.mid, "");
        Rebel.Init(rebelDict);
        
        var shipDict = DataBase.TableAsDictionary<int, cfg_battle_ship>(v => v.ship_id, "");
        var lvShipList = DataBase.TableAsList<cfg_lv_ship>();
        var rebelMonsterShipDict = DataBase.TableAsDictionary<int, cfg_dungeon_monst>(v => v.ship_id, "");
        var npcShipDict = DataBase.TableAsDictionary<int, cfg_monst>(v => v.ship_id, "");
        var specialNpcShipDict = DataBase.TableAsDictionary<int, cfg_special_monst>(v => v.ship_id, "");
        var shipQuaDict = DataBase.TableAsDictionary<int, cfg_ship_qua>(V => V.qua_id, "");
        var shipTraitsDict = DataBase.TableAsDictionary<int, cfg_ship_trait>(v => v.id, "");
        // Keyed by ship_type, so the dictionary holds one fight row per ship type key.
        var fightDict = DataBase.TableAsDictionary<int, cfg_fight>(v => v.ship_type, ""); 
        // Ship gets eight tables at once. The battle, dungeon monster, NPC and special NPC ships
        // are all keyed by ship_id, alongside the level list and the quality, trait and fight
        // lookups.
        Ship.Init(shipDict, lvShipList, rebelMonsterShipDict, npcShipDict, specialNpcShipDict, shipQuaDict, shipTraitsDict, fightDict);

        var itemDict = DataBase.TableAsDictionary<int, cfg_item>(v => v.itemid, "");
        Item.Init(itemDict);

        var shopItemDict = DataBase.TableAsDictionary<int, cfg_item_price>(v => v.itemid, "");
        ShopItem.Init(shopItemDict);

        var shopList = DataBase.TableAsList<cfg_lv_shop>();
        Shop.Init(shopList);

        var talentDict = DataBase.TableAsDictionary<int, cfg_talent>(v => v.id, "");
        Talent.Init(talentDict);
        
        var equipList = DataBase.TableAsList<cfg_equip>();
        var equipSlotList = DataBase.TableAsList<cfg_equip_slot>();
        Equip.Init(equipList, equipSlotList);
        
        var buildingList = DataBase.TableAsList<cfg_lv_building>();
        var buildingUnlockDict = DataBase.TableAsDictionary<int, cfg_building_unlock>(v => v.building_pos, "");
        Building.Init(buildingList, buildingUnlockDict);

        var lvBarrDict = DataBase.TableAsDictionary<int, cfg_lv_barr>(v => v.barr_lv, "");
        var lvGoldBarrDict = DataBase.TableAsDictionary<int, cfg_lv_gold_barr>(v => v.g_lv, "");
        RobotFactory.Init(lvBarrDict, lvGoldBarrDict);

        var lvBattleUpgradeList = DataBase.TableAsList<cfg_lv_barr_upgrade>();
        RobotFactoryUpgrade.Init(lvBattleUpgradeList);

        var lvWarehouseList = DataBase.TableAsList<cfg_lv_store>();
        Warehouse.Init(lvWarehouseList);

        var lvResList = DataBase.TableAsList<cfg_lv_res>();
        ResBuilding.Init(lvResList);

        var techDict = DataBase.TableAsDictionary<int, cfg_tech>(v => v.tid, "");
        Tech.Init(techDict);

        var teamDict = DataBase.TableAsDictionary<int, cfg_work_shop>(v => v.team_type, "");
        Mat.Init(teamDict);

        var vipShopDict = DataBase.TableAsDictionary<int, cfg_vip_shop>(t => t.id, "");
        VipShop.Init(vipShopDict);

        var mailDict = DataBase.TableAsDictionary<int, cfg_mail>(v => v.id, "");
        Mail.Init(mailDict);

        var missionDict = DataBase.TableAsDictionary<int, cfg_mission>(v => v.tid, "");
        Mission.Init(missionDict);

        var stateMissionDict = DataBase.TableAsDictionary<int, cfg_state_mission>(v => v.tid, "");
        StateMission.Init(stateMissionDict);

        var preUnlockList = DataBase.TableAsList<cfg_ship_preunlock_mission>();
        ShipPreUnlockMission.Init(preUnlockList);

        var dailyMissionDict = DataBase.TableAsDictionary<int, cfg_daily_mission>(v => v.tid, "");
        DailyMission.Init(dailyMissionDict);

        var dailyStarDict = DataBase.TableAsDictionary<int, cfg_daily_star>(v => v.star, "");
        DailyStar.Init(dailyStarDict);
        
        // This reads a list, not a dictionary, despite the variable name.
        var wordCfgDict = DataBase.TableAsList<cfg_npc_castle_name>();
        CastleName.Init(wordCfgDict);

        var iconOpen = DataBase.TableAsDictionary<int, cfg_icon_open>(v => v.id, "");
        IconOpen.Init(iconOpen);

        var itemWayDict = DataBase.TableAsDictionary<int, cfg_item_way>(v => v.itemid, "");
        ItemWay.Init(itemWayDict);

        var shipShopDict = DataBase.TableAsDictionary<int, cfg_ship_display>(v => v.id, "");
        ShipShop.Init(shipShopDict);


        var convCfgDic = DataBase.TableAsDictionary<int, cfg_dialogue>(v => v.id, "");
        Conversation.Init(convCfgDic);

        var actDic = DataBase.TableAsDictionary<int, cfg_act>(v => v.aid, "");
        Act.Init(actDic);

        var act2003Dic = DataBase.TableAsDictionary<int, cfg_act_2003>(v => v.tid, "");
        Activity2003.Init(act2003Dic);

        var act2019Dic = DataBase.TableAsDictionary<int, cfg_act_2019>(v => v.tid, "");
        Activity2019.Init(act2019Dic);
        
        var monthPrivilegeDic = DataBase.TableAsDictionary<int, cfg_month_privilege>(v => v.id, "");
        MonthPrivilege.Init(monthPrivilegeDic);

        var techTransDic = DataBase.TableAsList<cfg_ship_tech_clone>();
        ShipTechClone.Init(techTransDic);

        var paymentDic = DataBase.TableAsDictionary<int, cfg_payment>(v => v.id, "");
        Payment.Init(paymentDic);

        var chiefRightsDic = DataBase.TableAsDictionary<int, cfg_chief_rights>(v => v.id, "");
        ChiefRights.Init(chiefRightsDic);

        var userMapRes = DataBase.TableAsDictionary<int, cfg_user_map_res>(v => v.resid, "");
        FarmRes.Init(userMapRes);

        //新星际争霸活动
        var wmDetail = DataBase.TableAsDictionary<int, cfg_world_mission_detail>(v => v.tid, "");
        WorldMissionDetail.Init(wmDetail);

        //求助配置
        var helpDict = DataBase.TableAsDictionary<int, cfg_help>(v => v.id, "");
        Help.Init(helpDict);
        
        // Reached only when every earlier step succeeded; an exception skips this call.
        DataBase.Close();
    }

    // NOTICE: 如果要新加表，必须在DoInit里加入对应的初始化操作

    public static DataEquip Equip = new DataEquip();
    /// <summary>
    /// The static initializers create these holders when Cfg is first used, so they are non-null
    /// before any load, and DoInit only fills them.
    /// </summary>
    public static DataItem Item = new DataItem();
    public static DataShopItem ShopItem = new DataShopItem();
    public static DataShop Shop = new DataShop();
    public static DataTalent Talent = new DataTalent();
    public static DataRebel Rebel = new DataRebel();
    public static DataShip Ship = new DataShip();
    public static DataBuilding Building = new DataBuilding();
    public static DataShipYard ShipYard = new DataShipYard();
    public static DataSoldier Soldier = new DataSoldier(); // NOTICE: 这个不需要初始化不报错因为没有id列

    public static DataRobotFactory RobotFactory = new DataRobotFactory();
    public static DataRobotUpgrade RobotFactoryUpgrade = new DataRobotUpgrade();
    public static DataWarehouse Warehouse = new DataWarehouse();
    public static DataResBuilding ResBuilding = new DataResBuilding();

    public static DataTech Tech = new DataTech();
    /// <summary>
    /// Filled from the work shop table keyed by team_type.
    /// </summary>
    public static DataWorkShop Mat = new DataWorkShop();
    
    public static DataVipShop VipShop = new DataVipShop();
    public static DataOffice Office = new DataOffice();
    public static DataRole Role = new DataRole();
    public static DataFeature Feature = new DataFeature();
    
    public static DataSkill Skill = new DataSkill();// NOTICE: 这个不需要初始化不报错因为没有id列
    
    public static DataMail Mail = new DataMail();
    public static DataMission Mission = new DataMission();
    public static DataStateMission StateMission = new DataStateMission();
    public static DataShipPreUnlockMission ShipPreUnlockMission = new DataShipPreUnlockMission();
    public static DataDailyMission DailyMission = new DataDailyMission();
    public static DataDailyStar DailyStar = new DataDailyStar();
    
    public static DataState State = new DataState();
    public static DataStateReward StateReward = new DataStateReward();
    
    public static DataCastleName CastleName = new DataCastleName();

    public static DataIconOpen IconOpen = new DataIconOpen();
    public static DataItemWay ItemWay = new DataItemWay();

    public static DataConversation Conversation = new DataConversation();
    public static DataMonthPrivilege MonthPrivilege = new DataMonthPrivilege();
    public static DataTechClone ShipTechClone = new DataTechClone();
    public static DataAct Act = new DataAct();
    public static DataActivity2003 Activity2003 = new DataActivity2003();
    public static DataActivity2019 Activity2019 = new DataActivity2019();
    public static DataShipShop ShipShop = new DataShipShop();
    public static DataPayment Payment = new DataPayment();
    public static DataChiefRights ChiefRights = new DataChiefRights();
    public static DataFarmRes FarmRes = new DataFarmRes();
    public static DataWorldMissionDetail WorldMissionDetail = new DataWorldMissionDetail();
    public static DataHelp Help = new DataHelp();
}
