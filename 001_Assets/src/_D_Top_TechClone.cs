/*
 * Lists a ship's tech-clone entries with its icon, name and summed attribute bonuses, and keeps
 * the view current while it is open. OnShow stores the ship id that every later refresh reads.
 * Refresh rebuilds the header and the whole list from ShipYard data, and listeners registered in
 * OnCreate run it again when the ship's quality, equipment or clone data change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
public class _D_Top_TechClone : Dialog {
	private Text _textShipName;
	private Text _textPower;
	private Text _textShield;
	private Text _textHp;
	private Text _textAntiAir;
	private Image _shipIconBack;
	private Image _shipIcon;
	private ListView _list;

	private int _shipid;

	public override bool IsFullScreen() {
		return false;
	}

	protected override void OnCreate() {
		// Quality, new-equipment and equipment-upgrade events go through RefreshWhenChange, which
		// first has ShipYard recompute the shown clones; TechCloneUpdate only redraws.
		EventCenter.Instance.ShipQuaChanged.AddListener (RefreshWhenChange);
	    EventCenter.Instance.ShipNewEquip.AddListener(i => {
	        RefreshWhenChange();
	    });
	    EventCenter.Instance.ShipEquipUpgrade.AddListener(i => {
	        RefreshWhenChange();
	    });
        EventCenter.Instance.TechCloneUpdate.AddListener (() => {
			Refresh (_shipid);
		});
	}
	private void RefreshWhenChange() {
		// Events that arrive while the dialog is hidden are ignored.
		if(DialogManager.IsDialogShown("_D_Top_TechClone")) {
			Uinfo.Instance.ShipYard.RefreshShowTechClone (_shipid);
			Refresh (_shipid);
		}
	}

	public void OnShow(int shipid) {
		_shipid = shipid;
		Refresh (shipid);
		// Moves the list to normalized position (1,1), which is the top end of a vertical
		// ScrollRect.
		_list.ScrollRect.normalizedPosition = Vector2.one;
	}

	private void Refresh(int shipid) {
		// The list is cleared before items are added, so repeated refreshes don't duplicate
		// entries; entries are added in reverse order of the dictionary's values.
		_list.Clear ();
		P_ShipInfo ship = Uinfo.Instance.ShipYard.FindShip (shipid);

		Dictionary<string,cfg_ship_tech_clone> techClones = Uinfo.Instance.ShipYard.GetShowTechClone (shipid);
		_shipIconBack.sprite = Cfg.Ship.GetShipQuaIcon (ship.qua);
		_shipIcon.sprite = Cfg.Ship.GetShipIcon (shipid, ship.star_lv);
		_textShipName.text = Cfg.Ship.GetShipName (shipid);
		_textShipName.color = _ColorConfig.GetQuaColor (ship.qua);
		RefreshTotalAddValues ();
		foreach (cfg_ship_tech_clone tc in techClones.Values.Reverse()) {
			AddTechCloneItem (tc, tc.state);
		}
	}

	private void RefreshTotalAddValues(){
		int shipid = _shipid;
		// Bonuses are keyed by localized attribute name, and a missing key shows +0. For example,
		// a dictionary holding only the power name with 120 shows power +120 and the other three
		// +0. The hp text shows the WorkShopTeamMax attribute.
		Dictionary<String,int> typeValueDict = Uinfo.Instance.ShipYard.GetTechClonesAddValue(shipid);
		string ATTR_NAME_Power = Lang.Get ("火力强度");
		string ATTR_NAME_WorkShopTeamMax = Lang.Get ("士兵载量");
		string ATTR_NAME_AntiAir = Lang.Get ("防空性能");
		string ATTR_NAME_Shield = Lang.Get ("护盾抗性");
		_textPower.text = ATTR_NAME_Power + ": <Color=#00ff66ff>+"
		+ (typeValueDict.ContainsKey (ATTR_NAME_Power) ? typeValueDict [ATTR_NAME_Power] : 0)+"</Color>";
		_textAntiAir.text = ATTR_NAME_AntiAir + ": <Color=#00ff66ff>+"
		+ (typeValueDict.ContainsKey (ATTR_NAME_AntiAir) ? typeValueDict [ATTR_NAME_AntiAir] : 0)+"</Color>";
		_textHp.text = ATTR_NAME_WorkShopTeamMax + ": <Color=#00ff66ff>+"
		+ (typeValueDict.ContainsKey (ATTR_NAME_WorkShopTeamMax) ? typeValueDict [ATTR_NAME_WorkShopTeamMax] : 0)+"</Color>";
		_textShield.text = ATTR_NAME_Shield + ": <Color=#00ff66ff>+"
		+ (typeValueDict.ContainsKey (ATTR_NAME_Shield) ? typeValueDict [ATTR_NAME_Shield] : 0)+"</Color>";
	}

	public void AddTechCloneItem(cfg_ship_tech_clone techClone, TechCloneStateType state) {
		_TechCloneItem item = _list.AddItem<_TechCloneItem>();
		item.Init (techClone, state);
	}

	protected override void InitRef() {
		_textShipName = transform.FindText ("Main/TopInf/Text_Name");
		_textPower = transform.FindText ("Main/TopInf/Inf_Text/power");
		_textShield = transform.FindText ("Main/TopInf/Inf_Text/shield");
		_textHp = transform.FindText ("Main/TopInf/Inf_Text/hp");
		_textAntiAir = transform.FindText ("Main/TopInf/Inf_Text/air");
		_shipIconBack = transform.Find<Image> ("Main/TopInf/Icon/Back");
		_shipIcon = transform.Find<Image> ("Main/TopInf/Icon/Icon");

		_list = ListView.Create<_TechCloneItem> (transform.Find ("Main/Main"));
	}
}
