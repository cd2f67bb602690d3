/*
 * Full-screen dialog for a resource storage building that shows protected capacity, current stock
 * and the unprotected surplus, with a fill bar. OnShow fixes the building type, derives the
 * resource type from it and fills the labels. After that, each UpdateResInfo event redraws the
 * numbers while the dialog is showing.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class _D_Warehouse : BuildingDialog {
	private Text[] _textValueName;
	private Text _textMaxStorage;
	private Text _textStorage;
	private Text _textUnsafe;
	private Image _resIcon;
	private Slider _slider;
	private Image _fill;
	private ResType _type;
	private Button _btnTab2;
	private TabViewBase _tab2;
	private int BuildingType;

	public override bool IsFullScreen() {
		return true;
	}

	protected override void InitRef() {
		_textValueName = new Text[]{UI.Text("Text_ValueName1"),UI.Text("Text_ValueName2"),UI.Text("Text_ValueName3")};
		_textMaxStorage = UI.Text("Text_MaxStorage");
		_textStorage = UI.Text("Text_Storage");
		_textUnsafe = UI.Text("Text_Unsafe");
		_resIcon = UI.Image("Img_ResIcon");
		_slider = UI.Get<Slider>("Slider_Main");
		_fill = UI.Image("Img_Fill");

		//tab
		_btnTab2 = UI.Button("Btn_Tab2");
		_tab2 = UI.GetGO("Tap_Build_T2").AddBehaviour<TabViewBase>();
	}

	protected override void OnCreate() {
		base.OnCreate ();
		RegisterTab (_tab2, _btnTab2);
		helpType = HelpType.ResStorage;

		InitListener();
	}



	public override int GetBuildingType() {
		return this.BuildingType;
	}

	private Color _color1 = new Color(0.19607843f, 1, 0.13725491f);
	private Color _color2 = new Color(0.78431374f, 0.15686275f, 0.15686275f);

	private void InitListener() {
		EventCenter.Instance.UpdateResInfo.AddListener(OnEventResChange);
	}

	private ResType BuildingTypeToResType(int buildingType) {
		// The resource type is the building type minus 30: building type 32 maps to ResType value
		// 2.
		return (ResType)(buildingType - 30);
	}


	public void OnShow(int buildingType,int tabIndex=-1,int spare=0) {
		this.BuildingType = buildingType;
		UpdateBuildingTitleLv();
		// A tabIndex of -1 opens the first tab.
		if (tabIndex == -1) {
			SwitchTab(0);
		} else {
			SwitchTab (tabIndex);
		}

		this._type = BuildingTypeToResType(buildingType);
		this._resIcon.sprite = Cfg.Item.GetItemIcon2((int)_type);
		UpdateResInfo();
		// resName stays empty for any resource type other than the three listed, which leaves the
		// label placeholders blank.
		string resName = "";
		switch (_type) {
		case ResType.Crystal:
			resName = Lang.Get("晶体");
			break;
		case ResType.Energy:
			resName = Lang.Get ("能源");
			break;
		case ResType.Metal:
			resName= Lang.Get("金属");
			break;
		}
		_textValueName [0].text = Lang.Get("容量保护上限");
		_textValueName [1].text = string.Format(Lang.Get("当前{0}数量"),resName);
		_textValueName [2].text = string.Format(Lang.Get("未受保护{0}"),resName);
		EndOnShow ();
	}

	private void OnEventResChange(P_ResInfo data) {
		if (this.IsShowing) {
			UpdateResInfo();
		}
	}

	//计算仓库容量
	private void UpdateResInfo() {
		// Capacity is the configured storage for the building's level, scaled by the storage buff:
		// a base of 10000 with a buff of 0.2 gives 12000. With 15000 in stock, 3000 shows as
		// unprotected and the bar is full in _color2. With 6000 in stock, the bar is at 0.5 in
		// _color1.
		int lv = Uinfo.Instance.Building.GetBuildingLv(this.BuildingType);
		int maxStorage = (int) (Cfg.Warehouse.GetStorage(this.BuildingType, lv) * (1 + Uinfo.Instance.Buff.GetStorageEnhanceBuff()));
		long storage = Uinfo.Instance.Res.GetResNum(this._type);
		this._textMaxStorage.text = GLobal.NumFormat_2(maxStorage);
		this._textStorage.text = GLobal.NumFormat(storage);
		this._textUnsafe.text = GLobal.NumFormat(Math.Max(storage - maxStorage, 0));
		if (storage >= maxStorage) {
			this._slider.value = 1;
			this._fill.color = _color2;
		} else {
			this._slider.value = (float) storage / maxStorage;
			this._fill.color = _color1;
		}
	}
}
