/*
 * Drives one boss slot on the stage map, built on a transform that OnCreate must receive before
 * anything else. SetInfo stores the stage config and rebel state, runs Init only for the first
 * config, then resets the widgets with Clean and redraws them with RefreshUI. RefreshUI sets
 * _modtype to Sweep for a stage already won, Active for the next rebel stage, and Locked
 * otherwise, and only non-locked slots show the boss art and accept clicks. The reward-ship
 * button, one of two sides picked by the stage's map position, opens the ship select dialog and
 * calls RefreshUI again when it closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class _StageItem_Boss
{
    private Button _btnAttack;
    private Image _imgRebel;
    private Image _imgRebelBack;
    private GameObject _objRebelFree;
    private GameObject[] _objReward;
    private Button[] _btnReward;
    private GameObject _objRebelFocus;
    private Text _textRebelState;
    private _ShipStar _starRebelAccess;

    public Transform transform;
    public GameObject gameObject;

    /// <summary>
    /// Name text offsets: index 0 for the active stage, index 1 for a won stage, which sits lower
    /// to leave room for the stars.
    /// </summary>
    private Vector3[] _rebelNamePos = new Vector3[]
        {
            new Vector3(0, -58, 0),
            new Vector3(0, -88, 0)
        };

    private string StageInfo;
    private bool _enableClick;

    private Button targetRewardButton;
    private GameObject targetRewardRoot;
    /// <summary>
    /// Mid of the next rebel stage, read in RefreshUI and passed on to the detail dialog and the
    /// exposed button.
    /// </summary>
    private int incoming_mid = 0;
    private Canvas _canvas;

    public cfg_rebel_dungeon _info { get; private set; }

    public P_Rebel_state _rebel_state { get; private set; }

    public ModType _modtype { get; private set; }

    private void Click()
    {
        // Cleared by Clean and set again only by the Sweep and Active branches, so locked slots do
        // nothing on click.
        if (_enableClick)
        {
            DialogManager.Show<_D_StageDetail>().OnShow(_info, _rebel_state, incoming_mid);
        }
    }

    public void AddGetShipEffect()
    {
        // Looks for an existing effect with the same id on the button first, so repeated refreshes
        // never stack copies.
        var effect = EffectManager.FindEffect<EffectDialogClickableSquare>(targetRewardButton.transform, 1032);

        if (effect == null)
        {
            new EffectDialogClickableSquare(targetRewardButton.transform, 1032, true);
        }
    }

    public void RemoveGetShipEffect()
    {
        var targetEffect = EffectManager.FindEffect<EffectDialogClickableSquare>(targetRewardButton.transform, 1032);
        if (targetEffect != null)
        {
            targetEffect.DestroyEffect();
        }
    }

    private void Clean()
    {
        _imgRebel.gameObject.SetActive(false);
        _imgRebelBack.gameObject.SetActive(false);
        _objRebelFree.SetActive(true);
        _textRebelState.text = "";
        _objRebelFocus.SetActive(false);
        _enableClick = false;
        _objReward[0].SetActive(false);
        _objReward[1].SetActive(false);
        _starRebelAccess.SetStar(0);
        _starRebelAccess.SetMaxStar(0);
    }

    /// <summary>
    /// 只初始化一次
    /// </summary>
    private void Init()
    {
        // Listeners added here would pile up if Init ran on every SetInfo, hence the only-once
        // guard in SetInfo.
        _btnAttack.onClick.AddListener(Click);

        //关卡pve的奖励舰船
        int posIdx = _info.GetPos().x >= 3 ? 0 : 1;

        targetRewardButton = _btnReward[posIdx];
        targetRewardRoot = _objReward[posIdx];
        targetRewardButton.transform.Find<Image>("Image").sprite = Cfg.Rebel.GetSearchingShipIcon(_rebel_state);

        targetRewardButton.onClick.AddListener(delegate
            {
                DialogManager.Show<_D_RebelShipSelect>().OnShow(_rebel_state, RefreshUI);
            });

        // Deferred one frame because the stages dialog and its canvas may not be available yet
        // when Init runs.
        _Scheduler.Instance.PerformInNextFrame(SetSortingOrderAfterAFrame);
    }

    private void SetSortingOrderAfterAFrame()
    {
        if (_canvas == null && _D_Stages.Instance != null)
        {
            _canvas = _D_Stages.Instance.Canvas;
        }

        if (_canvas != null)
        {
            // One above the canvas order, so the slot's children draw over the dialog's own
            // content.
            EffectExtension.SetSortingOrderToChildren(gameObject, _canvas.sortingOrder + 1);
        }
    }

    private void AddEffectToRebel()
    {
        ExposedUI.Expose(new S_RebelItemBtn(GetActiveButton(), _info.mid, incoming_mid));
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    public void RefreshUI()
    {
        incoming_mid = Uinfo.Instance.Stage.RebelInfo.next_rebel;
        // Locked is the default; the branches below raise it to Sweep or Active.
        _modtype = ModType.Locked;

        AddEffectToRebel();

        if (_rebel_state.win_count > 0)
        {
            _textRebelState.text = _info.mname;
            _textRebelState.transform.localPosition = _rebelNamePos[1];
            _modtype = ModType.Sweep;
            _enableClick = true;
            _starRebelAccess.transform.gameObject.SetActive(true);

            _starRebelAccess.SetStar(_rebel_state.star);
            _starRebelAccess.SetMaxStar(3);

            string[][] bossa = Cfg.Rebel.GetRewardShipsFromBoss(_rebel_state.mid);

            if (bossa != null)
            {
                // Reward shown when neither ship is taken, or when the boss has two reward entries
                // and one is still untaken. E.g. one entry with get_first_ship 1 hides it; two
                // entries with first 1 and second 0 show it without the highlight.
                if ((_rebel_state.get_first_ship == 0 && _rebel_state.get_second_ship == 0) ||
                    (bossa.Length == 2 && (_rebel_state.get_first_ship == 0 || _rebel_state.get_second_ship == 0)))
                {
                    targetRewardRoot.SetActive(true);

                    if (_rebel_state.get_first_ship == 0 && _rebel_state.get_second_ship == 0)
                    {
                        AddGetShipEffect();
                    }
                    else
                    {
                        RemoveGetShipEffect();
                    }
                }
                else
                {
                    targetRewardRoot.SetActive(false);
                }
            }
        }
        else if (incoming_mid == _rebel_state.mid)
        {
            _textRebelState.text = _info.mname;
            _textRebelState.transform.localPosition = _rebelNamePos[0];
            _enableClick = true;
            _modtype = ModType.Active;
            _objRebelFocus.SetActive(true);
        }
        else
        {
            _textRebelState.text = "";
            _modtype = ModType.Locked;
        }

        // Clean hid the boss art and showed the free marker, so only unlocked slots swap them
        // here.
        if (_modtype != ModType.Locked)
        {
            _imgRebel.gameObject.SetActive(true);
            _imgRebelBack.gameObject.SetActive(true);
            _objRebelFree.SetActive(false);
        }
    }

    public Button GetActiveButton()
    {
        return _btnAttack;
    }

    ///设置目标的信息
    public void SetInfo(cfg_rebel_dungeon info, P_Rebel_state detail_info)
    {
        gameObject.SetActive(true);
        _rebel_state = detail_info;

        // A null _info marks the first assignment, the only one that wires buttons and picks the
        // reward side.
        if (this._info == null)
        {
            this._info = info;
            Init();
        }
        else
        {
            this._info = info;
        }
        Clean();
        RefreshUI();
    }

    public void SetEmpty()
    {
        // Slots that never got info are left untouched by the reset.
        if (_info != null)
        {
            Clean();
        }
    }

    // 初始化控件
    public void OnCreate(Transform trans)
    {
        transform = trans;
        gameObject = trans.gameObject;
        _btnAttack = transform.FindButton("Button");
        _textRebelState = transform.FindText("Text");
        _imgRebel = transform.Find<Image>("BossIcon");
        _imgRebelBack = transform.Find<Image>("BossImg_01");
        _objRebelFree = transform.Find("Free").gameObject;
        _objRebelFocus = transform.Find("Can attack_Boss").gameObject;
        _starRebelAccess = new _ShipStar(transform.FindChild("Star"),
            new string[3] { "StarImg_04", "StarImg_05", "StarImg_06" },
            new string[3] { "StarImg_01", "StarImg_02", "StarImg_03" });
        _objReward = new GameObject[2] { 
            transform.Find("RewardShipLeft").gameObject,
            transform.Find("RewardShipRight").gameObject};
        _btnReward = new Button[2]
        {
            _objReward[0].transform.FindButton("Btn"),
            _objReward[1].transform.FindButton("Btn"),
        };
    }
}
