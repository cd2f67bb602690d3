/*
 * Shows one ship slot in a fleet action panel and keeps its soldier bar in step with the ship
 * yard. SetInfo with a ship fills the slot and shows it; SetInfo without one marks the slot empty
 * and hides it. ShowInfo styles the slot by quality, then RefreshShipHP re-reads the ship's hp
 * from the ship yard's busy-ship record. It writes that hp back into the shared P_ShipInfo and
 * tweens the bar when the value has changed. _originNum holds the last hp drawn, and each SetInfo
 * resets it to 0, so a new ship's bar grows from empty.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _FleetAction_ShipItem
{
    private Text _txtName;
    private Text _txtLvTitle;
    private Text _txtLv;
    private Text _txtSoldier;
    private Image _iconShip;
    private Image _imgBg;
    private Image _imgSlider;
    private Image _imgSoldier;
    private static float DurTime = 1;
    private Slider _sliderSoldiers;

    private P_ShipInfo _shipInfo;
    private long _originNum;

    /// <summary>
    /// Level text colours for each quality, given as 0–255 components that SetShipQua scales to
    /// 0–1; cols2 colours the name in the same way.
    /// </summary>
    private static Color[] cols =
	{
		new Color(204,204,204,255),
		new Color(90,210,255,255),
		new Color(128,255,187,255),
		new Color(255,227,141,255),
		new Color(255,136,136,255),
		new Color(188,144,255,255),
		new Color(153,255,255,255),
		new Color(255,204,102,255),
		new Color(102,204,255,255)
	};
    private static Color[] cols2 =
	{
		new Color(204,204,204,255),
		new Color(0,204,255,255),
		new Color(0,255,0,255),
		new Color(255,204,0,255),
		new Color(255,51,51,255),
		new Color(204,51,255,255),
		new Color(0,255,255,255),
		new Color(255,153,0,255),
		new Color(0,102,255,255)
	};
    /// <summary>
    /// Sprite paths for each quality (background, bar fill, full-bar icon); all five tables share
    /// one index.
    /// </summary>
    private static string[] imgBgs =
	{
		"Image/img_607",
		"Image/img_608",
		"Image/img_609",
		"Image/img_610",
		"Image/img_611",
		"Image/img_612",
        "Image/img_663",
        "Image/img_664",
        "Image/img_665"
	};
    private static string[] imgSlds =
	{
		"Image/img_613",
		"Image/img_614",
		"Image/img_615",
		"Image/img_616",
		"Image/img_617",
		"Image/img_618",
        "Image/img_666",
        "Image/img_667",
        "Image/img_668"
	};
    private static string[] imgSds =
	{
		"Image/img_619",
		"Image/img_620",
		"Image/img_621",
		"Image/img_622",
		"Image/img_623",
		"Image/img_624",
        "Image/img_669",
        "Image/img_670",
        "Image/img_671"
	};

    private ObjectGroup UI;

    public void Init(ObjectGroup a)
    {
        UI = a;
        _txtName = UI.Get<Text>("_txtName");
        _txtLvTitle = UI.Get<Text>("_txtLvTitle");
        _txtLv = UI.Get<Text>("_txtLv");
        _txtSoldier = UI.Get<Text>("_txtSoldier");
        _iconShip = UI.Get<Image>("_iconShip");
        _imgBg = UI.Get<Image>("_imgBg");
        _imgSlider = UI.Get<Image>("_imgSlider");
        _imgSoldier = UI.Get<Image>("_imgSoldier");
        _sliderSoldiers = UI.Get<Slider>("_sliderSoldiers");

    }

    public bool ShipExist()
    {
        return !_isEmpty;
    }

    public bool NeedHeal()
    {
        if (!ShipExist())
        {
            return false;
        }
        // Only an idle ship (in_attack is 0) with hp below its maximum counts as needing a refill.
        return _shipInfo.in_attack == 0 && _shipInfo.hp < _shipInfo.hp_max;
    }

    public P_ShipInfo GetShipInfo()
    {
        return _shipInfo;
    }

    public int GetShipId()
    {
        // SetInfo() without a ship leaves _shipInfo in place, so this can still return the
        // previous ship's id; ShipExist is the check for emptiness.
        if (_shipInfo != null)
        {
            return _shipInfo.ship_id;
        }
        return 0;
    }

    public void RefreshShipHP()
    {
        _shipInfo.hp = (int)Uinfo.Instance.ShipYard.FindBusyShip(_shipInfo.ship_id).hp;
        // The product is divided as integers before rounding: hp 45 of 60 gives 75, and hp 1 of 3
        // gives 33.
        float _percent = Mathf.Min(100, Mathf.CeilToInt(100 * _shipInfo.hp / _shipInfo.hp_max));
        _txtSoldier.text = _percent + "%";
        _txtSoldier.gameObject.SetActive(_percent < 100);
        _imgSoldier.gameObject.SetActive(_percent == 100);
        if (_originNum != (int)_shipInfo.hp)
        {
			// Stops any running tween without completing it, so the new tween starts from the
			// bar's current value. A full bar takes DurTime (1 second), and 50% takes half that.
			_sliderSoldiers.DOKill(false);
			_sliderSoldiers.DOValue(_percent, DurTime * _percent / 100f);
        }
        _originNum = (int)_shipInfo.hp;
    }

    private void SetShipQua(int qua)
    {
        // Qualities above 9 share the last entry; qua must be at least 1, since 0 would index -1.
        qua = Mathf.Min(9, qua) - 1;
        _imgBg.sprite = JDResources.Load<Sprite>(imgBgs[qua]);
        _imgSlider.sprite = JDResources.Load<Sprite>(imgSlds[qua]);
        _imgSoldier.sprite = JDResources.Load<Sprite>(imgSds[qua]);

        // The components are floats, so 204 / 255 gives 0.8 rather than truncating.
        Color _col = new Color(cols[qua].r / 255, cols[qua].g / 255, cols[qua].b / 255, cols[qua].a / 255);
        _txtLv.color = _col;
        _txtLvTitle.color = _col;
        _col = new Color(cols2[qua].r / 255, cols2[qua].g / 255, cols2[qua].b / 255, cols2[qua].a / 255);
        _txtName.color = _col;
    }

    private void ShowInfo()
    {
        if (_isEmpty)
        {
            UI.gameObject.SetActive(false);
        }
        else
        {
            UI.gameObject.SetActive(true);
            _iconShip.sprite = Cfg.Ship.GetShipIcon(_shipInfo.ship_id, _shipInfo.star_lv);
            _txtName.text = Cfg.Ship.GetShipTypeName(_shipInfo.ship_id) + ' ' + Cfg.Ship.GetShipName(_shipInfo.ship_id);
            SetShipQua(_shipInfo.qua);
            // Places the bar at the previously drawn hp, so RefreshShipHP animates from there to
            // the new value.
            _sliderSoldiers.value = Mathf.CeilToInt(100 * (_originNum / (float)_shipInfo.hp_max));

            RefreshShipHP();

            _txtLv.text = _shipInfo.ship_lv.ToString();
        }
    }

    public GameObject gameObject
    {
        get
        {
            return UI.gameObject;
        }
    }
    private void DoAddSoldier()
    {
        // Redraws the bar only on success; no failure callback is passed.
        Uinfo.Instance.ShipYard.RecoverSoldier(_shipInfo.ship_id, () =>
        {
            RefreshShipHP();
        }, null);
    }


    private bool _isEmpty = true;
    public void SetInfo(P_ShipInfo shipInfo)
    {
        _shipInfo = shipInfo;
        _isEmpty = false;
        _originNum = 0;
        ShowInfo();
    }
    public void SetInfo()
    {
        _isEmpty = true;
        _originNum = 0;
        ShowInfo();
    }

    /// <summary>
    /// Returns the requested value unless the slot is empty or its ship is already attacking; in
    /// those cases it returns false.
    /// </summary>
    private bool EnableInAction(bool x)
    {
        if (_isEmpty)
        {
            x = false;
        }
        else if (_shipInfo.in_attack > 0)
        {
            x = false;
        }
        return x;
    }

    public int GetSoldierNum()
    {
        if (_isEmpty)
        {
            return 0;
        }
        else
        {
            return _shipInfo.hp;
        }
    }
}
