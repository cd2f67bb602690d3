/*
 * Drives the battle HUD: it finds six summary slots and six detail slots per side under the
 * BattleUI child, wires the detail, close, skip and camera buttons, and keeps the battle log given
 * to Init. Each OnStartRound hides the slots of the listed sides and refills them from that
 * round's ships, mapping each ship's row and column to a slot; OnHpChange uses the same mapping to
 * update one slot. A ship's side comes from its uuid range. The constructor sets the static
 * Instance and OnDestroy clears it, and Init must run before OnStartRound, which reads the stored
 * log.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _BattleUI
{
    /// <summary>
    /// Index n holds the slot found under the child named "0" followed by n + 1.
    /// </summary>
    private _BattleInfoUI[] _atkInfoUis = new _BattleInfoUI[6];
    private _BattleInfoUI[] _defInfoUis = new _BattleInfoUI[6];

    private _BattleDetailInfoUI[] _atkInfoDetailUis = new _BattleDetailInfoUI[6];
    private _BattleDetailInfoUI[] _defInfoDetailUis = new _BattleDetailInfoUI[6];

    private Button _btnDetailSwitch;
    private Button _btnSkip;
    private Button _btnCloseDetail;
    private Button _btnCameraSwitch;
    private GameObject _infoPadBottom;
    private GameObject _infoPadTop;

    // 0:友方； 1:敌方
    private Sprite[] _hpBarFillSprites2 = new Sprite[2];

    private P_Battle _battleLog;

    public static _BattleUI Instance;

    public Transform transform;

    /// <summary>
    /// Instance is set before anything else, so a newer _BattleUI replaces the older one as
    /// Instance.
    /// </summary>
    public _BattleUI(Transform t)
    {
        Instance = this;
        InitRef(t);
        Start();
    }

    private void InitRef(Transform t)
    {
        var target = t.Find("BattleUI");
        // From here on, transform is the BattleUI child, not the Transform passed in, so Reset and
        // OnStartRound toggle that child.
        transform = target;

        _btnDetailSwitch = target.FindButton("Button1", true);
        _btnSkip = target.FindButton("Button2", true);
        _btnCloseDetail = target.FindButton("Button3", true);
        _btnCameraSwitch = target.FindButton("Button4", true);
        _infoPadBottom = target.Find("Information_Bottom").gameObject;
        _infoPadTop = target.Find("Information_Top").gameObject;

        int length = _atkInfoUis.Length;
        var atkRoot = target.Find("Bottom");
        var defRoot = target.Find("Top");
        var atkDetailRoot = target.Find("Information_Bottom");
        var defDetailRoot = target.Find("Information_Top");
        // Runs i from 1 to 6 to build names "01" to "06" and "List_01" to "List_06"; the slot for
        // i lands at index i - 1.
        for (int i = 1; i < length + 1; i++)
        {
            var atkInfo = new _BattleInfoUI(atkRoot.Find("0" + i));
            _atkInfoUis[i - 1] = atkInfo;

            var defInfo = new _BattleInfoUI(defRoot.Find("0" + i));
            _defInfoUis[i - 1] = defInfo;

            var atkDetailInfo = new _BattleDetailInfoUI(atkDetailRoot.Find("List_0" + i));
            _atkInfoDetailUis[i - 1] = atkDetailInfo;

            var defDetailInfo = new _BattleDetailInfoUI(defDetailRoot.Find("List_0" + i));
            _defInfoDetailUis[i - 1] = defDetailInfo;
        }

        _hpBarFillSprites2[0] = JDResources.Load<Sprite>("Image/img_437");
        _hpBarFillSprites2[1] = JDResources.Load<Sprite>("Image/img_438");
    }

    private void Start()
    {
        _btnDetailSwitch.onClick.AddListener(() =>
        {
            _infoPadBottom.SetActive(!_infoPadBottom.activeSelf);
            _infoPadTop.SetActive(!_infoPadTop.activeSelf);
            // Both pads flip independently, and the close button then follows the bottom pad's new
            // state.
            _btnCloseDetail.gameObject.SetActive(_infoPadBottom.activeSelf);
        });

        _btnCloseDetail.onClick.AddListener(() =>
        {
            _infoPadBottom.SetActive(false);
            _infoPadTop.SetActive(false);
            _btnCloseDetail.gameObject.SetActive(false);
        });

        _btnSkip.onClick.AddListener(() =>
        {
            _Battle.Instance.ForceFinish();
        });

        _btnCameraSwitch.onClick.AddListener(() =>
        {
            _Battle.Instance.SwitchCamera();
        });
    }

    public void Init(P_Battle battleLog)
    {
        _battleLog = battleLog;
        // Skip availability is decided once per battle, when the log is handed over.
        _btnSkip.gameObject.SetActive(_Battle.Instance.IsBattleSkipEnabled());
    }

    public void Reset()
    {
        transform.gameObject.SetActive(false);
        _infoPadBottom.SetActive(false);
        _infoPadTop.SetActive(false);
    }

    public void OnFinishBattle()
    {
        Reset();
    }

    public void OnStartRound(int curRound, List<int> entrySides)
    {
        transform.gameObject.SetActive(true);
        UpdateShipInfoUI(curRound, entrySides);
    }

    public void OnHpChange(P_ShipFightingInfo info, int curHp)
    {
        var infoUi = FindInfoUI(info);
        if (infoUi == null) { return; }
        infoUi.UpdateHp(info, curHp);
    }

    private void UpdateShipInfoUI(int curRound, List<int> entrySides)
    {
        // curRound indexes group_round_infos directly, and each uuid in that round's ships is
        // resolved through the log.
        var round = _battleLog.group_round_infos[curRound];
        var roundShips = round.ships;

        foreach (int entrySide in entrySides)
        {
            var SideShipInfoList = new List<P_ShipFightingInfo>();
            for (int i = 0; i < roundShips.Length; i++)
            {
                var uuid = roundShips[i];
                var info = _battleLog.GetShipByUuid(uuid);
                int side = GetSideByUuid(info.ship_uuid);
                if (side == entrySide)
                {
                    SideShipInfoList.Add(info);
                }
            }

            // Side 1 uses the bottom (attack) slots and side 2 the top (defence) slots; any other
            // side hides nothing here.
            for (int i = 0; i < 6; i++)
            {
                switch (entrySide)
                {
                    case 1: _atkInfoUis[i].transform.gameObject.SetActive(false); _atkInfoDetailUis[i].transform.gameObject.SetActive(false); break;
                    case 2: _defInfoUis[i].transform.gameObject.SetActive(false); _defInfoDetailUis[i].transform.gameObject.SetActive(false); break;
                    default: break;
                }
            }
            // At most six ships per side are shown; i only bounds that count, while the slot
            // itself comes from each ship's seat.
            for (int i = 0; i < 6; i++)
            {
                if (i < SideShipInfoList.Count)
                {
                    var info = SideShipInfoList[i];

                    var infoUi = FindInfoUI(info);
                    if (infoUi != null)
                    {
                        infoUi.transform.gameObject.SetActive(true);
                        infoUi.Init(info);
                    }

                    var detailInfoUi = FindDetailInfoUI(info);
                    if (detailInfoUi != null)
                    {
                        detailInfoUi.transform.gameObject.SetActive(true);
                        detailInfoUi.Init(info);
                    }
                }
            }
        }
    }

    private _BattleInfoUI FindInfoUI(P_ShipFightingInfo info)
    {
        // Rows 1 to 2 and columns 1 to 3 give seats 1 to 6: row 2, column 1 is seat 4; anything
        // outside yields null.
        int seat = (info.row - 1) * 3 + info.col;
        if (seat <= 0 || seat > 6) { return null; }
        int side = GetSideByUuid(info.ship_uuid);

        if (side == 1)
        {
            if (seat <= 3)
            {
                // The first row is mirrored: seat 1 goes to index 2 and seat 3 to index 0, while
                // seats 4 to 6 map straight to indices 3 to 5.
                return _atkInfoUis[3 - seat];
            }
            return _atkInfoUis[seat - 1];
        }
        if (seat <= 3)
        {
            return _defInfoUis[3 - seat];
        }
        return _defInfoUis[seat - 1];
    }

    private _BattleDetailInfoUI FindDetailInfoUI(P_ShipFightingInfo info)
    {
        // Uses the same seat-to-index mapping as FindInfoUI, so both must be changed together to
        // keep summary and detail slots aligned.
        int seat = (info.row - 1) * 3 + info.col;
        if (seat <= 0 || seat > 6) { return null; }
        int side = GetSideByUuid(info.ship_uuid);

        if (side == 1)
        {
            if (seat <= 3)
            {
                return _atkInfoDetailUis[3 - seat];
            }
            return _atkInfoDetailUis[seat - 1];
        }
        if (seat <= 3)
        {
            return _defInfoDetailUis[3 - seat];
        }
        return _defInfoDetailUis[seat - 1];
    }

    private int GetSideByUuid(int shipUuid)
    {
        // The bounds are exclusive: uuid 10003 is side 1, while 10000 and 20003 both fall to side
        // 2.
        if (shipUuid > 10000 && shipUuid < 20000)
        {
            return 1;
        }
        return 2;
    }

    public Sprite GetHpBarFillSprite2(int index) { return _hpBarFillSprites2[index]; }

    public void OnDestroy()
    {
        // Clears the static reference so later code does not reach this torn-down HUD through
        // Instance.
        Instance = null;
    }
}
