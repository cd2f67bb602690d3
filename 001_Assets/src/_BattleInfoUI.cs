/*
 * Draws a ship's name plate with a health bar. The constructor finds the name text, percentage
 * text, slider and fill image by path. Init sets the name and shows hp_before, and UpdateHp
 * recolours the texts and swaps the fill sprite according to the health band.
 */
using UnityEngine;
using UnityEngine.UI;

public class _BattleInfoUI
{

    public _BattleInfoUI(Transform t)
    {
        transform = t;
        _textName = t.FindText("TextName");
        _textHpPercent = t.FindText("TextHp");
        _sliderHp = t.Find<Slider>("Slider");
        _sliderFillImage = _sliderHp.transform.FindImage("Fill Area/Fill");
    }

    public Transform transform { get; private set; }

    Text _textName;

    Text _textHpPercent;   //当前HP百分比文本

    Slider _sliderHp;

    Image _sliderFillImage;

    public void Init(P_ShipFightingInfo info)
    {
        _textName.text = info.ShipName;
        UpdateHp(info, info.hp_before);
    }

    //更新血量
    public void UpdateHp(P_ShipFightingInfo info, int curHp)
    {
        // Example: curHp 30 of hp_max 80 gives 0.375, shown as "37%" because the cast truncates,
        // which falls in the orange band with fill sprite 1.
        float f = (float)curHp / (float)info.hp_max;
        _sliderHp.normalizedValue = f;
        _textHpPercent.text = (int)(f * 100f) + "%";

        // At zero HP both texts turn grey and the fill sprite is left unchanged.
        if (curHp == 0)
        {
            _textHpPercent.color = new Color(0.6f, 0.6f, 0.6f, 1.0f);
            _textName.color = new Color(0.6f, 0.6f, 0.6f, 1.0f);
        }
        else if (f < 0.5)
        {
            _textHpPercent.color = new Color(1, 0.6f, 0f , 1);
            _textName.color = _ColorConfig.GetQuaColor(info.qua);
            _sliderFillImage.sprite = _BattleUI.Instance.GetHpBarFillSprite2(1);
        }
        else
        {
            _textHpPercent.color = new Color(0, 1f, 84f / 255f, 1);
            _textName.color = _ColorConfig.GetQuaColor(info.qua);
            _sliderFillImage.sprite = _BattleUI.Instance.GetHpBarFillSprite2(0);
        }
    }
}
