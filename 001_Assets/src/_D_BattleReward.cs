/*
 * Shows a battle result screen: a victory or defeat view, up to three stars, prize slots, an
 * experience bar for each of the owner's ships, and an optional panel that points the player
 * toward an upgrade after a loss. OnCreate caches the slot widgets once; after that, each OnShow
 * (a real battle) or OnShowSweep (a synthetic result it builds itself) calls Reset and then the
 * same steps: SetStars, ShowPrize, ShowShipExp, SetFailPromote and SetButtons. Each step hides its
 * block and reveals it later through Delay coroutines. ShowShipExp groups ships by team into
 * _shipsByTeam and fills _shipLvUpInfos, which Update drains frame by frame once _showExpAnimation
 * turns true.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
/// <summary>
///战斗结算面板
/// </summary>
public class _D_BattleReward : Dialog, IUpdate
{
    /// <summary>
    /// White at alpha 50/255 (about 0.2) tints the background of an empty prize slot; ShowPrize
    /// sets filled slots to opaque white.
    /// </summary>
    private readonly Color _colorTrans = new Color(1, 1, 1, 50 / 255F);

    #region 战斗结算

    /// <summary>
    /// These counts are the number of child nodes read from the prefab at creation, and the widget
    /// lists are indexed by slot within them.
    /// </summary>
    private const int MaxPrizes = 8;
    private const int MaxShips = 6;
    /// <summary>
    /// Fraction of the current level's experience span added per second. For a span of 1000, a
    /// frame of 0.02 s adds ceil(1000 * 0.02 * 0.5) = 10, so a full level fills in about two
    /// seconds.
    /// </summary>
    private const float ExpAnimationSpeed = 0.5f;

    /// <summary>
    /// Set true only by OnShow; OnClose uses it to exit the battle scene unless a replay was
    /// requested.
    /// </summary>
    private bool _inBattleScene = false;
    private GameObject[] _views;
    private Text _textExp;
    private Image _imgHeadIcon;
    private Transform _ships;
    private Transform _prizes;
    private Transform _buttons;
    private Button _btnReplay;
    private GameObject _star;
    private GameObject _shipExpPrompt; // 舰船经验已满提示
    private Button _btnTeamNext;
    private Button _btnTeamLast;
    private Text _textShipTeam;
    /// <summary>
    /// Gates Update. It turns true 0.8 s after ShowShipExp and turns false on close or when the
    /// repeat button is pressed.
    /// </summary>
    private bool _showExpAnimation = false;
    /// <summary>
    /// Set by the replay button just before Close so that OnClose skips exiting the battle; OnClose
    /// clears it again.
    /// </summary>
    private bool _doReplay = false;
    /// <summary>
    /// The result currently shown. In sweep mode it holds the synthetic log, and OnClose reads its
    /// btype.
    /// </summary>
    private P_Battle _battleLog;
    private bool _isSweep; // 是否扫荡

    [SerializeField]
    private GameObject[] _stars;
    [SerializeField]
    private Button _btnRepeat; // 再次出战按钮（扫荡）
    [SerializeField]
    private Text _txtRepeat; // 再次出战按钮（扫荡）
    /// <summary>
    /// Supplied by OnShowSweep and invoked by the repeat button only when it is non-null.
    /// </summary>
    private System.Action _repeatCallBack;

    /// <summary>
    /// One entry per displayed ship of the current team, added in slot order. Update removes
    /// entries as they finish, so a list index stops matching the slot; ShipIndex keeps the slot.
    /// </summary>
    private readonly List<ShipLvUpInfo> _shipLvUpInfos = new List<ShipLvUpInfo>(MaxShips);
    private readonly List<Image> _prizeIcons = new List<Image>(MaxPrizes);
    private readonly List<Text> _prizeTexts = new List<Text>(MaxPrizes);
    private readonly List<Image> _prizeIconBgs = new List<Image>(MaxPrizes);
    private readonly List<Image> _prizeIconQuas = new List<Image>(MaxPrizes);
    /// <summary>
    /// One tip helper per prize slot, built around that slot's icon node.
    /// </summary>
    private readonly List<_PrizeItemDetail> _prizeItemDetail = new List<_PrizeItemDetail>(); // 奖品tip
    private readonly List<GameObject> _shipObjects = new List<GameObject>(MaxShips);
    private readonly List<Image> _shipIcons = new List<Image>(MaxShips);
    private readonly List<Text> _shipNames = new List<Text>(MaxShips);
    private readonly List<Text> _shipClasses = new List<Text>(MaxShips);
    private readonly List<Slider> _shipExpSliders = new List<Slider>(MaxShips);
    private readonly List<Text> _shipExpTexts = new List<Text>(MaxShips);

    /// <summary>
    /// The owner's ships keyed by team_id, filled in ShowShipExp and reused when switching teams.
    /// Only positive team ids get in.
    /// </summary>
    private Dictionary<int, List<P_ShipFightingInfo>> _shipsByTeam = new Dictionary<int, List<P_ShipFightingInfo>>();

    /// <summary>
    /// Per-ship animation state. CurrentExp is the running total. NextLvExp is the threshold for
    /// the next level, and NextLvNeedExp is the span between the current and next thresholds.
    /// CurrentAddedExp climbs toward TotalAddedExp, and ShipIndex is the display slot.
    /// </summary>
    internal class ShipLvUpInfo
    {
        public int ShipType;
        public int CurrentLv;
        public long CurrentExp;
        public long NextLvExp;
        public long NextLvNeedExp;
        public long TotalAddedExp;
        public long CurrentAddedExp;
        public string ShipName;
        public int ShipIndex;
    }

    /// <summary>
    /// Finds widgets by name. _views holds Defeat at index 0 and Victory at index 1, so a win value
    /// of 0 or 1 indexes it directly.
    /// </summary>
    protected override void InitRef()
    {
        _inBattleScene = false;
        _views = new GameObject[] {
			UI.Get<GameObject>("Defeat"),
			UI.Get<GameObject>("Victory")
		};
        _textExp = UI.Get<Text>("TextExp");
        _imgHeadIcon = UI.Get<Image>("ImageHeadIcon");
        _ships = UI.Get<Transform>("Root_Ships");
        _prizes = UI.Get<Transform>("Root_Prizes");
        _buttons = UI.Get<Transform>("Root_Btns");
        _btnReplay = UI.Get<Button>("ButtonPlay");
        _star = UI.Get<GameObject>("Root_Star");
        _shipExpPrompt = UI.Get<GameObject>("TextPrompt");

        // Replaces whatever star objects were serialized with the three found by name.
        _stars = new GameObject[] {
			UI.Get<GameObject>("Star_1"),
			UI.Get<GameObject>("Star_2"),
			UI.Get<GameObject>("Star_3"),
		};

        this._btnRepeat = UI.Get<Button>("ButtonRepeat");
        this._txtRepeat = UI.Get<Text>("Text_Repeat");

        _btnForward = UI.Get<Button>("Btn_Froward");
        _textForward = UI.Get<Text>("Text_Forward");
        _textFailDesc = UI.Get<Text>("Text_FailDesc");
        _promoteUi = UI.Get<GameObject>("Root_PromoteUI");
        _btnTeamNext = UI.Button("Btn_NextTeam");
        _btnTeamLast = UI.Button("Btn_LastTeam");
        _textShipTeam = UI.Text("Text_ShipTeam");
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    public override bool NeedBlurBackground()
    {
        return false;
    }

    public override bool ShouldHideScene()
    {
        return false;
    }

    /// <summary>
    /// Builds the button handlers and the parallel slot lists once; every later show reuses them.
    /// </summary>
    protected override void OnCreate()
    {
        InitButtons();
        InitPrizeList();
        InitShipExpList();
    }

    /// <summary>
    /// Stops the animation. It leaves the battle scene only when the dialog came from a real battle
    /// that is not being replayed. A broadcast is sent only for a non-sweep battle of type 100.
    /// </summary>
    protected override void OnClose()
    {
        _showExpAnimation = false;
        if (_inBattleScene && !_doReplay)
        {
            _Battle.Instance.Exit();
        }
        _doReplay = false;

        if (_battleLog != null)
        {
            if (_battleLog.btype == 100 && !_isSweep)
            {
                // 通知完成战斗
                EventCenter.Instance.RebelBattleGetRewards.Broadcast(_battleLog);
            }
        }
    }

    private void InitButtons()
    {
        // _doReplay must be set before Close so OnClose does not call Exit; the other dialogs are
        // hidden while the battle restarts.
        _btnReplay.onClick.AddListener(delegate
        {
            _doReplay = true;
            Close();
            DialogManager.SetAllDialogsVisible(false);
            _Battle.Instance.Replay();
        });

        this._btnRepeat.onClick.AddListener(delegate
        {
            _showExpAnimation = false;
            if (this._repeatCallBack != null)
                this._repeatCallBack();
        });

        // The team buttons step the shown team forward or back by one.
        _btnTeamNext.onClick.AddListener(delegate
        {
            ShowShipExpSwitchTeam(1);
        });
        _btnTeamLast.onClick.AddListener(delegate
        {
            ShowShipExpSwitchTeam(-1);
        });
    }

    /// <summary>
    /// Each ship node must have children at indices 1 to 5 in the order icon, slider, class text,
    /// name text, experience text; child 0 is not read. All five lists get one entry per node
    /// together, which keeps them parallel by slot.
    /// </summary>
    private void InitShipExpList()
    {
        Transform shipsFolder = _ships.FindChild("Main");
        for (int i = 0; i < MaxShips; ++i)
        {
            Transform node = shipsFolder.GetChild(i);
            if (node)
            {
                _shipObjects.Add(node.gameObject);
                _shipIcons.Add(node.GetChild(1).GetComponent<Image>());
                _shipExpSliders.Add(node.GetChild(2).GetComponent<Slider>());
                _shipClasses.Add(node.GetChild(3).GetComponent<Text>());
                _shipNames.Add(node.GetChild(4).GetComponent<Text>());
                _shipExpTexts.Add(node.GetChild(5).GetComponent<Text>());
            }
        }
    }

    /// <summary>
    /// Each prize node must have children 0 to 3: background, icon (which also hosts the tip),
    /// quality frame and count text.
    /// </summary>
    private void InitPrizeList()
    {
        Transform prizesFolder = _prizes.FindChild("Main");
        for (int i = 0; i < MaxPrizes; ++i)
        {
            Transform node = prizesFolder.GetChild(i);

            _prizeIconBgs.Add(node.GetChild(0).GetComponent<Image>());
            _prizeItemDetail.Add(PrzDetail.Create(node.GetChild(1).transform));
            _prizeIcons.Add(node.GetChild(1).GetComponent<Image>());
            _prizeIconQuas.Add(node.GetChild(2).GetComponent<Image>());
            _prizeTexts.Add(node.GetChild(3).GetComponent<Text>());
        }
    }

    /// <summary>
    /// Builds a P_Battle with win 1, btype 100, star 3 and the current user's own info, so the
    /// shared display steps treat a sweep as a three-star victory. _isSweep stops OnClose from
    /// broadcasting, and _inBattleScene false stops it from exiting a battle.
    /// </summary>
    public void OnShowSweep(List<P_RobInfo> _rob_info, List<P_ShipFightingInfo> ship_info, string _repeatDesc, System.Action _callback)
    {
        Reset();

        _isSweep = true;

        _battleLog = null;
        _repeatCallBack = _callback;
        this._inBattleScene = false;

        P_Battle bl = new P_Battle()
        {
            win = 1,
            btype = 100,
            rob_info = _rob_info,
            ship_info = ship_info,
            star = 3,
            relate_uinfo = new Dictionary<string, P_RelateUinfo>()
            {
                {
                    User.Uid.ToString(),
                    new P_RelateUinfo()
                    {
                        uid = User.Uid,
                        uphoto = Uinfo.Instance.Player.Info.uphoto,
                        uname = Uinfo.Instance.Player.Info.uname
                    }
                }
            },
        };

        _battleLog = bl;

        // win must be 0 or 1. It picks the sound and indexes the two-element _views array, showing
        // one view and hiding the other.
        int win = bl.win;
        if (win == 0)
        {
            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 37, 1, 0, 1, true);
        }
        else
        {
            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 36, 1, 0, 1, true);
        }
        _views[win].SetActive(true);
        _views[1 - win].SetActive(false);

        SetStars(bl);
        ShowPrize(User.Uid, bl);
        ShowShipExp(User.Uid, bl);
        SetFailPromote((int)win, bl);

        // Sweep mode labels the repeat button with the caller's text.
        this._txtRepeat.text = _repeatDesc;
        SetButtons(bl, true);
    }

    /// <summary>
    /// owner is the uid whose prizes and ships are shown. With watchDefSide, win is flipped so a
    /// defender sees the result from their side: a win of 1 becomes 0 and shows Defeat.
    /// </summary>
    public void OnShow(int owner, P_Battle battleLog, bool watchDefSide = false)
    {
        Reset();

        _battleLog = battleLog;

        _isSweep = false;

        this._btnReplay.gameObject.SetActive(true);
        this._btnRepeat.gameObject.SetActive(false);

        _inBattleScene = true;

        int win = battleLog.win;

        if (watchDefSide)
        {
            win = 1 - win;
        }

        if (win == 0)
        {
            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 37, 1, 0, 1, true);
        }
        else
        {
            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 36, 1, 0, 1, true);
        }
        _views[win].SetActive(true);
        _views[1 - win].SetActive(false);

        SetStars(battleLog);
        ShowPrize(owner, battleLog);
        ShowShipExp(owner, battleLog);
        SetFailPromote((int)win, battleLog);
        SetButtons(battleLog, false);
        ShowCEPromote();
    }

    /// <summary>
    /// Sets one of three layouts. A sweep shows repeat on the right and close on the left. Type 101
    /// hides replay and repeat and centres close. Any other type shows replay and leaves close at
    /// Right after the last assignment.
    /// </summary>
    private void SetButtons(P_Battle battleLog, bool isSweep)
    {
        if (isSweep)
        {
            this._btnReplay.gameObject.SetActive(false);
            this._btnRepeat.gameObject.SetActive(true);
            this._btnRepeat.transform.localPosition = ButtonPos.Right;
            BtnClose.transform.localPosition = ButtonPos.Left;
        }
        else
        {
            if (battleLog.btype == 101)
            {
                this._btnReplay.gameObject.SetActive(false);
                this._btnRepeat.gameObject.SetActive(false);
                BtnClose.transform.localPosition = ButtonPos.Center;
            }
            else
            {
                this._btnReplay.gameObject.SetActive(true);
                this._btnRepeat.gameObject.SetActive(false);
                BtnClose.transform.localPosition = ButtonPos.Left;
                BtnClose.transform.localPosition = ButtonPos.Right;
            }
        }

        if (battleLog.btype == 101)
        {
            // Looks up the effect before creating one so repeated shows do not stack it; other
            // battle types destroy any effect left from an earlier show.
            EffectDialogClickableRect btnCloseEffect = EffectManager.FindEffect<EffectDialogClickableRect>(BtnClose.transform, 1029);
            if (btnCloseEffect == null)
            {
                new EffectDialogClickableRect(BtnClose.transform, 1029, true);
            }
        }
        else
        {
            var btnCloseEffect = EffectManager.FindEffect<EffectDialogClickableRect>(BtnClose.transform, 1029);
            if (btnCloseEffect != null)
            {
                btnCloseEffect.DestroyEffect();
            }
        }

        // The whole button row stays hidden for the first 1.2 s of the result.
        _buttons.gameObject.SetActive(false);
        Delay(1.2f, () =>
        {
            _buttons.gameObject.SetActive(true);
        });
    }

    /// <summary>
    /// Only btype 100 shows the star row. Each of the first star stars appears at 0.4 + 0.15 * i
    /// seconds, so three stars appear at 0.4, 0.55 and 0.7 s. A value of 0 shows none, and values
    /// above 3 show three.
    /// </summary>
    private void SetStars(P_Battle battleLog)
    {
        _star.SetActive(battleLog.btype == 100);
        if (battleLog.btype != 100)
        {
            return;
        }

        int star = battleLog.star;

        for (int i = 0; i < 3; ++i)
        {
            _stars[i].SetActive(false);
            if (i < star)
            {
                // The copy gives each closure its own index. A for-loop variable is shared across
                // iterations, so capturing i would make every callback read 3 and step past the
                // array.
                int j = i;
                Delay(0.15f * i + 0.4f, () =>
                {
                    _stars[j].SetActive(true);
                });
            }
        }
    }

    /// <summary>
    /// Waits with _WaitForSeconds and skips a null callback.
    /// </summary>
    private IEnumerator<object> DoDelay(float delay, Action callback)
    {
        yield return new _WaitForSeconds(delay);
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Runs on this component, so Reset's StopAllCoroutines cancels every pending reveal from a
    /// previous show.
    /// </summary>
    public void Delay(float delay, Action callback)
    {
        StartCoroutine(DoDelay(delay, callback));
    }

    /// <summary>
    /// Hides all ship slots and regroups the owner's ships by team, leaving out ships with a
    /// non-positive team_id or ship_battle_type 17. It then shows the lowest team among 1 to 3. If
    /// none exists, it returns with the ships root visible, every slot hidden and no animation
    /// scheduled; teams above 3 are grouped but never picked here.
    /// </summary>
    private void ShowShipExp(int owner, P_Battle battleLog)
    {
        JDDebug.Dump(battleLog.ship_info, "");
        _shipExpPrompt.SetActive(false);
        _ships.gameObject.SetActive(true);

        for (int i = 0; i < MaxShips; ++i)
        {
            _shipObjects[i].SetActive(false);
        }

        _shipLvUpInfos.Clear();
        _shipsByTeam.Clear();

        List<P_ShipFightingInfo> ships = battleLog.ship_info;

        for (int i = 0; i < ships.Count; ++i)
        {
            P_ShipFightingInfo ship = ships[i];
            if (ship.uid == owner)
            {
                if (ship.team_id <= 0 || ship.ship_battle_type == 17) continue;

                if (_shipsByTeam.ContainsKey(ship.team_id))
                {
                    _shipsByTeam[ship.team_id].Add(ship);
                }
                else
                {
                    _shipsByTeam.Add(ship.team_id, new List<P_ShipFightingInfo>() { ship });
                }
            }
        }

        _curTeamId = 0;
        for (int c = 1; c <= 3; c++)
        {
            if (_shipsByTeam.ContainsKey(c))
            {
                _curTeamId = c;
                break;
            }
        }

        if (_curTeamId == 0)
            return;

        var teamShips = _shipsByTeam[_curTeamId];

        for (int i = 0; i < teamShips.Count; ++i)
        {
            // Caps the display at six ships, slots 0 to 5, matching MaxShips.
            if (i > 5)
                break;
            P_ShipFightingInfo ship = teamShips[i];

            _shipObjects[i].SetActive(true);
            _shipIcons[i].sprite = Cfg.Ship.GetShipIcon(ship.ship_id, ship.star_lv);
            string name = Cfg.Ship.GetShipName(ship.ship_id);
            _shipNames[i].text = string.Format("Lv.{0} {1}", ship.ship_lv, name);
            _shipNames[i].color = _ColorConfig.GetQuaColor(ship.qua);
            _shipClasses[i].text = Cfg.Ship.GetShipTypeName(ship.ship_id);

            // A ship below the player's level shows its battle gain. At or above that level its
            // gain is zeroed, so the animation adds nothing and the full-experience prompt
            // appears.
            if (ship.ship_lv < Uinfo.Instance.Player.Info.ulevel)
            {
                _shipExpTexts[i].text = string.Format("Exp+{0}", ship.battle_add_exp);
            }
            else
            {
                ship.battle_add_exp = 0;
                _shipExpTexts[i].text = string.Format("Exp+0");
                _shipExpPrompt.SetActive(true);
                if (ship.ship_lv == Uinfo.Instance.Player.Info.ulevel)
                {
                    _shipExpPrompt.SetActive(true);
                }
            }

            // Example: for ship_lv 5, if the table gives 1000 for level 5 and 1500 for level 6,
            // then NextLvExp is 1500 and NextLvNeedExp is 500.
            int shipType = Cfg.Ship.GetShipType(ship.ship_id);
            long nextLvExp = Cfg.Ship.GetShipLvUpExp(shipType, ship.ship_lv + 1);
            long nextLvNeedExp = nextLvExp - Cfg.Ship.GetShipLvUpExp(shipType, ship.ship_lv);

            _shipLvUpInfos.Add(new ShipLvUpInfo
            {
                CurrentLv = ship.ship_lv,
                TotalAddedExp = ship.battle_add_exp,
                ShipType = shipType,
                CurrentExp = ship.ship_exp,
                NextLvExp = nextLvExp,
                NextLvNeedExp = nextLvNeedExp,
                ShipName = name,
                CurrentAddedExp = 0,
                ShipIndex = i
            });

            // Index i is valid because the list was cleared above and gets exactly one entry per
            // iteration. The refresh overwrites the text with Exp+0, the starting count.
            RefreshExpSlider(_shipLvUpInfos[i]);
        }

        UpdateShipSwitchInfo();

        // Ships appear at 0.5 s and the experience animation starts at 0.8 s.
        _ships.gameObject.SetActive(false);
        Delay(0.5f, () =>
        {
            _ships.gameObject.SetActive(true);
        });

        Delay(0.8f, () =>
        {
            _showExpAnimation = true;
        });
    }

    /// <summary>
    /// The title shows the current team number. Next is enabled only if some grouped team id is
    /// greater, and Last only if one is smaller; each button gets an active or inactive sprite to
    /// match.
    /// </summary>
    private void UpdateShipSwitchInfo()
    {
        if (_battleLog == null)
            return;
        _textShipTeam.text = string.Format(Lang.Get("第{0}舰队"), _curTeamId);
        var hasNext = false;
        var hasLast = false;
        foreach (int id in _shipsByTeam.Keys)
        {
            if (id > _curTeamId)
                hasNext = true;
            if (id < _curTeamId)
                hasLast = true;
        }

        _btnTeamNext.enabled = hasNext;
        _btnTeamLast.enabled = hasLast;
        if (hasNext)
        {
            _btnTeamNext.gameObject.GetComponent<Image>().sprite = JDResources.Load<Sprite>("Button/btn_255");
        }
        else
        {
            _btnTeamNext.gameObject.GetComponent<Image>().sprite = JDResources.Load<Sprite>("Button/btn_256");
        }
        if (hasLast)
        {
            _btnTeamLast.gameObject.GetComponent<Image>().sprite = JDResources.Load<Sprite>("Button/btn_257");
        }
        else
        {
            _btnTeamLast.gameObject.GetComponent<Image>().sprite = JDResources.Load<Sprite>("Button/btn_258");
        }
    }

    int _curTeamId = 0;
    /// <summary>
    /// Steps _curTeamId by ±1, wrapping within 1 to 3, until a grouped team is found. Three steps
    /// make a full cycle, so the search ends on the starting team at worst. Example: with teams {1,
    /// 3} and current 3, Next tries 4, wraps to 1 and stops.
    /// </summary>
    private void ShowShipExpSwitchTeam(int nextOrLast)
    {
        if (_battleLog == null)
            return;
        if (_curTeamId == 0)
            return;
        for (var i = 1; i <= 3; i++)//最多找3次
        {
            _curTeamId += nextOrLast;
            if (_curTeamId > 3)
                _curTeamId = 1;
            if (_curTeamId < 1)
                _curTeamId = 3;

            if (_shipsByTeam.ContainsKey(_curTeamId))
                break;
        }

        // Rebuilds the slots as ShowShipExp does, but with no hide-and-reveal delay.
        // _showExpAnimation is left as it is, so new entries animate at once if the animation has
        // already started.
        _shipExpPrompt.SetActive(false);
        _ships.gameObject.SetActive(true);

        for (int i = 0; i < MaxShips; ++i)
        {
            _shipObjects[i].SetActive(false);
        }


        // Clearing drops any unfinished animation of the previous team; that team's entries are
        // rebuilt from the stored ship data if it is shown again.
        _shipLvUpInfos.Clear();

        List<P_ShipFightingInfo> teamShip = _shipsByTeam[_curTeamId];

        for (int i = 0; i < teamShip.Count; ++i)
        {
            if (i > 5)
                break;
            P_ShipFightingInfo ship = teamShip[i];

            _shipObjects[i].SetActive(true);
            _shipIcons[i].sprite = Cfg.Ship.GetShipIcon(ship.ship_id, ship.star_lv);
            string name = Cfg.Ship.GetShipName(ship.ship_id);
            _shipNames[i].text = string.Format("Lv.{0} {1}", ship.ship_lv, name);
            _shipNames[i].color = _ColorConfig.GetQuaColor(ship.qua);
            _shipClasses[i].text = Cfg.Ship.GetShipTypeName(ship.ship_id);

            if (ship.ship_lv < Uinfo.Instance.Player.Info.ulevel)
            {
                _shipExpTexts[i].text = string.Format("Exp+{0}", ship.battle_add_exp);
            }
            else
            {
                ship.battle_add_exp = 0;
                _shipExpTexts[i].text = string.Format("Exp+0");
                _shipExpPrompt.SetActive(true);
                if (ship.ship_lv == Uinfo.Instance.Player.Info.ulevel)
                {
                    _shipExpPrompt.SetActive(true);
                }
            }

            int shipType = Cfg.Ship.GetShipType(ship.ship_id);
            long nextLvExp = Cfg.Ship.GetShipLvUpExp(shipType, ship.ship_lv + 1);
            long nextLvNeedExp = nextLvExp - Cfg.Ship.GetShipLvUpExp(shipType, ship.ship_lv);

            _shipLvUpInfos.Add(new ShipLvUpInfo
            {
                CurrentLv = ship.ship_lv,
                TotalAddedExp = ship.battle_add_exp,
                ShipType = shipType,
                CurrentExp = ship.ship_exp,
                NextLvExp = nextLvExp,
                NextLvNeedExp = nextLvNeedExp,
                ShipName = name,
                CurrentAddedExp = 0,
                ShipIndex = i
            });

            RefreshExpSlider(_shipLvUpInfos[i]);
        }

        UpdateShipSwitchInfo();

    }

    /// <summary>
    /// Fraction through the current level is 1 - (NextLvExp - CurrentExp) / NextLvNeedExp, capped
    /// at 1. Example: NextLvExp 1500, span 500 and CurrentExp 1200 give 1 - 300/500 = 0.4. The text
    /// shows the experience added so far.
    /// </summary>
    private void RefreshExpSlider(ShipLvUpInfo ship)
    {
        int pos = ship.ShipIndex;
        float expPercent = Math.Min(1.0f, 1.0f - (ship.NextLvExp - ship.CurrentExp) / (float)ship.NextLvNeedExp);
        _shipExpSliders[pos].normalizedValue = expPercent;
        _shipExpTexts[pos].text = string.Format("Exp+{0}", ship.CurrentAddedExp);
    }

    /// <summary>
    /// Resets every slot to hidden and transparent, then fills slots from the owner's prize data,
    /// ships first and items after, both sharing index. The experience block appears after 0.5 s
    /// and the prize row after 1.2 s.
    /// </summary>
    private void ShowPrize(int owner, P_Battle battleLog)
    {
        for (int i = 0; i < MaxPrizes; ++i)
        {
            _prizeIcons[i].gameObject.SetActive(false);
            _prizeTexts[i].gameObject.SetActive(false);
            _prizeIconQuas[i].gameObject.SetActive(false);
            _prizeIconBgs[i].color = _colorTrans;
        }

        GameObject expBlock = _textExp.transform.parent.gameObject;
        expBlock.SetActive(false);

        // With no prize data for the owner, every slot stays empty.
        P_RobInfo prizeData = battleLog.GetPrize(owner);
        if (prizeData != null)
        {
            P_Item[] prizeItems = GlobalUtils.ParseItem(prizeData.item);
            int index = 0;
            if (prizeData.get_ships != null)
            {
                for (int i = 0; i < prizeData.get_ships.Length; ++i)
                {
                    P_ShipInfo shipInfo = prizeData.get_ships[i];
                    // Empty ship entries are skipped without using a slot.
                    if (!shipInfo.IsEmpty())
                    {
                        _prizeIconBgs[index].color = Color.white;
                        _prizeIcons[index].gameObject.SetActive(true);
                        _prizeIcons[index].sprite = Cfg.Ship.GetShipIcon(shipInfo.ship_id, shipInfo.star_lv);
                        _prizeIconQuas[index].gameObject.SetActive(true);
                        _prizeIconQuas[index].sprite = SpriteConfig.GetQuaIcon(shipInfo.qua);
                        _prizeItemDetail[index].Refresh(shipInfo.ship_id, 1);

                        // Ship prizes show no count text.
                        _prizeTexts[index].gameObject.SetActive(false);
                        _prizeTexts[index].text = " ";
                        ++index;
                    }
                }
            }

            // The item loop walks every item; index keeps counting slots after the ship prizes.
            for (int i = 0; i < prizeItems.Length; ++i)
            {
                P_Item item = prizeItems[i];
                // Item id 11 goes to the experience block with the owner's head icon instead of a
                // slot, so it does not advance index.
                if (item.id == 11)
                {
                    float delay = 0.5f;
                    System.Action action = () =>
                    {
                        expBlock.SetActive(true);
                    };
                    Delay(delay, action);
                    _textExp.text = string.Format(Lang.Get("指挥官经验 +{0}"), item.count);

                    // Uses the battle's record for the owner, falling back to the local player's
                    // photo when there is none.
                    P_RelateUinfo uinfo = battleLog.GetUserInfoByUid(owner);
                    int uphoto = uinfo != null ? uinfo.uphoto : Uinfo.Instance.Player.Info.uphoto;
                    _imgHeadIcon.sprite = Cfg.Role.GetHeadIcon(uphoto);
                }
                else
                {
                    _prizeIconBgs[index].color = Color.white;
                    _prizeIcons[index].gameObject.SetActive(true);
                    _prizeIcons[index].sprite = Cfg.Item.GetItemIcon(item.id);
                    _prizeIconQuas[index].gameObject.SetActive(true);
                    _prizeIconQuas[index].sprite = SpriteConfig.GetQuaIcon(Cfg.Item.GetItemQua(item.id));
                    _prizeTexts[index].gameObject.SetActive(true);
                    _prizeTexts[index].text = "x" + GLobal.NumFormat(item.count);
                    _prizeItemDetail[index].Refresh(item.id, item.count);
                    ++index;
                }
            }
        }

        _prizes.gameObject.SetActive(false);
        Delay(1.2f, () =>
        {
            _prizes.gameObject.SetActive(true);
        });
    }
    /// <summary>
    /// 决定是否关闭失败推荐UI
    /// </summary>
    bool CloseFailPromote = true;
    /// <summary>
    /// 获取失败的推荐科技
    /// </summary>
    /// <param name="result">结果 0失败 1成功</param>
    /// <param name="battleLog"></param>
    private void SetFailPromote(int result, P_Battle battleLog)
    {
        // The panel can show only after a btype 100 defeat with CloseFailPromote false; in every
        // other case it is hidden and the method returns.
        if (battleLog.btype != 100 || result == 1 || CloseFailPromote)
        {
            _promoteUi.SetActive(false);
            return;
        }

        int mapId = battleLog.mid;
        if (mapId == 0)
        {
            return;
        }

        var cfg = Cfg.Rebel.GetRebelDugeonData(mapId);
        if (cfg == null)
        {
            return;
        }

        if (String.IsNullOrEmpty(cfg.guide))
        {
            _promoteUi.SetActive(false);
            return;
        }

        // guide is a pipe-separated list: the first field picks case 1 to 5 and later fields are
        // its parameters. Example: "2|3|5" picks case 2, uses RomaNum[3] in the text and passes 3
        // and 5 to the flow.
        var arr = cfg.guide.Split('|');

        // Clears old handlers so a dialog shown again does not run several actions on one click.
        _btnForward.onClick.RemoveAllListeners();
        switch (System.Convert.ToInt32(arr[0]))
        {
            case 1:
                _textForward.text = Lang.Get("前往研究中心");
                _textFailDesc.text = Lang.Get("请指挥官尽快研究科技舰队指挥，研究后可同时上阵更多战舰。");
                _btnForward.onClick.AddListener(() =>
                {
                    Close();
                    MissionUtils.DoCustomFlow(string.Format("27,1|6,4|6|1,3|{0}", System.Convert.ToInt32(arr[1])));
                });
                break;
            case 2:
                _textForward.text = Lang.Get("提升装备");
                _textFailDesc.text = string.Format(Lang.Get("请指挥官尽快获得{0}型装备,并改装装备到满星"), Constans.RomaNum[System.Convert.ToInt32(arr[1])]);
                _btnForward.onClick.AddListener(() =>
               {
                   Close();
                   MissionUtils.DoCustomFlow(string.Format("27,22|4|equip:{0}:{1},34|{0}|{1}", System.Convert.ToInt32(arr[1]), System.Convert.ToInt32(arr[2])), () =>
                     {
                         // After the flow finishes, removes the upgrade mark if one is present.
                         var mark = MissionUtils.TryGetMark<M_UpgradeEquip>();
                         if (mark != null)
                         {
                             mark.DoRemove();
                         }
                     });
               });
                break;
            case 3:
                _textForward.text = Lang.Get("战舰改造");
                _textFailDesc.text = string.Format(Lang.Get("请指挥官尽快将战舰改造到{0}型号。战舰改造可全方位提升战舰属性。"), Constans.RomaNum[System.Convert.ToInt32(arr[1])]);
                _btnForward.onClick.AddListener(() =>
                {
                    Close();
                    MissionUtils.DoCustomFlow(string.Format("27,22|4|transform:{0}:{1}", System.Convert.ToInt32(arr[1]), System.Convert.ToInt32(arr[2])));
                });
                break;
            case 4:
                _textForward.text = Lang.Get("指挥官技能");
                _textFailDesc.text = Lang.Get("请指挥官尽快提升指挥官技能，可极大提升战舰能力。");
                _btnForward.onClick.AddListener(() =>
                {
                    Close();
                });
                break;
            case 5:
                _textForward.text = Lang.Get("研究科技");
                _textFailDesc.text = Lang.Get("请指挥官尽快提升科技等级，可极大提升战舰能力。");
                _btnForward.onClick.AddListener(() =>
                {
                    Close();
                    DialogManager.Show<_D_TechCenter>().OnShow(1);
                });
                break;
        }

        // The panel is revealed 1.2 s after the result appears, together with the buttons and
        // prizes.
        _promoteUi.SetActive(false);

        Delay(1.2f, () =>
        {
            _promoteUi.SetActive(true);
        });
    }

    /// <summary>
    /// delPower is captured when the method is called. If power rose, the gain effect plays after
    /// 1.8 s and old_power is then set to upower, so the same gain is not shown again.
    /// </summary>
    private void ShowCEPromote()
    {
        System.Action delayCallBack = null;
        int delPower = Uinfo.Instance.Player.Info.upower - Uinfo.Instance.Player.Info.old_power;
        if (delPower > 0)
        {
            delayCallBack = () =>
            {
                MessageManager.ShowPowerEffect(delPower);
                Uinfo.Instance.Player.Info.old_power = Uinfo.Instance.Player.Info.upower;
            };
            float delay = 1.8f;
            Delay(delay, delayCallBack);
        }
    }

    /// <summary>
    /// Stops pending reveals and star timers from a previous show and hides both views before the
    /// next result is drawn.
    /// </summary>
    private void Reset() {
        StopAllCoroutines();
        _views[0].SetActive(false);
        _views[1].SetActive(false);
    }

    /// <summary>
    /// Walks _shipLvUpInfos backwards so RemoveAt does not skip an entry. A finished entry gets one
    /// last refresh and is removed; the flag stays true after the list empties.
    /// </summary>
    public void Update()
    {
        if (!_showExpAnimation)
        {
            return;
        }

        float dt = Time.deltaTime;

        for (int i = _shipLvUpInfos.Count - 1; i >= 0; --i)
        {
            ShipLvUpInfo info = _shipLvUpInfos[i];
            if (info.CurrentAddedExp >= info.TotalAddedExp)
            {
                RefreshExpSlider(info);
                _shipLvUpInfos.RemoveAt(i);
            }
            else
            {
                // Example: a span of 500 and dt of 0.016 give ceil(4.0) = 4. If only 3 remain, the
                // step is capped at 3. Rounding up keeps each step at least 1 while the span is
                // positive.
                long addExp = Mathf.CeilToInt(info.NextLvNeedExp * dt * ExpAnimationSpeed);
                long restExp = info.TotalAddedExp - info.CurrentAddedExp;
                addExp = Math.Min(addExp, restExp);

                info.CurrentAddedExp += addExp;
                info.CurrentExp += addExp;
                RefreshExpSlider(info);

                // Crosses at most one level per frame, and the surplus stays in CurrentExp.
                // Example: 1510 against a threshold of 1500 becomes level 6, and the thresholds
                // are reloaded so the next refresh shows the fraction into the new level.
                if (info.CurrentExp >= info.NextLvExp)
                {
                    // 达到下一级：刷新经验条，刷新经验条上限，刷新等级文本
                    info.CurrentLv += 1;
                    // Reaching the player's level shows the prompt that the ship can gain no more
                    // experience.
                    if (info.CurrentLv == Uinfo.Instance.Player.Info.ulevel)
                    {
                        _shipExpPrompt.SetActive(true);
                    }
                    info.NextLvExp = Cfg.Ship.GetShipLvUpExp(info.ShipType, info.CurrentLv + 1);
                    info.NextLvNeedExp = info.NextLvExp - Cfg.Ship.GetShipLvUpExp(info.ShipType, info.CurrentLv);
                    _shipNames[info.ShipIndex].text = string.Format("Lv.{0} {1}", info.CurrentLv, info.ShipName);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// The fail-promotion widgets are assigned in InitRef and used only by SetFailPromote.
    /// </summary>
    private Button _btnForward;
    private Text _textForward;
    private Text _textFailDesc;
    private GameObject _promoteUi;

    /// <summary>
    /// 按钮位置
    /// </summary>
    internal static class ButtonPos
    {
        /// <summary>
        /// 一个按钮
        /// </summary>
        public static Vector3 Center = Vector3.zero;

        /// <summary>
        /// Local positions for the close and repeat buttons, 140 units either side of Center, which
        /// SetButtons uses when close is alone.
        /// </summary>
        public static Vector3 Left = new Vector3(-140, 0, 0);
        public static Vector3 Right = new Vector3(140, 0, 0);
    }
}
