/*
 * Plays a scripted, time-driven battle demonstration for new players. InitParams has to run before
 * Awake, because Awake picks a grid material with state-1. OnShow stores the type, resets every
 * object and timer, and invokes the show callback. Update then drives either Play1, the planet
 * battle, or Play2, the grid capture that hands over to Play1 by pushing its timer past play2Time.
 * Each step is gated by a time total built from Time.deltaTime together with a step counter that
 * moves forward, so each step's action fires once per run.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 观看战斗引导界面，用于新玩家引导
/// </summary>
public class _SpaceBattleGuide : MonoBehaviour {

    /// <summary>
    /// A value of 2 selects Play2 and the central-universe texts; any other value selects Play1 and
    /// the planet texts.
    /// </summary>
    private int TYPE;

    /// <summary>
    /// 3D模型容器
    /// </summary>
    [SerializeField] private Transform _3D_Mod;
    /// <summary>
    /// 1：个人等级区域；2：同盟等级区域材质
    /// </summary>
    [SerializeField] private Material[] _gridMat;
    [SerializeField] private GameObject gridS0;
    [SerializeField] private GameObject gridV0;
    [SerializeField] private GameObject gridW0;

    [SerializeField] private GameObject warpClickUI;

    /// <summary>
    /// UI容器
    /// </summary>
    [SerializeField] private Transform _uiPage;
    /// <summary>
    /// 3D战斗容器
    /// </summary>
    [SerializeField] private GameObject _battleScreen;
    [SerializeField] private Canvas _dCanvas;

    [SerializeField] private Button _btnClose;
    [SerializeField] private Image _blackScreen;


    [SerializeField] private Text _txtBroadcast;


    [SerializeField] private GameObject _planetShield;

    [SerializeField] private GameObject _obj_planetPanel;
    [SerializeField] private _SBG_joinPanel _obj_joinPane;

    /// <summary>
    /// Parallel arrays indexed by fleet number. SetFleet reads indices 0 to 6, since
    /// AddAtkPlayer(5) calls SetFleet(6), so these arrays and _obj_fleets_Enemy need seven entries.
    /// </summary>
    [SerializeField] private GameObject[] _obj_fleets;
    [SerializeField] private _FleetLine[] _cs_lines;
    [SerializeField] private _SBG_fleetShip[] _cs_ships;

    [SerializeField] private GameObject[] _obj_backHomeFleets;
    [SerializeField] private _FleetLine[] _cs_lines_backHome;
    [SerializeField] private _SBG_fleetShip[] _cs_ships_backHome;
    /// <summary>
    /// Each return destination is the negation of the matching entry in _fleetEnds.
    /// </summary>
    private Vector3[] _fleetEnds_backHome = new[] {
        new Vector3(-52, 0, 36),
        new Vector3(-63, 0, 70),
        new Vector3(-50, 0, -66),
        new Vector3(-135, 0, -17),
        new Vector3(115, 0, 37),
        new Vector3(55, 0, -108),
        new Vector3(36, 0, 102),
    };

    [SerializeField] private GameObject[] _obj_fleets_Grid;
    [SerializeField] private _FleetLine[] _cs_lines_Grid;
    [SerializeField] private _SBG_fleetShip[] _cs_ships_Grid;

    private Vector3[] _fleetEnds = new[] {
        new Vector3(52, 0, -36),
        new Vector3(63, 0, -70),
        new Vector3(50, 0, 66),
        new Vector3(135, 0, 17),
        new Vector3(-115, 0, -37),
        new Vector3(-55, 0, 108),
        new Vector3(-36, 0, -102),
    };

    [SerializeField] private _SBG_broadcast _broadcast;

    [SerializeField] private GameObject[] _obj_fleets_Enemy;

    private Vector3[] _fleetEnds_enemy = new[] {
        new Vector3(77, 0, 64),
        new Vector3(100,0,-38),
        new Vector3(-63, 0, -106),
        new Vector3(16, 0, -114),
        new Vector3(-100, 0, 85),
        new Vector3(-128, 0, 26),
        new Vector3(24, 0, 85),
    };

    /// <summary>
    /// Travel durations per fleet index, passed to SetPath. Return trips use half the value, with a
    /// minimum of 15.
    /// </summary>
    private int[] _fleetTime = new[] { 55, 45, 45, 45, 45, 25, 15 };
    private int[] _fleetTime_Enemy = new[] { 55, 45, 45, 45, 45, 25, 15 };


    /// <summary>
    /// Awake fills _obj_GridsS and _obj_GridsV with one clone per _obj_Grids entry, so both arrays
    /// must be at least that long.
    /// </summary>
    [SerializeField] private GameObject[] _obj_Grids;
    [SerializeField] private GameObject[] _obj_GridsW;
    [SerializeField] private GameObject[] _obj_GridsS;
    [SerializeField] private GameObject[] _obj_GridsV;
    [SerializeField] private Text[] _playerName;
    [SerializeField] private Text _txtTitle;
    [SerializeField] private Text _txtBattleType;
    [SerializeField] private Text _txtDesc;

    [SerializeField] private Text[] _txtToTranlate;

    private System.Action ShowCallback;
    private System.Action CloseCallback;
    private int state;
    private string uname;
    private string[] _str_boards;



    /// <summary>
    /// Both callbacks are invoked without a null check, and uname is placed into every player name
    /// label and broadcast text.
    /// </summary>
    public void InitParams(System.Action close, System.Action show, int State, string Name)
    {
        CloseCallback = close;
        ShowCallback = show;
        state = State;
        uname = Name;
    }
    /// <summary>
    /// One pair per AddAtkPlayer index from 0 to 5, added to the own and the enemy counters.
    /// </summary>
    private int[] _atkArmies = new[] { 141458, 247089, 154399, 158718, 162180, 169878 };
    private int[] _defArmies = new[] { 131358, 127689, 188399, 258008, 112899, 139655 };

    /// <summary>
    /// 关闭界面的特殊效果
    /// </summary>
    private Sequence _inCloseSq;
    /// <summary>
    /// The first callback starts the scale and move tweens, which run alongside the appended 0.7 s
    /// DOScaleZ. The object is deactivated only after that, but CloseCallback is invoked at once,
    /// before the animation plays.
    /// </summary>
    private void OnClose()
    {
        var fadeTime = 0.7f;
        _inCloseSq=DOTween.Sequence()
            .AppendCallback(() =>
             {
                 _uiPage.DOScale(0.1f, fadeTime);
                 _uiPage.DOMove(new Vector3(320 + Screen.width/2, 303 + Screen.height/2, 0), fadeTime);
             })
            .Append(_uiPage.DOScaleZ(0.1f, fadeTime))
            .AppendCallback(() =>
            {
                this.gameObject.SetActive(false);
            });
        CloseCallback();

    }

    private void RefreshTexts()
    {
        switch (TYPE)
        {
            default:
                _txtTitle.text = Lang.Get("星球战玩法说明");
                _txtBattleType.text = Lang.Get("星球战");
                _txtDesc.text = Lang.Get("1.指挥官等级达到45级可以攻打星球。\n2.攻打星球需要多名指挥官协同作战。\n3.星球每隔一定时间,产出装备图纸和材料。\n4.己方占领的星球,受到攻击时,可以邀请本势力指挥官协助防守。");
                break;
            case 2:
                _txtTitle.text = Lang.Get("中心宇宙玩法说明");
                _txtBattleType.text = Lang.Get("中心宇宙战");
                _txtDesc.text = Lang.Get("1.可以攻击相邻地块,攻击成功,地块归属我方势力;与我方势力不相邻的地块不能攻击.\n2.若地块上有海盗,采集点或基地时,要先击败海盗,采空采集点或击飞基地后,才能攻击地块.\n3.攻击星球需要多名指挥官协同作战,攻击成功,可占领星球,获取星球产出的装备图纸和材料");
                break;
        }
    }

    private void Awake()
    {
        if (_inCloseSq != null)
            _inCloseSq.Complete();

        _btnClose.onClick.AddListener(OnClose);

        // One chat line per AddAtkPlayer index, in the same order as _atkArmies.
        _atkPlayers = new[] {
            Lang.Get("[大卫] 我加入了"),
            Lang.Get("[莫尔顿] 已加,其他兄弟速度加入"),
            Lang.Get("[史丹尼]敌军支援了,大家别怂!"),
            Lang.Get("[瑟维斯] 对,别怂!快点加入!"),
            Lang.Get("[卡尔文] 集结百万大军,一定能打下来!"),
            Lang.Get("[我] 兄弟们给力,联盟百万大军,必胜!")
        };
        // _txtToTranlate needs at least three entries.
        _txtToTranlate[0].text = Lang.Get("[守]") + Lang.Get("土星");
        _txtToTranlate[1].text = Lang.Get("天体防御值") + " 45370/45370";
        _txtToTranlate[2].text = Lang.Get("天体防御值") + "  <Color=#ff6600ff>724834</Color>/724835";

        //先实例化
        for (int i = 0; i < _obj_Grids.Length; i++)
        {
            // Each clone is parented under its grid without keeping world position and takes that
            // grid's layer. The V clone also sets the layer on all of its children.
            _obj_GridsS[i] = Instantiate(gridS0);
            _obj_GridsS[i].transform.SetParent(_obj_Grids[i].transform, false);
            _obj_GridsS[i].gameObject.GetComponent<MeshRenderer>().material = _gridMat[state-1];
            _obj_GridsS[i].layer = _obj_Grids[i].layer;
            _obj_GridsV[i] = Instantiate(gridV0);
            _obj_GridsV[i].transform.SetParent(_obj_Grids[i].transform, false);

            _obj_GridsV[i].SetLayerToChildren(_obj_Grids[i].layer);
        }

        for (int i = 0; i < _obj_GridsW.Length; i++)
        {
            GameObject _str = Instantiate(gridW0);
            _str.transform.SetParent(_obj_GridsW[i].transform, false);
            _str.SetLayerToChildren(_obj_GridsW[i].layer);
        }

        warpClickUI.SetActive(false);
    }

    /// <summary>
    /// Returns every object to its starting state and zeroes both timers and step counters, so each
    /// OnShow restarts the script from the beginning. It also undoes the shrink and move that
    /// OnClose applied to _uiPage.
    /// </summary>
    private void Reset()
    {
        _blackScreen.DOKill();
        _blackScreen.color = new Color(0, 0, 0, 0);

        _uiPage.localPosition = Vector3.zero;
        _uiPage.localScale = Vector3.one;
        
        _broadcast.gameObject.SetActive(false);
        _planetShield.SetActive(false);
        _stepCount = 0;
        _displayTime = 0;

        _stepCount2 = 0;
        _displayTime2 = 0;

        npcPlanet.SetActive(false);
        playerBase.SetActive(false);

        _obj_planetPanel.SetActive(false);
        _obj_joinPane.Hide();

        _txtBroadcast.text = " ";
        for (int i = 0; i < _playerName.Length; i++)
        {
            _playerName[i].text = uname;
        }

        for (int i = 0; i < _obj_fleets.Length; i++)
        {
            _obj_fleets[i].SetActive(false);
        }

        for (int i = 0; i < _obj_backHomeFleets.Length; i++)
        {
            _obj_backHomeFleets[i].SetActive(false);
        }

        for (int i = 0; i < _obj_fleets_Enemy.Length; i++)
        {
            _obj_fleets_Enemy[i].SetActive(false);
        }
        _obj_fleets_Grid[0].SetActive(false);

        HideAllGrid();

        RefreshTexts();
    }

    /// <summary>
    /// 显示，动画
    /// </summary>
    public void OnShow(int type=1)
    {
        gameObject.SetActive(true);
        TYPE = type;
        Reset();
        ShowCallback();
    }

    private void SetFleet(int _index)
    {
        _obj_fleets[_index].SetActive(true);
        _cs_ships[_index].SetPath(Vector3.zero, _fleetEnds[_index], _fleetTime[_index]);

        _obj_fleets_Enemy[_index].SetActive(true);
        // The enemy ship is the first _SBG_fleetShip found under the enemy fleet object.
        _obj_fleets_Enemy[_index].GetComponentsInChildren<_SBG_fleetShip>()[0].SetPath(Vector3.zero, _fleetEnds_enemy[_index], _fleetTime_Enemy[_index]);
    }

    private void SetFleetReturn(int _index)
    {
        _obj_backHomeFleets[_index].SetActive(true);
        // Example: index 0 gives 55/2 = 27 by integer division, and index 6 gives 15/2 = 7, which
        // is raised to 15.
        _cs_ships_backHome[_index].SetPath(Vector3.zero, _fleetEnds_backHome[_index], Mathf.Max(_fleetTime[_index] / 2,15));
    }

    private string[] _atkPlayers;

    /// <summary>
    /// 增加一个攻击者
    /// </summary>
    /// <param name="index"></param>
    private void AddAtkPlayer(int index)
    {
        // Attacker i launches fleet i+1, since fleet 0 is the player's own fleet launched by
        // Play1. The broadcast is cleared so DOText types the new line from empty.
        SetFleet(index+1);
        _obj_joinPane.AddArmy(_atkArmies[index]);
        _obj_joinPane.AddArmy_enemy(_defArmies[index]);
        _txtBroadcast.text = string.Empty;
        _txtBroadcast.DOText(_atkPlayers[index], 0.5f);
    }

    [SerializeField] private GameObject npcPlanet;
    [SerializeField] private GameObject playerBase;
    /// <summary>
    /// Timeline in seconds: after 1 the planet panel shows; after 4 the player's fleet launches
    /// with a broadcast; after 6 the join panel opens. From 8 to 18 one attacker joins every 2 s.
    /// After 21 the join panel hides, after 23 the planet is captured, after 25 the screen fades
    /// out, and after 28 the script restarts.
    /// </summary>
    private void Play1()
    {
        npcPlanet.SetActive(true);
        playerBase.SetActive(true);

        if (_displayTime > 1)
        {
            if (_stepCount == 0)
            {
                _obj_planetPanel.SetActive(true);
                _stepCount++;
            }
            else if (_displayTime > 4)
            {
                if (_stepCount==1)
                {
                    _stepCount++;
                    _obj_planetPanel.SetActive(false);
                    SetFleet(0);
                    _txtBroadcast.DOText(string.Format(Lang.Get("[战役通知]我军的{0}对敌对势力的<Color=#ffcc00ff>土星</Color>发起了战役。<Color=#ff9900ff>点击前往查看</Color>"),uname), 0.75f);
                }
            }
        }

        // Only one branch of this chain runs per frame. Setting _stepCount to each branch's value
        // stops earlier branches from firing again.
        if (_displayTime > 6 && _stepCount == 2)
        {
            _stepCount = 3;
            _obj_joinPane.Show();
        }
        else if (_displayTime > 8 && _stepCount <= 3)
        {
            _stepCount = 4;
            AddAtkPlayer(0);
        }
        else if (_displayTime > 10 && _stepCount <= 4)
        {
            _stepCount = 5;
            AddAtkPlayer(1);
        }
        else if (_displayTime > 12 && _stepCount <= 5)
        {
            _stepCount = 6;
            AddAtkPlayer(2);
        }
        else if (_displayTime > 14 && _stepCount <= 6)
        {
            _stepCount = 7;
            AddAtkPlayer(3);
        }
        else if (_displayTime > 16 && _stepCount <= 7)
        {
            _stepCount = 8;
            AddAtkPlayer(4);
        }
        else if (_displayTime > 18 && _stepCount <= 8)
        {
            _stepCount = 9;
            AddAtkPlayer(5);
        }
        else if (_displayTime > 21 && _stepCount <= 9)
        {
            _stepCount = 10;
            _obj_joinPane.Hide();
        }
        else if (_displayTime > 23 && _stepCount <= 10)
        {
            _stepCount = 11;
            _planetShield.SetActive(true);
            _txtBroadcast.text = string.Empty;
            _txtBroadcast.DOText(string.Format(Lang.Get("[战役通知]敌方<Color=#ffcc00ff>土星</Color>由我方{0}率众成功占领。"),  uname), 0.5f);
            _broadcast.gameObject.SetActive(true);
            _broadcast.DoStart(uname);

            // On capture, all outgoing fleets of both sides are hidden, and every return fleet is
            // sent back along the negated paths.
            for (int i = 0; i < _obj_fleets_Enemy.Length; i++)
            {
                _obj_fleets_Enemy[i].SetActive(false);
            }
            for (int i = 0; i < _obj_fleets.Length; i++)
            {
                _obj_fleets[i].SetActive(false);
            }
            for (int i = 0; i < _obj_backHomeFleets.Length; i++)
            {
                SetFleetReturn(i);
            }
        }
        else if (_displayTime > 25 && _stepCount <= 11)
        {
            _stepCount = 12;
            _blackScreen.DOColor(new Color(0, 0, 0, 1), 3f);
        }
        else if (_displayTime > 28)
        {
            // OnShow(1) resets the script and sets TYPE to 1, so a run that began with Play2 loops
            // as Play1 afterwards. ShowCallback is also invoked again on every loop.
            OnShow(1);
        }

        _displayTime += Time.deltaTime;

    }
    /// <summary>
    /// Play2 runs while _displayTime2 &lt;= play2Time. Step 4 sets the timer to this value, and the
    /// following += Time.deltaTime pushes it past, so Play1 takes over. Because the field is
    /// static, changing it affects every instance.
    /// </summary>
    public static float play2Time=100f;

    /// <summary>
    /// Killing the V tweens stops their OnComplete callbacks from reactivating logic after the
    /// grids have been hidden.
    /// </summary>
    private void HideAllGrid()
    {
        for (int i = 0; i < _obj_Grids.Length; i++)
        {
            _obj_GridsS[i].SetActive(false);
            _obj_GridsV[i].SetActive(false);
            _obj_GridsV[i].transform.DOKill();
        }
        for (int i = 0; i < _obj_GridsW.Length; i++)
        {
            _obj_GridsW[i].SetActive(false);
        }
    }

    /// <summary>
    /// Shows the S and V objects of grid x, then scales V's z to 1 over one second and hides V when
    /// that finishes. A repeat call kills the running tween first.
    /// </summary>
    private void ShowGrid(int x)
    {
        _obj_GridsS[x].SetActive(true);
        _obj_GridsV[x].SetActive(true);
        _obj_GridsV[x].transform.DOKill();
        _obj_GridsV[x].transform.DOScaleZ(1, 1f).OnComplete(() =>
        {
            _obj_GridsV[x].SetActive(false);
        });
    }

    private void Play2()
    {
        if (_displayTime2 <= play2Time)
        {
            if (_stepCount2 == 0)
            {
                npcPlanet.SetActive(false);
                playerBase.SetActive(true);
                // Step 0 sets up the scene once: the base, grid S 2, all W grids, and a grid fleet
                // sent to (17, 0, -12) over 8 s.
                _obj_GridsS[2].SetActive(true);
                for (int i = 0; i < _obj_GridsW.Length; i++)
                {
                    _obj_GridsW[i].SetActive(true);
                }

                _obj_fleets_Grid[0].SetActive(true);
                _cs_ships_Grid[0].SetPath(Vector3.zero, new Vector3(17, 0, -12), 8f);

                _stepCount2++;
            }
            else if (_stepCount2 == 1)
            {
                if (_displayTime2 > 4)
                {
                    _obj_fleets_Grid[0].SetActive(false);
                    _disP2_cut = _displayTime2;
                    _stepCount2++;
                }
            }
            else if (_stepCount2 == 2)
            {
                // Whole seconds since _disP2_cut, rounded up. Example: 2.3 s gives 3, which shows
                // grid 5, so seconds 1 to 6 show grids 3 to 8. That needs at least nine grids.
                var _dis = (int)Mathf.Ceil((_displayTime2 - _disP2_cut) / 1);
                if (_dis >= 7)
                {
                    HideAllGrid();
                    npcPlanet.SetActive(true);
                    playerBase.SetActive(false);
                    _stepCount2++;
                }
                else if (_dis >= 1)
                {
                    var _dis2 = _dis+2;
                    ShowGrid(_dis2);
                }
            }
            else if (_stepCount2 == 3)
            {
                // _disP2_cut is not reset here, so the 7 seconds of step 2 are subtracted. Seconds
                // 1 to 5 show grids 1 to 5, and the sixth second shows the warp click UI.
                var _dis = (int)Mathf.Ceil((_displayTime2 - _disP2_cut-7) / 1);
                if (_dis > 5)
                {
                    warpClickUI.SetActive(true);
                    _disP2_cut = _displayTime2;
                    _stepCount2++;
                }
                else
                {
                    ShowGrid(_dis);
                }
            }
            else if (_stepCount2 == 4)
            {
                if (_displayTime2 - _disP2_cut > 2)
                {
                    // The timer is forced to the limit so the next frame hands over to Play1.
                    _displayTime2 = play2Time;
                    warpClickUI.SetActive(false);
                    playerBase.SetActive(true);
                    _stepCount2++;
                }
            }

            _displayTime2 += Time.deltaTime;

        }
        else
        {
            Play1();
        }
    }

    /// <summary>
    /// Time at which step 2 began. Step 3 reuses it with a 7 s offset, and step 4 overwrites it
    /// when the warp UI appears.
    /// </summary>
    private float _disP2_cut;


    // Update is called once per frame
    void Update () {
        if (TYPE == 2)
        {
            Play2();
        }
        else
        {
            Play1();
        }
    }

    /// <summary>
    /// Step counters and elapsed times for Play1 and Play2, all cleared by Reset.
    /// </summary>
    private int _stepCount = 0;
    private float _displayTime = 0;
    private int _stepCount2 = 0;
    private float _displayTime2 = 0;
}
