/*
 * Shared panel logic for a selected world planet: InitUI binds text, image and countdown widgets
 * by name, RefreshInfoUI fills them from a P_WorldUnitInfo, and CleanInfo blanks them. Each method
 * is virtual so derived panels can extend it, and InitUI must run before the others.
 */
using UnityEngine;
using UnityEngine.UI;


public class _PlanetInfoMod_base
{

    protected ObjectGroup UI;

    [SerializeField]
    Text _textPos;

    [SerializeField]
    Text _textLv;

    [SerializeField]
    Text _txtReachTime;

    [SerializeField]
    Text _txtPower;

    [SerializeField]
    Text _txtPowerDesc;

    [SerializeField]
    Image _imgState;

    [SerializeField]
    _TextCountTime _txt_time;

    public virtual void InitUI(ObjectGroup ui)
    {
        UI = ui;
        _textPos = ui.Get<Text>("_textPos");
        _textLv = ui.Get<Text>("_textLv");
        _txtReachTime = ui.Get<Text>("_txtReachTime");
        _txtPower = ui.Get<Text>("_txtPower");
        _txtPowerDesc = ui.Get<Text>("_txtPowerDesc");

        _imgState = ui.Get<Image>("_imgState");
        _txt_time = ui.Get<_TextCountTime>("_txt_time");
    }

    /// <summary>
    /// Recommended power is upower times 1.25 rounded up, so 1001 shows 1252; both power lines are
    /// written only when the power text exists.
    /// </summary>
    public virtual void RefreshInfoUI( P_WorldUnitInfo _planetInfo)
    {
        _textPos.text = WorldPositionCul.PlanetId_to_WorldPos_String(_planetInfo.planet_id);
        _textLv.text = "Lv." + _planetInfo.land_lv;
        _imgState.sprite = WorldUtils.GetStateIconMini(_planetInfo.state);
        _txt_time.Set(_planetInfo.longProtectTime, string.Format("<color=#99FFFF>{0}</color>: <color=#00CCFF>{1}</color>", Lang.Get("保护中"), "{0}"), string.Format("<color=#99FFFF>{0}</color>", Lang.Get("正常")), null);


        _txtReachTime.text = string.Format("{0}: {1}", Lang.Get("航行时间"), WorldUtils.CountTime(WorldUtils.Inst.GetReachTimeFromBase(_planetInfo.planet_id)));
        if(_txtPower!=null)
        {
            _txtPower.text = string.Format("{0}: {1}",Lang.Get("推荐战力"),Mathf.CeilToInt(_planetInfo.upower*1.25f));

            _txtPowerDesc.text ="";
        }
    }

    /// <summary>
    /// Blanks position and level with a single space and pauses the countdown; the other fields
    /// keep their values.
    /// </summary>
    public virtual void CleanInfo()
    {
        _textPos.text = " ";
        _textLv.text = " ";
        _txt_time.Pause();

    }
}
