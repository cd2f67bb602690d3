/*
 * Draws one ship position in a defence formation from a P_CopyShip. The constructor looks up the
 * slot's widgets under a child named "0" followed by the index, plus a placeholder named
 * "position" followed by it, so index 3 uses "03" and "position3". Refresh switches between the
 * placeholder and the ship view, then fills in the name, icon, quality styling and hp bar.
 * SetShipQua maps quality to sprites and colours using tables that match those of the fleet action
 * ship slot.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _FleetDefItem
{
    private Text _txtName;
    private Text _txtLvTitle;
    private Text _txtLv;
    private Image _iconShip;
    private Image _imgBg;
    private Image _imgSlider;
    private Image _imgSoldier;
    private Slider _sliderSoldiers;
    private Text _soilderPer;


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

    private GameObject empty;
    private GameObject shipInfo;
    private Transform transform;

    public _FleetDefItem(Transform trans, int i)
    {
        transform = trans;
        // The index is appended as text after a literal 0, so an index of 10 or more gives paths
        // such as "010".
        _txtName = transform.Find<Text>("0" + i + "/Text_Name", true);
        _txtLvTitle = transform.Find<Text>("0" + i + "/Text_Lv", true);
        _txtLv = transform.Find<Text>("0" + i + "/Text_LvNub", true);
        _iconShip = transform.Find<Image>("0" + i + "/ShipIcon", true);
        _imgBg = transform.Find<Image>("0" + i + "/Image", true);
        _imgSlider = transform.Find<Image>("0" + i + "/Slider/Fill Area/Fill", true);
        _imgSoldier = transform.Find<Image>("0" + i + "/Slider/Image", true);
        _sliderSoldiers = transform.Find<Slider>("0" + i + "/Slider", true);
        _soilderPer = transform.Find<Text>("0" + i + "/Slider/Text", true);

        empty = transform.Find("position" + i).gameObject;
        shipInfo = transform.Find("0" + i).gameObject;
    }

    public void Refresh(P_CopyShip ship)
    {
        // A null ship shows only the placeholder and leaves the old widget values untouched.
        if (ship == null)
        {
            empty.SetActive(true);
            shipInfo.SetActive(false);
            return;
        }
        empty.SetActive(false);
        shipInfo.SetActive(true);
        // Starts with the full-bar icon; the branch below shows a percentage instead when hp is
        // short.
        _soilderPer.gameObject.SetActive(false);
        _imgSoldier.gameObject.SetActive(true);
        _txtName.text = Cfg.Ship.GetShipTypeName(ship.ship_id) + ' ' + Cfg.Ship.GetShipName(ship.ship_id);
        _iconShip.sprite = Cfg.Ship.GetShipIcon(ship.ship_id, ship.star_lv);
        SetShipQua(ship.qua);
        // Float division gives a fraction: hp 30 of 40 sets 0.75, and below that the text reads
        // "75%".
        _sliderSoldiers.normalizedValue = (float)ship.hp / ship.hp_max;
        if (ship.hp < ship.hp_max)
        {
            _soilderPer.gameObject.SetActive(true);
            _imgSoldier.gameObject.SetActive(false);
            _soilderPer.text = Mathf.CeilToInt((float)ship.hp / ship.hp_max * 100) + "%";
        }
        _txtLv.text = ship.ship_lv.ToString();
    }

    private void SetShipQua(int qua)
    {
        // Quality 1 maps to index 0 and anything above 9 to index 8; quality 0 would index -1.
        qua = Mathf.Min(9, qua) - 1;
        _imgBg.sprite = JDResources.Load<Sprite>(imgBgs[qua]);
        _imgSlider.sprite = JDResources.Load<Sprite>(imgSlds[qua]);
        _imgSoldier.sprite = JDResources.Load<Sprite>(imgSds[qua]);

        // The table components are 0–255 floats, scaled here to Unity's 0–1 range.
        Color _col = new Color(cols[qua].r / 255, cols[qua].g / 255, cols[qua].b / 255, cols[qua].a / 255);
        _txtLv.color = _col;
        _txtLvTitle.color = _col;
        _col = new Color(cols2[qua].r / 255, cols2[qua].g / 255, cols2[qua].b / 255, cols2[qua].a / 255);
        _txtName.color = _col;
    }
}
