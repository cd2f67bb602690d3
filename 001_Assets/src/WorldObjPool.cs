/*
 * Caches pooled instances of world-map objects so the map can reuse them instead of instantiating
 * prefabs each time. A planet's info record is turned into a prefab name by the GetPlanetType_name
 * dispatch. That name keys a PlanetObjPool, which is created lazily and loads its prefab and
 * builds instances on first request. Effects are pooled the same way by effect name, and meteors
 * share one GameObjPool. Callers hand objects back through the matching Store method, which for
 * GameObject-backed pools detaches and deactivates them. The singleton registers a logout listener
 * that empties the planet, effect and meteor pools, and planet and effect pools are rebuilt on
 * demand afterwards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class WorldObjPool {
    static private WorldObjPool _inst;
    /// <summary>
    /// Planet pools keyed by the prefab name that GetPlanetType_name produces; entries are added by
    /// getPlanetListByName and removed only by the logout cleanup.
    /// </summary>
    Dictionary<string, PlanetObjPool> _PlanetStackList = new Dictionary<string,PlanetObjPool>();
    /// <summary>
    /// Effect pools keyed by the effect's resource path, filled the same way by
    /// getEffectListByName.
    /// </summary>
    Dictionary<string, EffectPool> _EffectStackList = new Dictionary<string,EffectPool>();
    /// <summary>
    /// Created in Init, so it stays null until Inst has run Init.
    /// </summary>
    GameObjPool _worldMeteorStack = null;
    //行星类型的obj
    ObjPool<_WorldUnit> _WorldUnitStack = null;

    /// <summary>
    /// Lazily creates the single instance and runs Init on first access; Init is what subscribes to
    /// logout and loads the meteor prefab.
    /// </summary>
    static public WorldObjPool Inst {
        get {
            if (_inst == null) {
                _inst = new WorldObjPool();
                _inst.Init();
            }
            return _inst;
        }
    }

    public void Ready() {
    }


    void CleanPlanetPool() {
        foreach (var i in _PlanetStackList.Values) {
            i.Clear();
        }
        _PlanetStackList.Clear();
    }

    void CleanEffectPool() {
        foreach (var i in _EffectStackList.Values) {
            i.Clear();
        }
        _EffectStackList.Clear();
        // The meteor pool object itself is kept and only emptied, unlike the dictionaries, so
        // Get_WorldMeteor still works after logout by cloning fresh meteors from its template.
        _worldMeteorStack.Clear();;
    }

    /// <summary>
    /// Runs on logout. Clearing only drops the stacked references; the pooled GameObjects are not
    /// destroyed here.
    /// </summary>
    void CleanAllObj() {
        CleanPlanetPool();
        CleanEffectPool();
    }

    public void Init() {
        // Subscribing here ties pool lifetime to the session: every logout empties the planet and
        // effect pools.
        EventCenter.Instance.Logout.AddListener(CleanAllObj);
        // Loads the meteor prefab and preloads three inactive copies.
        _worldMeteorStack = new GameObjPool(JDResources.Load<GameObject>("PlanetBasic/meteor"));
    }



    public T GetObject<T>() where T : class, new()
    {
        // Builds a fresh T through reflection on every call; nothing is taken from or returned to
        // any pool.
        System.Object p = Activator.CreateInstance(typeof(T));
        return (T)p;

    }

    public _WorldUnit Get_WorldUnit() {
        return _WorldUnitStack.Get();
    }
    public void Store_WorldUnit(_WorldUnit t) {
        _WorldUnitStack.Store(t);
    }

    /// <summary>
    /// Pairs with Store_WorldMeteor; a returned meteor is parked inactive with no parent until it
    /// is handed out again.
    /// </summary>
    public GameObject Get_WorldMeteor() {
        return _worldMeteorStack.Get();
    }
    public void Store_WorldMeteor(GameObject tgt) {
        _worldMeteorStack.Store(tgt);
    }


    string GetPlayerPlanet(P_WorldUnitInfo info)
    {
        // The name has three parts: a fixed prefix, a faction suffix from the state, and a
        // two-digit tier from land_lv. For example, a Republic planet at land_lv 8 yields
        // PFB_world_player_REPUBLIC02.
        string temp = "PFB_world_player_";
        switch (STATE_Utils.GetState(info.state))
        {
            case PLANET_STATE.Empire:
                temp += "EMPIRE";
                break;
            case PLANET_STATE.Republic:
                temp += "REPUBLIC";
                break;
            case PLANET_STATE.Union:
                temp += "UNITY";
                break;
            // Any state not listed above falls back to the EMPIRE look.
            default:
                temp += "EMPIRE";
                break;
        }
        // Levels up to 6 map to 01, above 6 up to 12 to 02, and above 12 up to 18 to 03; anything
        // above 18 or below 0 maps to 04.
        if (info.land_lv >= 0 && info.land_lv <= 6)
        {
            temp += "01";
        }
        else
            if (info.land_lv > 6 && info.land_lv <= 12)
            {
                temp += "02";
            }
            else
                if (info.land_lv > 12 && info.land_lv <= 18)
                {
                    temp += "03";
                }
                else
                {
                    temp += "04";
                }
        return temp;
    }

    string GetMonstPlanet(P_WorldUnitInfo info)
    {
        // Division by 4 groups levels in fours: land_lv 0–3 gives pirates_01, 4–7 gives 02, 8–11
        // gives 03, 12–15 gives 04, and 16 and up gives 05. For example, land_lv 10 gives k = 2,
        // so PFB_world_pirates_03. The cast truncates toward zero, so -1 to -3 give 01 and -4 or
        // lower fall to 05.
        int k = Mathf.FloorToInt((int)(info.land_lv/4));
        string name;
        switch (k)
        {
            case 0:
                name = "PFB_world_pirates_01";
                break;
            case 1:
                name = "PFB_world_pirates_02";
                break;
            case 2:
                name = "PFB_world_pirates_03";
                break;
            case 3:
                name = "PFB_world_pirates_04";
                break;
            default:
                name = "PFB_world_pirates_05";
                break;

        }
        return name;
    }

    string GetNpcPlanet(P_WorldUnitInfo info)
    {
        // The detailed NPC type depends on both land_type and land_lv. The area index from
        // planet_id is only used by the Jun and Zhou variants.
        PlanetType pType = PlanetTypeID.GetNpcPlanetType_Detail(info.land_type, info.land_lv);
        string name = " ";
        int areaIndex = WorldPositionCul.GetAreaIndex(info.planet_id);
        switch (pType)
        {
            case PlanetType.NPC_Ying:
                name = "PFB_world_npc_YING01";
                break;
            case PlanetType.NPC_Xian:
                name = "PFB_world_npc_XIAN01";
                break;
            case PlanetType.NPC_Jun:
                // Picks one of four Jun variants by area index modulo 4; for example, area 6 gives
                // 6 % 4 = 2, so JUN31. A negative index gives a negative remainder and lands in
                // the default JUN41.
                int k = areaIndex % 4;
                switch (k)
                {
                    case 0:
                        name = "PFB_world_npc_JUN11";
                        break;
                    case 1:
                        name = "PFB_world_npc_JUN21";
                        break;
                    case 2:
                        name = "PFB_world_npc_JUN31";
                        break;
                    case 3:
                        name = "PFB_world_npc_JUN41";
                        break;
                    default:
                        name = "PFB_world_npc_JUN41";
                        break;
                }
                break;
            case PlanetType.NPC_JingyingJun:
                name = "PFB_world_npc_JINGYING01";
                break;
            case PlanetType.NPC_Fu:
                name = "PFB_world_npc_FU01";
                break;
            case PlanetType.NPC_Zhou:
                int k2 = areaIndex;
                // Areas map in pairs: 7 and 6 give ZHOU11, 11 and 8 give ZHOU21, 13 and 16 give
                // ZHOU31, and 17 and 18 give ZHOU41. Every other area also gets ZHOU41.
                switch (k2)
                {
                    case 7:
                        name = "PFB_world_npc_ZHOU11";
                        break;
                    case 11:
                        name = "PFB_world_npc_ZHOU21";
                        break;
                    case 13:
                        name = "PFB_world_npc_ZHOU31";
                        break;
                    case 17:
                        name = "PFB_world_npc_ZHOU41";
                        break;
                    case 6:
                        name = "PFB_world_npc_ZHOU11";
                        break;
                    case 8:
                        name = "PFB_world_npc_ZHOU21";
                        break;
                    case 16:
                        name = "PFB_world_npc_ZHOU31";
                        break;
                    case 18:
                        name = "PFB_world_npc_ZHOU41";
                        break;
                    default:
                        name = "PFB_world_npc_ZHOU41";
                        break;
                }     
                break;
            case PlanetType.NPC_Ming:
                // Ming and Du share the same prefab.
                name = "PFB_world_Mechanical_Ball";
                break;
            case PlanetType.NPC_Du:
                name = "PFB_world_Mechanical_Ball";
                break;
            case PlanetType.NPC_Huang:
                name = "PFB_world_npc_HUANGCHENG";
                break;
            default:
                name = "PFB_world_npc_YING01";
                break;
        }
        return name;
    }

    string GetResPlanetInfo(P_WorldUnitInfo info)
    {
        string name;

        // Only land_type codes 301, 302, 303 and 305 have their own prefab; any other code falls
        // back to JINSHU.
        switch (info.land_type)
        {
            case 301:
                name = "PFB_world_res_JINSHU";
                break;
            case 302:
                name = "PFB_world_res_SHUIJING";
                break;
            case 303:
                name = "PFB_world_res_NENGLIANG";
                break;
            case 305:
                name = "PFB_world_res_KEJIN";
                break;
            default:
                name = "PFB_world_res_JINSHU";
                break;
        }
        return name;
    }
    /// <summary>
    /// 城池
    /// </summary>
    string GetCenterAreaWall_name(P_WorldUnitInfo info)
    {
        // Every wall planet uses the same prefab, whatever info holds.
        return "PFB_world_Obstruct_Obstruct_forts";
    }

    string GetFarmResName(P_WorldUnitInfo info)
    {
        string name;
        // Same pattern for farm-resource types: five listed codes, and all others fall back to
        // buf_tranship.
        switch (info.land_type)
        {
            case 502:
                name = "PFB_world_wreckage1";
                break;
            case 503:
                name = "PFB_world_buf_tranship";
                break;
            case 511:
                name = "PFB_world_buf_secretplanet";
                break;
            case 512:
                name = "PFB_world_buf_sdspdup";
                break;
            case 513:
                name = "PFB_world_buf_bdspdup";
                break;
            default:
                name = "PFB_world_buf_tranship";
                break;
        }
        return name;
    }

    public string GetPlanetType_name(P_WorldUnitInfo info)
    {
        string temp = "PFB_world_res_SHUIJING";
        // Routes by the coarse planet category derived from land_type to the per-category namer;
        // each namer reads different fields of info.
        PlanetType pType = PlanetTypeID.GetPlanetType(info.land_type);

        switch (pType)
        {
            case PlanetType.Player:
                return GetPlayerPlanet(info);
            case PlanetType.Pirate:
                return GetMonstPlanet(info);
            case PlanetType.GREAT_WALL:
                return GetCenterAreaWall_name(info);
            case PlanetType.NPC:
                return GetNpcPlanet(info);
            case PlanetType.Res:
                return GetResPlanetInfo(info);
            case PlanetType.FarmRes:
                return GetFarmResName(info);
        }

        // Categories without a namer get the SHUIJING resource prefab.
        return temp;
    }

    //以下行星Obj
    PlanetObjPool getPlanetListByName(string objName)
    {
        // The first request for a prefab name builds a new pool, which loads Planets/<name> and
        // the planet frame and preloads five units, so the first Get of a new kind is the most
        // expensive.
        if(!_PlanetStackList.ContainsKey(objName)){
            _PlanetStackList.Add(objName, new PlanetObjPool(objName));
        }
        return _PlanetStackList[objName];
    }

    public _WorldUnit Get_PlanetObj(P_WorldUnitInfo info)
    {
        return Get_PlanetObj(GetPlanetType_name(info));
    }

    public _WorldUnit Get_PlanetObj(string planetPfb)
    {
        // getPlanetListByName returns a pool for any name, creating one on a miss.
        PlanetObjPool p = getPlanetListByName(planetPfb);;
        if (p != null)
        {
            return p.Get();
        }
        return null;
    }

    public void Store_PlanetObj(P_WorldUnitInfo info, _WorldUnit t)
    {
        // The pool is chosen by the unit's own name, not by info, so the unit's name must equal
        // the prefab name it was fetched with. A different name makes a separate pool under that
        // name.
        PlanetObjPool p = getPlanetListByName(t.name);
        if(p == null){
            p = getPlanetListByName(GetPlanetType_name(info));
        }
        if (p != null)
        {
            p.Store(t);
        }
    }

    //以下其他效果Obj
    EffectPool getEffectListByName(string effectName)
    {
        // Effect pools are created on first use with three preloaded clones. Store_EffectObj must
        // pass the same name as Get_PlanetEffect so the object lands back in its pool.
        if (!_EffectStackList.ContainsKey(effectName))
        {
            _EffectStackList.Add(effectName, new EffectPool(effectName));
        }
        return _EffectStackList[effectName];
    }

    public GameObject Get_PlanetEffect(string effectName)
    {
        EffectPool p = getEffectListByName(effectName);
        if (p != null)
        {
            return p.Get();
        }
        return null;
    }
    public void Store_EffectObj( string effectName,GameObject t )
    {
        EffectPool p = getEffectListByName(effectName);
        if (p != null)
        {
            p.Store(t);
        }
    }
}
/// <summary>
/// Pool for plain objects created with new(). The constructor stacks five instances, Get pops one
/// or creates a new one when empty, and Store pushes the object back as-is with no reset.
/// </summary>
class ObjPool<T> where T : class,new()
{
    private Stack<T> m_objStack = new Stack<T>();

    public T Get()
    {
        if (m_objStack.Count > 0)
        {
            return m_objStack.Pop();
        }
        return new T();
    }

    public void Store(T t)
    {
        m_objStack.Push(t);
    }

    public void SupMore(int num)
    {
        for (int i = 0; i < num; i++)
        {
            T temp = new T();
            Store(temp);
        }
    }

    public ObjPool()
    {
        SupMore(5);
    }
}

/// <summary>
/// GameObject pool cloning one template. Stacked objects are inactive and unparented, and Get
/// reactivates them.
/// </summary>
class EffectPool
{
    Stack<GameObject> m_objStack = new Stack<GameObject>();
    string effectName = null;
    GameObject effectObj0;

    public void Clear()
    {
        m_objStack.Clear();
    }

    public GameObject Get()
    {
        // An empty stack is refilled with five clones before popping.
        if (m_objStack.Count <= 0) {
            SupMore(5);
        }
        GameObject t = m_objStack.Pop();
        t.SetActive(true);
        return t;
    }

    public void Store(GameObject t)
    {
        // Unparenting keeps the pooled object from being destroyed or moved along with the
        // hierarchy it was attached to.
        t.transform.SetParent(null);
        t.SetActive(false);
        m_objStack.Push(t);
    }

    public void SupMore(int num)
    {
        for (int i = 0; i < num; i++)
        {
            GameObject temp = (GameObject)GameObject.Instantiate(effectObj0);
            // Renaming the clone to the effect name replaces Unity's "(Clone)" suffix.
            temp.gameObject.name = effectName;
            Store(temp);
        }
    }

    public EffectPool(GameObject g)
    {
        effectName = g.name;
        effectObj0 = g;
        SupMore(3);
    }

    public EffectPool(string name)
    {
        // The name is both the dictionary key and the resource path handed to JDResources.Load.
        effectName = name;
        effectObj0 = JDResources.Load<GameObject>(name);
        SupMore(3);
    }
}
/// <summary>
/// Planet pool for one prefab name. Each pooled _WorldUnit wraps a frame instance with the planet
/// model placed under its Root/PlanetAnchor. It keeps two stacks: m_objStack holds units ready to
/// hand out, and m_objStack2 collects returned ones.
/// </summary>
class PlanetObjPool
{
    Stack<_WorldUnit> m_objStack2 = new Stack<_WorldUnit>();
    Stack<_WorldUnit> m_objStack = new Stack<_WorldUnit>();

    int supCount = 5;
    string pfbName = "";
    public void Clear()
    {
        m_objStack.Clear();
        m_objStack2.Clear();
    }

    public _WorldUnit Get()
    {
        if (m_objStack.Count <= 0)
        {
            // When the ready stack runs dry, returned units are reused only if more than supCount
            // (5) have piled up, and then all of them move over at once. Otherwise five new units
            // are built and the returned ones keep waiting. For example, with 4 returned Get
            // builds 5 new; with 6 returned, all 6 move to the ready stack.
            if (m_objStack2.Count > supCount)
            {
                int count = m_objStack2.Count;
                for (int i = 0; i < count; i++)
                {
                    m_objStack.Push(m_objStack2.Pop());
                }
            }
            else
            {
                SupMore(supCount);
            }
            
        }
        _WorldUnit t = m_objStack.Pop();
        // Activating through the unit's gameObject undoes the deactivation done by Store or
        // PushStack.
        t.gameObject.SetActive(true);
        return t;
    }

    public void Store(_WorldUnit t)
    {
        t.transform.SetParent(null);
        t.gameObject.SetActive(false);
        // Returned units go to the holding stack, not straight to the ready one.
        m_objStack2.Push(t);
    }
    //暂存
    void PushStack(_WorldUnit t)
    {
        // Same reset as Store, but it feeds the ready stack directly; SupMore uses it for freshly
        // built units.
        t.transform.SetParent(null);
        t.gameObject.SetActive(false);
        m_objStack.Push(t);
    }

    public void SupMore(int num)
    {
        for (int i = 0; i < num; i++)
        {
            GameObject temp = (GameObject)GameObject.Instantiate(frame0);
            GameObject t = (GameObject)GameObject.Instantiate(unitObj0);
            _WorldUnit unit = new _WorldUnit();
            // Each unit is a new frame plus a new planet model. The model is parented under the
            // frame's Root/PlanetAnchor child and centred there, so the frame prefab must contain
            // that path.
            t.transform.SetParent(temp.transform.FindChild("Root").FindChild("PlanetAnchor").transform);
            t.transform.localPosition = Vector3.zero;
            // The unit is bound to the frame's ObjectGroup component, not to the model.
            unit.InitObj(temp.GetComponent<ObjectGroup>());
            unit.ActiveEffectManager();
            t.SetActive(true);
            // The frame is named after the pool's prefab name.
            temp.name = pfbName;
            PushStack(unit);
        }
        
    }

    public PlanetObjPool(GameObject g)
    {
        unitObj0 = g;
        SupMore(supCount);
    }
    GameObject unitObj0;//citys
    GameObject frame0;

    public PlanetObjPool(string name)
    {
        pfbName = name;
        unitObj0 = JDResources.Load<GameObject>("Planets/"+name);
        // The frame prefab is the same for every planet pool; only the model loaded from Planets/
        // differs per name.
        frame0 = JDResources.Load<GameObject>("PlanetBasic/PlanetFrame");
        SupMore(supCount);
    }
}


/// <summary>
/// GameObject pool for one template, used here for meteors: three copies at construction, and five
/// more whenever Get finds it empty.
/// </summary>
class GameObjPool
{
    Stack<GameObject> m_objStack = new Stack<GameObject>();
    GameObject unitObj0;

    public void Clear()
    {
        m_objStack.Clear();
    }

    public GameObject Get()
    {
        if (m_objStack.Count <= 0)
        {
            SupMore(5);
        }
        GameObject t = m_objStack.Pop();
        t.SetActive(true);
        return t;
    }

    public void Store(GameObject t)
    {
        t.transform.SetParent(null);
        t.SetActive(false);
        m_objStack.Push(t);
    }

    public void SupMore(int num)
    {
        for (int i = 0; i < num; i++)
        {
            GameObject t = (GameObject)GameObject.Instantiate(unitObj0);
            t.transform.localPosition = Vector3.zero;
            Store(t);
        }
    }

    public GameObjPool(GameObject g)
    {
        unitObj0 = g;
        SupMore(3);
    }
}
