/*
 * Shows a floating card next to a given world position with a ship's name, four stats with
 * animated bars and its battle power. Show first records whether the card is the local player's
 * own share, then converts and clamps the position in RegularPos and starts an endless hover tween
 * that OnClose kills. Each bar tweens from zero to its trait value over a time proportional to
 * that value.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 显示战船分享信息
/// </summary>
public class _D_ShareShipShow : Dialog
{
    private Vector2 _rootSize;
    private Vector2 _cardSize;
    private bool _isMyshare;
    private Vector3 _pos;
    private Slider[] _slider;
    private float _baseTime;
    private Tween _hover;

    protected override void InitRef()
    {

    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _baseTime = 2f;
        // Card and dialog sizes are read once here; RegularPos uses them to keep the card inside
        // the dialog.
        _cardSize = UI.Get<RectTransform>("ShipNode_1").sizeDelta;
        _rootSize = transform.GetComponent<RectTransform>().sizeDelta;

        _slider = new Slider[] {
            UI.Get<Slider>("Slider_1"),
            UI.Get<Slider>("Slider_2"),
            UI.Get<Slider>("Slider_3"),
            UI.Get<Slider>("Slider_4"),
        };
    }


    public override bool NeedBlurBackground()
    {
        return false;

    }
    public void Show(P_ShipInfo shipInfo, Vector3 pos, bool isMyshare)
    {
        _isMyshare = isMyshare;
        // _isMyshare is set first because RegularPos reads it.
        SetPostion(pos);

        cfg_ship_trait shipType = Cfg.Ship.GetShipTrait(Cfg.Ship.GetPlayerShipData(shipInfo.ship_id).ship_trait);
        UI.Get<Image>("Airship_Images").sprite = Cfg.Ship.GetShipIcon(shipInfo.ship_id, shipInfo.star_lv);
        UI.Get<Text>("TextName").text = GetShipText(shipInfo);
        UI.Get<Text>("TextName").color = _ColorConfig.GetQuaColor(shipInfo.qua);

        UI.Get<Text>("Text_Title_1").text = string.Format("{0}:", Lang.Get("火力强度"));
        UI.Get<Text>("Text_Title_2").text = string.Format("{0}:", Lang.Get("护盾抗性"));
        UI.Get<Text>("Text_Title_3").text = string.Format("{0}:", Lang.Get("防空性能"));
        UI.Get<Text>("Text_Title_4").text = string.Format("{0}:", Lang.Get("士兵载量"));

        UI.Get<Text>("Text_Num_1").text = shipInfo.GetFirePower().ToString();
        UI.Get<Text>("Text_Num_2").text = shipInfo.shield.ToString();
        UI.Get<Text>("Text_Num_3").text = shipInfo.anti_aircraft.ToString();
        UI.Get<Text>("Text_Num_4").text = shipInfo.hp_max.ToString();

        // Trait values are percentages; for example, fire 50 gives a 0.5 bar filled over 2 × 0.5 =
        // 1 s, so every bar fills at the same rate.
        float fire = shipType.fire / 100.0f;
        float shield = shipType.shield / 100.0f;
        float antialc = shipType.anti_aircraft / 100.0f;
        float hp_max = shipType.hp_max / 100.0f;


        _slider[0].value = 0.0f;
        DOTween.To(delegate() { return 0.0f; }, delegate(float x) { _slider[0].value = x; }, fire, _baseTime * fire);

        _slider[1].value = 0.0f;
        DOTween.To(delegate() { return 0.0f; }, delegate(float x) { _slider[1].value = x; }, shield, _baseTime * shield);
        _slider[2].value = 0.0f;
        DOTween.To(delegate() { return 0.0f; }, delegate(float x) { _slider[2].value = x; }, antialc, _baseTime * antialc);

        _slider[3].value = 0.0f;
        DOTween.To(delegate() { return 0.0f; }, delegate(float x) { _slider[3].value = x; }, hp_max, _baseTime * hp_max);


        UI.Get<Text>("Text_atk").text = string.Format(Lang.Get("战斗力") + " : {0}", GLobal.NumFormat_2((long)shipInfo.CaculateBattlePoint()));
    }

    string GetShipText(P_ShipInfo info)
    {

        // The argument order differs from the placeholder order, since {1} is the quality colour;
        // ReformNum is indexed by star_lv, so star_lv must be a valid index.
        string str = string.Format("<Color={1}>[{0}] {2} {3}</Color>",
                               Cfg.Ship.GetShipTypeName(info.ship_id),
                               _ColorConfig.GetQuaColorText(info.qua),
                               Cfg.Ship.GetShipName(info.ship_id),
                               Constans.ReformNum[info.star_lv]
            );
        return str;
    }

    void SetPostion(Vector3 pos)
    {
        // Converts the world point into this dialog's local space before offsetting it.
        pos = transform.InverseTransformPoint(pos);
        _pos = RegularPos(pos);
        UI.Get<RectTransform>("ShipNode_1").localPosition = _pos;
        Hover();
    }

    Vector3 RegularPos(Vector3 transPos)
    {
        // For example, a 300×200 card gives an upward offset of 120 and an x shift of 200 left for
        // the player's own share, or 200 right otherwise.
        int offset = (int)_cardSize.y / 2 + 20;
        int textOffsetX = (int)(_isMyshare ? (-_cardSize.x * 2.0f / 3.0f) : (_cardSize.x * 2.0f / 3.0f));
        // x is then clamped so the whole card stays within the root width; a root 1080 wide keeps
        // x in −390..390.
        transPos += new Vector3(textOffsetX, offset, 0);

        // 限制坐标
        transPos = new Vector3(Mathf.Clamp(transPos.x,
            -_rootSize.x / 2f + _cardSize.x / 2f,
            _rootSize.x / 2f - _cardSize.x / 2f),
            transPos.y,
            transPos.z);

        // If the card would pass the top edge, it moves below the point instead, by twice the
        // offset.
        if (transPos.y > _rootSize.y / 2.0f - _cardSize.y / 2.0f)
        {
            transPos -= new Vector3(0, offset * 2, 0);
        }

        return transPos;
    }

    void Hover()
    {
        // Each leg moves to a random point within 16 units of the base position over 4 s and
        // chains the next leg on completion; _hover holds the newest leg so OnClose can stop the
        // chain.
        Vector3 offset = UnityEngine.Random.insideUnitCircle * 16.0f;
        _hover = UI.Get<RectTransform>("ShipNode_1").DOLocalMove(_pos + offset, 4).SetEase(Ease.Linear).OnComplete(Hover);
    }

    protected override void OnClose()
    {
        if (_hover != null)
        {
            _hover.Kill();
        }
    }
}
