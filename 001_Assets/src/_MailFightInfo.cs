/*
 * Fills a battle-report panel with two sides: index 0 of every array is the attacker and index 1
 * the defender. It shows each side's name, coordinates, portrait, nation icon, win/lose icon and
 * troop totals, plus a scroll list that pairs the attacking and defending ships row by row. The
 * constructor caches the nodes and OnCreateMono builds the list and button handlers, so both must
 * run before Refresh. Refresh stores both sides' coordinates in _atk and _def, and the two jump
 * buttons read them later to move the world view to that planet.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 战报-战斗详情
/// </summary>
public class _MailFightInfo : MonoClass
{
    private Button _btnAttackToWorld;
    private Button _btnDefenceToWorld;
    // Name
    private Text[] _sideNames;
    // 总兵力
    private Text[] _totalSoldier;
    // 损失兵力
    private Text[] _lossSoldier;
    // 坐标
    private Text[] _sideCoords;
    // 头像
    private Image[] _sideHeadIcons;
    // 胜负
    private Image[] _sideResultIcons;
    // 国家标志
    private Image[] _sideCountryIcons;
    // 胜负图标
    private Sprite[] _sideResultIconSprites;
    private Transform _root;
    private ListView _listView;

    /// <summary>
    /// Coordinates of the last refreshed attacker and defender, read by the jump buttons. They are
    /// zero vectors until Refresh runs.
    /// </summary>
    private Vector2 _atk;
    private Vector2 _def;

    /// <summary>
    /// Ships reused across refreshes, split by side and padded with nulls to equal length.
    /// </summary>
    List<P_ShipFightingInfo> _atkShips = new List<P_ShipFightingInfo>(6);
    List<P_ShipFightingInfo> _defShips = new List<P_ShipFightingInfo>(6);
    /// <summary>
    /// 初始化节点
    /// </summary>
    /// <param name="trans"></param>
    public _MailFightInfo(Transform trans)
        : base(trans)
    {
        _sideNames = new Text[2];
        _totalSoldier = new Text[2];
        _lossSoldier = new Text[2];
        _sideCoords = new Text[2];
        _sideHeadIcons = new Image[2];
        _sideResultIcons = new Image[2];
        _sideCountryIcons = new Image[2];
        _sideResultIconSprites = new Sprite[2];
        _btnAttackToWorld = transform.Find<Button>("User/User_01/Btn_aktworld");
        _btnDefenceToWorld = transform.Find<Button>("User/User_02/Btn_defworld");
        // 节点缓存
        _sideNames[0] = transform.Find<Text>("User/User_01/Text_name");
        _sideNames[1] = transform.Find<Text>("User/User_02/Text_name");
        _totalSoldier[0] = transform.Find<Text>("Soldier/User_01/Text_soldier");
        _totalSoldier[1] = transform.Find<Text>("Soldier/User_02/Text_soldier");
        _lossSoldier[0] = transform.Find<Text>("Soldier/User_01/Text_die");
        _lossSoldier[1] = transform.Find<Text>("Soldier/User_02/Text_die");
        _sideCoords[0] = transform.Find<Text>("User/User_01/Text_coord");
        _sideCoords[1] = transform.Find<Text>("User/User_02/Text_coord");
        _sideHeadIcons[0] = transform.Find<Image>("User/User_01/Img_head");
        _sideHeadIcons[1] = transform.Find<Image>("User/User_02/Img_head");
        _sideResultIcons[0] = transform.Find<Image>("VictoryDefeat/Img_Atk");
        _sideResultIcons[1] = transform.Find<Image>("VictoryDefeat/Img_Def");
        _sideCountryIcons[0] = transform.Find<Image>("VictoryDefeat/Img_AtkState");
        _sideCountryIcons[1] = transform.Find<Image>("VictoryDefeat/Img_DefState");
        // The win and lose sprites are taken from whatever the two result images show in the
        // prefab. Slot 0 (the attacker image's sprite) stands for a win and slot 1 for a loss.
        _sideResultIconSprites[0] = _sideResultIcons[0].sprite;
        _sideResultIconSprites[1] = _sideResultIcons[1].sprite;
        _root = transform.Find<Transform>("ScrollView");
    }
    public override void OnCreateMono()
    {
        _listView = ListView.Create<ListFightInfo>(_root);
        InitListerner();
    }

    void InitListerner()
    {
        // Both handlers share this captured local. Each click overwrites it before use, so no
        // value carries over between clicks.
        int cid;
        _btnAttackToWorld.onClick.AddListener(delegate
        {
            // Closes every dialog, converts the stored coordinate to a planet id and queues it as
            // the world camera target. It switches scenes only when the current scene is not
            // already "World".
            DialogManager.CloseAllDialog();
            cid = WorldPositionCul.WorldPosToPlanetId(_atk);
            WorldTrigger.Inst.SetNextTargetPos(cid);
            if (_GameSceneManager.Instance.CurrentScene.Name != "World")
            {
                _GameSceneManager.Instance.SwitchScene("World");
            }
        });
        _btnDefenceToWorld.onClick.AddListener(delegate
        {
            DialogManager.CloseAllDialog();
            cid = WorldPositionCul.WorldPosToPlanetId(_def);
            WorldTrigger.Inst.SetNextTargetPos(cid);
            if (_GameSceneManager.Instance.CurrentScene.Name != "World")
            {
                _GameSceneManager.Instance.SwitchScene("World");
            }
        });
    }

    /// <summary>
    /// A win returns slot 0 and a loss returns slot 1. Passing !isWin for the defender makes the
    /// two sides always show opposite icons.
    /// </summary>
    Sprite GetResultIconSprite1(bool isWin)
    {
        if (!isWin)
        {
            return _sideResultIconSprites[1];
        }
        return _sideResultIconSprites[0];
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    public void Refresh(P_MailDetail data)
    {
        // A win value of 1 means the attacker won, and any other value counts as a loss.
        bool isWin = data.win == 1 ? true : false;

        _sideResultIcons[0].sprite = GetResultIconSprite1(isWin);
        _sideCountryIcons[0].sprite = WorldUtils.GetStateIconMini(data.atk_state);
        _sideNames[0].text = data.uname_atk;

        var coord = GLobal.GetCoordByCastleId(data.castle_id_atk);
        _atk = coord;

        _sideCoords[0].text = string.Format("[{0},{1}]", coord.x, coord.y);
        _sideHeadIcons[0].sprite = Cfg.Role.GetHeadIcon(data.atk_photo);

        _sideResultIcons[1].sprite = GetResultIconSprite1(!isWin);
        _sideCountryIcons[1].sprite = WorldUtils.GetStateIconMini(data.def_state);
        _sideNames[1].text = data.uname_def;

        coord = GLobal.GetCoordByCastleId(data.castle_id_def);
        _def = coord;
        _sideCoords[1].text = string.Format("[{0},{1}]", coord.x, coord.y);
        _sideHeadIcons[1].sprite = Cfg.Role.GetHeadIcon(data.def_photo);

        _totalSoldier[0].text = string.Format(Lang.Get("总兵力：{0}"), GLobal.NumFormat(data.atk_total_hp));
        _totalSoldier[1].text = string.Format(Lang.Get("总兵力：{0}"), GLobal.NumFormat(data.def_total_hp));
        _lossSoldier[0].text = string.Format(Lang.Get("损失兵力：{0}"), GLobal.NumFormat(data.atk_loss_hp));
        _lossSoldier[1].text = string.Format(Lang.Get("损失兵力：{0}"), GLobal.NumFormat(data.def_loss_hp));

        // The list and both side lists are cleared first so that a reused panel shows no ships
        // from an earlier report.
        _listView.Clear();

        _atkShips.Clear();
        _defShips.Clear();

        int cnt = data.ship_info.Count;
        P_ShipFightingInfo info;
        for (int i = 0; i < cnt; i++)
        {
            info = data.ship_info[i];
            // A ship_uuid below 20000 is put on the attacking side, and any other value on the
            // defending side.
            if (info.ship_uuid < 20000)
            {
                _atkShips.Add(info);
            }
            else
            {
                _defShips.Add(info);
            }
        }

        int atkC = _atkShips.Count;
        int defC = _defShips.Count;
        cnt = System.Math.Max(atkC,defC);

        // The shorter side is padded with nulls so that rows line up. With 3 attackers and 1
        // defender, cnt is 3 and the defender list gets 2 nulls, which gives 3 rows with empty
        // right cells in rows 2 and 3.
        while (_atkShips.Count < cnt)
        {
            _atkShips.Add(null);
        }
        while (_defShips.Count < cnt)
        {
            _defShips.Add(null);
        }

        for (int i = 0; i < cnt; i++)
        {
            _listView.AddItem<ListFightInfo>().Refresh(_atkShips[i], _defShips[i],data);
        }
    }
}
