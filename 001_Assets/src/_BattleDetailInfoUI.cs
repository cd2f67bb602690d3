/*
 * Shows one ship's combat stats in a panel that swaps between an expanded child and a collapsed
 * child. The constructor binds Text components by fixed child index, Init writes the values from a
 * P_ShipFightingInfo, and SetVisible picks which child is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class _BattleDetailInfoUI
{
    public Transform transform { get; private set; }

    public _BattleDetailInfoUI(Transform t)
    {
        transform = t;
        // Child 1 is the expanded panel and child 0 the collapsed one; inside the expanded panel,
        // children 1 to 8 hold the texts in the order bound below.
        _show = t.GetChild(1).gameObject;
        _hide = t.GetChild(0).gameObject;
        var tt = _show.transform;
        _textLv = tt.GetChild(1).GetComponent<Text>();
        _textType = tt.GetChild(2).GetComponent<Text>();
        _textPower = tt.GetChild(3).GetComponent<Text>();
        _textAntiAir = tt.GetChild(4).GetComponent<Text>();
        _textDps = tt.GetChild(5).GetComponent<Text>();
        _textInterval = tt.GetChild(6).GetComponent<Text>();
        _textShield = tt.GetChild(7).GetComponent<Text>();
        _textSoldier = tt.GetChild(8).GetComponent<Text>();
    }

    private GameObject _show;
    private GameObject _hide;

    private Text _textLv;
    private Text _textType;
    private Text _textPower;
    private Text _textAntiAir;
    private Text _textDps;
    private Text _textInterval;
    private Text _textShield;
    private Text _textSoldier;


    public void Init(P_ShipFightingInfo info)
    {
        _textLv.text = "Lv." + info.ship_lv;
        // Type 0 shows "--"; any other type shows its short name from the ship config, in square
        // brackets.
        if (info.type == 0)
        {
            _textType.text = "--";
        }
        else
        {
            _textType.text = string.Format("[{0}]", Cfg.Ship.GetShipTypeShortNameByType(info.type));
        }
        _textPower.text = info.atk_power.ToString();
        _textAntiAir.text = info.anti_aircraft.ToString();
        _textDps.text = info.second_hurt.ToString();
        // Formatted with one decimal place, so 2 becomes "2.0".
        _textInterval.text = info.atk_interval.ToString("0.0");
        _textShield.text = info.shield.ToString();
        _textSoldier.text = info.hp_max.ToString();
    }

    public void SetVisible(bool visible)
    {
        // Exactly one of the two children ends up active.
        _show.SetActive(visible);
        _hide.SetActive(!visible);
    }
}
