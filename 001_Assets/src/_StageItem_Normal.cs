/*
 * Drives one stage slot on the stage map. OnCreate binds child widgets by path, and SetInfo stores
 * the slot's config and state. On its first call SetInfo also wires the button and schedules
 * sorting. Clean then resets the visuals, and RefreshUI picks a mode from the state. Only the
 * Active mode lets Click open the stage detail dialog.
 */
using UnityEngine;

using UnityEngine.UI;





public class _StageItem_Normal
{
    [SerializeField, Tooltip("进攻按钮")]
    private Button _btnAttack;
    [Tooltip("叛军名"), SerializeField]
    private Text _textRebelName;
    [SerializeField, Tooltip("叛军图标(骷髅)")]
    private Image _imgRebel;
    [SerializeField, Tooltip("叛军底座图标")]
    private Image _imgRebelBack;
    [Tooltip("空闲图标"), SerializeField]
    private GameObject _objRebelFree;
    [Tooltip("选中标志"), SerializeField]
    private GameObject _objRebelFocus;

    public cfg_rebel_dungeon _info { get; private set; }

    // 叛军状态信息
    public P_Rebel_state _rebel_state { get; private set; }

    [SerializeField, Tooltip("对应实体")]
    public Transform transform;

    [SerializeField, Tooltip("对应实体")]
    public GameObject gameObject;

    // 关卡描述
    string StageInfo;

    // 可点击
    bool _enableClick = false;

    Color unlockNormal;

    int incoming_mid;

    Canvas _canvas;

    // 叛军类型
    public ModType _modtype { get; private set; }

    // 叛军按钮
    void Click()
    {
        // _enableClick is set only by RefreshUI when this slot's mid equals next_rebel. Clean
        // clears it, so other slots ignore taps.
        if (_enableClick)
        {
            // incoming_mid is the value cached at the last RefreshUI, not a fresh read.
            DialogManager.Show<_D_StageDetail>().OnShow(_info, _rebel_state, incoming_mid);
        }
    }

    // 翻转时重置
    void Clean()
    {
        // Clean restores the locked look: icons hidden, the Free marker shown, the name white and
        // hidden, and no focus mark.
        _imgRebel.gameObject.SetActive(false);
        _imgRebelBack.gameObject.SetActive(false);
        _objRebelFree.SetActive(true);
        _textRebelName.color = Color.white;
        _textRebelName.gameObject.SetActive(false);
        _objRebelFocus.SetActive(false);
        _enableClick = false;
    }

    // 初始化按钮的点击事件
    void Init()
    {
        // Init runs only once, from the first SetInfo, so this listener is added once per slot.
        _btnAttack.onClick.AddListener(Click);
        // Name color used for defeated stages.
        unlockNormal = new Color32(72, 167, 191, 255);
        // SetSortingOrderAfterAFrame runs on the next frame, and this is its only caller. If the
        // stage dialog's canvas is still missing then, no sorting order is applied and nothing
        // retries.
        _Scheduler.Instance.PerformInNextFrame(SetSortingOrderAfterAFrame);
    }

    /// <summary>
    /// 1帧后设置排序
    /// </summary>
    void SetSortingOrderAfterAFrame()
    {
        if (_canvas == null)
        {
            if (_D_Stages.Instance != null)
            {
                _canvas = _D_Stages.Instance.Canvas;
            }
        }

        if (_canvas != null)
        {
            // Children sit one layer above the dialog canvas. For example, canvas order 10 puts
            // the children at 11.
            transform.gameObject.SetSortingOrderToChildren(_canvas.sortingOrder + 1);
        }
    }


    // 刷新UI 绘制关卡内容
    public void RefreshUI()
    {
        // next_rebel is read from global state on every refresh, so the active slot follows the
        // latest progress.
        incoming_mid = Uinfo.Instance.Stage.RebelInfo.next_rebel;

        // The mode starts as Locked. A win count wins over a matching mid, so a defeated stage
        // that is also next stays Defeat and is not clickable.
        _modtype = ModType.Locked;

        // The exposed button carries both this slot's mid and the next rebel's mid, and it is
        // exposed before the mode is decided.
        AddEffectToRebel();

        if (_rebel_state.win_count > 0)
        {
            // 高亮文字
            _textRebelName.color = unlockNormal;
            _modtype = ModType.Defeat;
        }
        else if (incoming_mid == _rebel_state.mid)
        {
            // 正在挑战-可点击进入
            _enableClick = true;
            _modtype = ModType.Active;

            _objRebelFocus.SetActive(true);
        }

        // RefreshUI only switches elements on. It relies on Clean having reset them first.
        if (_modtype != ModType.Locked)
        {
            _imgRebel.gameObject.SetActive(true);
            _imgRebelBack.gameObject.SetActive(true);
            _objRebelFree.SetActive(false);
            _textRebelName.gameObject.SetActive(true);
            // Type 2 shows the config name. Other types show chapter-(mid % 6): chapter 3 with mid
            // 14 gives "3-2", and a mid divisible by 6 gives "-0".
            _textRebelName.text = _info.type == 2 ? _info.mname : string.Format("{0}-{1}", _info.chapter, _info.mid % 6);
        }
    }

    public Button GetActiveButton()
    {
        return _btnAttack;
    }

    //设置每个关卡的数据
    public void SetInfo(cfg_rebel_dungeon info, P_Rebel_state detail_info)
    {
        gameObject.SetActive(true);

        // _info is never reset to null here, so Init (and its listener) runs only on the first
        // SetInfo.
        if (_info == null)
        {
            _info = info;
            Init();
        }
        else
        {
            _info = info;
        }

        _rebel_state = detail_info;

        // Clean before RefreshUI so a reused slot drops highlights and click state left from its
        // previous stage.
        Clean();

        RefreshUI();
    }

    // 翻转时重置
    public void SetEmpty()
    {
        // Before the first SetInfo there is nothing to reset, and the widgets keep their prefab
        // state.
        if (_info != null)
        {
            Clean();
        }
    }

    void AddEffectToRebel()
    {
        ExposedUI.Expose(new S_RebelItemBtn(GetActiveButton(), _info.mid, incoming_mid));
    }

    /// <summary>
    /// Must run before SetInfo or any other method, since every widget field is assigned here.
    /// </summary>
    public void OnCreate(Transform trans)
    {
        transform = trans;
        gameObject = transform.gameObject;
        _btnAttack = transform.FindButton("Button");
        _textRebelName = transform.FindText("Text");
        _imgRebel = transform.Find<Image>("Icon");
        _imgRebelBack = transform.Find<Image>("BossImg_01");
        _objRebelFree = transform.Find("Free").gameObject;
        _objRebelFocus = transform.Find("Can attack_Ordinary").gameObject;
    }
}
