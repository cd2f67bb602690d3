/*
 * Plays a full-screen reveal of one ship: a 3D model shown through _ShipDisplayControl plus a
 * DOTween sequence that types the ship name twice, types its description, then counts up four stat
 * rows. The OnShow variants only set the title and _state before calling Show. Show loads _info
 * and calls UpdateUI, which builds the sequence. While the sequence runs only the finish button is
 * offered. Pressing it, or reaching the stat phase, swaps it for the close button. Ship ids queued
 * with OnNextShow are popped on Close and shown instead of closing, newest first.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _D_ShipDisplay : Dialog
{
    /// <summary>
    /// Seconds each name line takes to type; the other timings sit with the fields at the end of
    /// the class.
    /// </summary>
    float ShipNameTime = 0.5f;

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _btnFinishAnime = UguiExtension.Find<Button>(transform, "UI/Btn_finish", true);
        _textCloseTip = UguiExtension.Find<Text>(transform, "UI/Text_note", true);

        _textName1 = UguiExtension.Find<Text>(transform, "UI/Text_name1", true);
        _textName2 = UguiExtension.Find<Text>(transform, "UI/Text_name2", true);
        _textTitle = UguiExtension.Find<Text>(transform, "UI/Text_title", true);

        _shipPreUnlock = transform.Find("UI/ShipPreUnlock").gameObject;
        _textDesc = UguiExtension.Find<Text>(transform, "UI/ShipPreUnlock/Text_desc", true);

        _shipUnlock = transform.Find("UI/ShipUnlock").gameObject;
        // The three arrays share one index order: 0 fire, 1 shield, 2 anti-air, 3 hp. InitState,
        // InitAnimeFinishState and ShowShipDataTween all depend on that order and on there being
        // exactly four entries.
        _textList = new Text[]
        {
            UguiExtension.Find<Text>(transform, "UI/ShipUnlock/ship_data/Text_note/Text_damage", true),
            UguiExtension.Find<Text>(transform, "UI/ShipUnlock/ship_data/Text_note/Text_shield", true),
            UguiExtension.Find<Text>(transform, "UI/ShipUnlock/ship_data/Text_note/Text_antiair", true),
            UguiExtension.Find<Text>(transform, "UI/ShipUnlock/ship_data/Text_note/Text_hp", true)
        };

        _textValue = new Text[]
        {
            UguiExtension.Find<Text>(transform, "UI/ShipUnlock/ship_data/Text_value/Text_damage", true),
            UguiExtension.Find<Text>(transform, "UI/ShipUnlock/ship_data/Text_value/Text_shield", true),
            UguiExtension.Find<Text>(transform, "UI/ShipUnlock/ship_data/Text_value/Text_antiair", true),
            UguiExtension.Find<Text>(transform, "UI/ShipUnlock/ship_data/Text_value/Text_hp", true)
        };

        _sliderAttributes = new Slider[]
        {
            UguiExtension.Find<Slider>(transform, "UI/ShipUnlock/ship_data/Loading/Slider_damage", true),
            UguiExtension.Find<Slider>(transform, "UI/ShipUnlock/ship_data/Loading/Slider_shield", true),
            UguiExtension.Find<Slider>(transform, "UI/ShipUnlock/ship_data/Loading/Slider_antiair", true),
            UguiExtension.Find<Slider>(transform, "UI/ShipUnlock/ship_data/Loading/Slider_hp", true)
        };
    }

    protected override void OnCreate()
    {
        // Holds pending ship ids from OnNextShow; as a stack, the id pushed last is the first one
        // Close shows.
        _showMultiShips = new System.Collections.Generic.Stack<int>();
        // The finish button skips the reveal straight to its end state.
        _btnFinishAnime.onClick.AddListener(InitAnimeFinishState);
    }

    public void OnShow(int shipId, int unlockStage, bool firstShow = false, System.Action callback = null)
    {
        // A nonzero stage is formatted into the localized title; 0 uses a separate localized title
        // without a number.
        if (unlockStage != 0)
            _textTitle.text = string.Format(Lang.Get("{0}章解锁"), unlockStage);
        else
            _textTitle.text = Lang.Get("本章解锁");
        // _state must be set before Show, which reads it to choose the visible panel: 1 is the
        // pre-unlock description panel, 2 is the unlocked stats panel.
        _state = 1;

        // 刷新解锁界面信息
        Show(shipId, firstShow, callback);
    }

    /// <summary>
    /// 预览船只(活动页面)
    /// </summary>
    public void OnShowPreview(int shipId, bool firstShow = false, System.Action callback = null)
    {
        _textTitle.text = Lang.Get("即将获得");
        _state = 1;

        Show(shipId, firstShow, callback);
    }

    /// <summary>
    /// 可能获得 (抽卡页面)
    /// </summary>
    public void OnShowProbablyGet(int shipId, bool firstShow = false, System.Action callback = null)
    {
        _textTitle.text = Lang.Get("可能获得");
        _state = 1;

        Show(shipId, firstShow, callback);
    }


    public void OnShow(int shipId, bool firstShow = false, System.Action callback = null)
    {
        _textTitle.text = Lang.Get("恭喜获得");
        _state = 2;

        Show(shipId, firstShow, callback);
    }

    /// <summary>多船只显示(敬请期待)多次显示进行切换    /// </summary>
    public void OnNextShow(int shipId)
    {
        _textTitle.text = Lang.Get("恭喜获得");
        _state = 2;
        // The title and _state change at once, but the ship is only queued; Close shows it later
        // with whatever state is current then.
        _showMultiShips.Push(shipId);
    }

    public void OnShowShareShip(P_ShipInfo shipInfo)
    {
        _textTitle.text = "";
        _state = 2;

        Show(shipInfo);
    }

    public void Show(int shipId, bool firstShow = false, System.Action callback = null)
    {
        // A null callback keeps any callback already stored, so ships shown from the queue keep
        // the one given to the first call.
        if (callback != null)
            _doAfterClose = callback;

        _firstShow = firstShow;
        _info = Cfg.Ship.ToShipInfo(shipId);

        // One panel is active for state 1 and the other for state 2; any other _state hides both.
        // The stat tween still runs in state 1 even though its panel is hidden.
        _shipPreUnlock.SetActive(_state == 1);
        _shipUnlock.SetActive(_state == 2);
        _ShipDisplayControl.Instance.ShowShip(_info.ship_id, _ShipDisplayControl.DisplayMode.RotateAndAttack);
        UpdateUI();
    }

    public void Show(P_ShipInfo shipInfo)
    {
        // Unlike the id overload, this leaves _firstShow and _doAfterClose as they were and uses
        // the given info instead of one built from config.
        _info = shipInfo;

        _shipPreUnlock.SetActive(_state == 1);
        _shipUnlock.SetActive(_state == 2);
        _ShipDisplayControl.Instance.ShowShip(_info.ship_id, _ShipDisplayControl.DisplayMode.RotateAndAttack);
        UpdateUI();
    }

    void UpdateUI()
    {
        // Close controls stay hidden until the reveal reaches its stat phase or is skipped.
        BtnClose.gameObject.SetActive(false);
        _textCloseTip.gameObject.SetActive(false);
        _btnFinishAnime.gameObject.SetActive(true);

        InitState();

        var shipName1 = _textName1.DOText(GetShipText(_info), ShipNameTime);
        var shipName2 = _textName2.DOText(GetShipText(_info), ShipNameTime);
        
        // The description tween carries its own 0.8 s delay, and the stat sequence is joined at
        // the same start position, so both run in parallel after the second name.
        var shipDesc = _textDesc.DOText(Cfg.Ship.GetShipDesc(_info.ship_id), ShipDescTime).SetDelay(DelayTime4);
        Sequence shipData = ShowShipDataTween();

        _totalSequence = DOTween.Sequence();
        // With the defaults, the first name types over 0.5 s, then there is a 2.5 s pause. The
        // second name types by 3.5 s, and then the description and stats begin together.
        _totalSequence.Append(shipName1).AppendInterval(ShotDelayTime)
            .Append(shipName2).Append(shipDesc).Join(shipData.PrependCallback(() =>
        {
            // Runs when the stat phase starts, not when the whole sequence ends. Hiding the finish
            // button at the same moment as clearing _totalSequence means InitAnimeFinishState can
            // only be clicked while the sequence is set.
            BtnClose.gameObject.SetActive(true);
            _textCloseTip.gameObject.SetActive(true);
            _btnFinishAnime.gameObject.SetActive(false);
            _totalSequence = null;
        }));
    }

    void InitState()
    {
        _textName1.text = "";
        _textName2.text = "";
        _textDesc.text = "";

        _textList[0].text = string.Format("{0}:", Lang.Get("火力强度"));
        _textList[1].text = string.Format("{0}:", Lang.Get("护盾抗性"));
        _textList[2].text = string.Format("{0}:", Lang.Get("防空性能"));
        _textList[3].text = string.Format("{0}:", Lang.Get("士兵载量"));

        // Values read "?" and sliders sit at 0 until their tween starts.
        _textValue[0].text = "?";
        _textValue[1].text = "?";
        _textValue[2].text = "?";
        _textValue[3].text = "?";

        _sliderAttributes[0].normalizedValue = 0;
        _sliderAttributes[1].normalizedValue = 0;
        _sliderAttributes[2].normalizedValue = 0;
        _sliderAttributes[3].normalizedValue = 0;

        // Each row stays hidden until its tween's OnStart or the finish button reveals it.
        for (int i = 0; i < 4; i++)
        {
            _textList[i].gameObject.SetActive(false);
            _textValue[i].gameObject.SetActive(false);
            _sliderAttributes[i].gameObject.SetActive(false);
        }
    }

    void InitAnimeFinishState()
    {
        // Complete jumps the nested tweens to their end values, so the texts and sliders land on
        // their final numbers; the rows are then shown explicitly.
        _totalSequence.Complete();
        for (int i = 0; i < 4; i++)
        {
            _textList[i].gameObject.SetActive(true);
            _textValue[i].gameObject.SetActive(true);
            _sliderAttributes[i].gameObject.SetActive(true);
        }

        BtnClose.gameObject.SetActive(true);
        _textCloseTip.gameObject.SetActive(true);
        _btnFinishAnime.gameObject.SetActive(false);
        _totalSequence = null;
    }

    Sequence ShowShipDataTween()
    {
        // Progress values captured by the tween closures; each runs from 0 to 1.
        float myPower = 0;
        float myShield = 0;
        float myAniAir = 0;
        float myHp = 0;

        var shipTrait = Cfg.Ship.GetShipTrait(Cfg.Ship.GetPlayerShipData(_info.ship_id).ship_trait);
        // Trait ratings are read as percentages: each becomes the slider's final fill and also
        // scales that stat's tween duration.
        float percentMaxPower = (float)shipTrait.fire / 100;
        float percentMaxShield = (float)shipTrait.shield / 100;
        float percentMaxAniAir = (float)shipTrait.anti_aircraft / 100;
        float percentMaxHp = (float)shipTrait.hp_max / 100;

        // For example, with a fire trait of 60 and DataValueTime 3, the tween lasts 1.8 s. The
        // slider ends at 0.6, and the text counts up to the truncated GetFirePower() value.
        var firePower = DOTween.To(() => myPower, (x) => {
            myPower = x;
            _textValue[0].text = ((int)(x * _info.GetFirePower())).ToString();
            _sliderAttributes[0].normalizedValue = x * percentMaxPower;
        }, 1, DataValueTime * percentMaxPower).OnStart(() =>
        {
            _textList[0].gameObject.SetActive(true);
            _textValue[0].gameObject.SetActive(true);
            _sliderAttributes[0].gameObject.SetActive(true);
        });
        var shield = DOTween.To(() => myShield, (x) =>{
            myShield = x;
            _textValue[1].text = ((int)(x * _info.shield)).ToString();
            _sliderAttributes[1].normalizedValue = x * percentMaxShield;
        }, 1, DataValueTime * percentMaxShield).OnStart(()=>{
            _textList[1].gameObject.SetActive(true);
            _textValue[1].gameObject.SetActive(true);
            _sliderAttributes[1].gameObject.SetActive(true);
        });
        var aniAir = DOTween.To(() => myAniAir, (x) => {
            myAniAir = x;
            _textValue[2].text = ((int)(x * _info.anti_aircraft)).ToString();
            _sliderAttributes[2].normalizedValue = x * percentMaxAniAir;
        }, 1, DataValueTime * percentMaxAniAir).OnStart(() =>
        {
            _textList[2].gameObject.SetActive(true);
            _textValue[2].gameObject.SetActive(true);
            _sliderAttributes[2].gameObject.SetActive(true);
        });
        var hp = DOTween.To(() => myHp, (x) => {
            myHp = x;
            _textValue[3].text = ((int)(x * _info.hp_max)).ToString();
            _sliderAttributes[3].normalizedValue = x * percentMaxHp;
        }, 1, DataValueTime * percentMaxHp).OnStart(() =>
        {
            _textList[3].gameObject.SetActive(true);
            _textValue[3].gameObject.SetActive(true);
            _sliderAttributes[3].gameObject.SetActive(true);
        });

        var element = DOTween.Sequence();
        // All four stats start together after a 0.5 s delay, so the stat phase lasts as long as
        // the tween of the highest trait; the join order does not change timing.
        return element.Join(firePower).Join(aniAir).Join(hp).Join(shield).SetDelay(DelayTime5);
    }
    
    protected override void OnClose()
    {
        _ShipDisplayControl.Instance.CloseShipShow();
        if(_totalSequence!=null)
        {
            // Kills an unfinished reveal so its setters stop writing to this dialog's texts and
            // sliders.
            _totalSequence.Kill();
            _totalSequence = null;
        }
        // The stored callback fires once per close and is then cleared.
        if (_doAfterClose != null)
            _doAfterClose();
        _doAfterClose = null;
    }

    public override void Close()
    {
        // Stops the current 3D model before either showing the next queued ship or closing for
        // real.
        _ShipDisplayControl.Instance.CloseShipShow();
        if (_showMultiShips.Count > 0)
        {
            int newShipID = _showMultiShips.Pop();
            // Reuses _state, _firstShow and the stored callback from the previous show; the dialog
            // stays open and the callback is not invoked here.
            Show(newShipID, _firstShow, _doAfterClose);
        }
        else
            base.Close();
    }
    string GetShipText(P_ShipInfo info)
    {
        // Builds a rich-text string inside a color tag taken from the ship's quality. Inside it
        // are the bracketed type name, the ship name, and the Constans.ReformNum entry for
        // star_lv, which must be a valid index.
        var name = string.Format("<Color={1}>[{0}] {2} {3}</Color>",
                    Cfg.Ship.GetShipTypeName(info.ship_id), _ColorConfig.GetQuaColorText(info.qua)
                    , Cfg.Ship.GetShipName(info.ship_id), Constans.ReformNum[info.star_lv]);
        return name;
    }

    public override bool SkipWhenCloseAll()
    {
        return true;
    }

    Button _btnFinishAnime;
    Text _textCloseTip;
    /// <summary>
    /// Timings in seconds: description typing, full-fill stat duration (scaled per stat), the pause
    /// between name lines, and the delays before the description and the stats.
    /// </summary>
    float ShipDescTime = 2.5f;
    float DataValueTime = 3.0f;
    float ShotDelayTime = 2.5f;
    float DelayTime4 = 0.8f;
    float DelayTime5 = 0.5f;

    Text _textName1;
    Text _textName2;
    Text _textTitle;
    GameObject _shipPreUnlock;
    Text _textDesc;
    GameObject _shipUnlock;
    Text[] _textList;
    Text[] _textValue;
    Slider[] _sliderAttributes;

    Sequence _totalSequence;

    P_ShipInfo _info;

    /// <summary>
    /// Set by every OnShow variant before Show; it decides which panel is shown.
    /// </summary>
    int _state = 1;
    bool _firstShow;
    System.Action _doAfterClose;

    System.Collections.Generic.Stack<int> _showMultiShips;
}
