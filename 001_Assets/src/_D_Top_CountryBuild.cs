/*
 * Shows the player's state build panel: level and experience progress, builds left today, the
 * metal, crystal and energy cost of the next build, and its reward. OnShow works out all panel
 * content from Uinfo and the build config and caches the next build's cost in the _need fields.
 * The Build button reads those fields to decide whether to open a resource prompt or send the
 * build. A successful build and any resource update both call OnShow again, so the panel and
 * cached cost stay current.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Top_CountryBuild : Dialog {
	private Image _imgState;
	private Text _textExp;
	private Text _textExpNeed;
	private Slider _sliderExp;
	private Text _textLv;
	private Text _textMetal;
	private Text _textCrystal;
	private Text _textEnergy;
	private GameObject _costMenu;
	private GameObject _costEnergy;
	private GameObject _freeMenu;
	private GameObject _fullMenu;
	private Text _textLeftBuildCount;
	private Text _textPrize;
	private Button _btnBuild;
	private Button _addMetalBtn;
	private Button _addCrystalBtn;
	[SerializeField]
	private Button _addEnergyBtn;
	/// <summary>
	/// Cost of the next build as cached by the last OnShow; zero for a free build, and left at the
	/// previous amounts when the daily build count is full.
	/// </summary>
	private int _needMetal;
	private int _needCrystal;
	private int _needEnergy;

	public override bool IsFullScreen() {
		return false;
	}

	protected override void OnCreate() {
		InitUI ();
		_btnBuild.onClick.AddListener (() => {
			if(Uinfo.Instance.DailyAction.CanStateBuild()){
				P_ResInfo res = Uinfo.Instance.Res.Info;
				ResType resType = ResType.Metal;
				// Resources are checked in the order metal, crystal, energy, and only the first
				// shortfall is reported; for example, with enough metal but too little crystal and
				// energy, the prompt opens for crystal.
				bool enough = true;
				// The _need values come from the last OnShow; a free build sets them to zero, so
				// this check always passes for it.
				if(res.num_metal < _needMetal){
					resType = ResType.Metal;
					enough = false;
				}else if(res.num_crystal < _needCrystal){
					resType = ResType.Crystal;
					enough = false;
				}else if(res.num_energy < _needEnergy){
					resType = ResType.Energy;
					enough = false;
				}
				if(!enough){
					DialogManager.Show<_D_JumpConfirm>().DoRes(resType);
					return;
				}
				// The reply carries the experience and honor gained; both are shown as messages
				// titled with the player's state name, then OnShow redraws the panel with the new
				// level, count and next cost.
				Uinfo.Instance.State.Build((addedExp, addedHonor) => {
					string stateName = GameText.GetStateName(Uinfo.Instance.Player.Info.ustate);
					MessageManager.Show(Lang.Get("{0}经验") + "+" + addedExp, stateName);
					MessageManager.Show(Lang.Get("指挥官功勋") + "+" + addedHonor, stateName);

					OnShow();
				});
			}else{
				MessageManager.Show(Lang.Get("今日建设次数已满"));
			}
		});

		// Each add button opens the jump prompt for its own resource; OnShow makes a button
		// visible only while that resource is short.
		_addMetalBtn.onClick.SetListener(() => {
			DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Metal);
		});
		_addCrystalBtn.onClick.SetListener(() => {
			DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Crystal);
		});
		_addEnergyBtn.onClick.SetListener(() => {
			DialogManager.Show<_D_JumpConfirm>().DoRes(ResType.Energy);
		});
		// Any resource change redraws the panel, which also recolors the costs and toggles the add
		// buttons.
		EventCenter.Instance.UpdateResInfo.AddListener (UpdateRes);
	}

	void UpdateRes(P_ResInfo obj)
	{
		OnShow();
	}


	/// <summary>
	/// The state icon is set once at creation; OnShow does not refresh it.
	/// </summary>
	void InitUI ()
	{
		int state = Uinfo.Instance.Player.Info.ustate;
		_imgState.sprite = SpriteConfig.GetStateIcon(state);
	}

	void RefreshStateBuildInfo() {
		P_State info = Uinfo.Instance.State.Info;
		_textLv.text = "Lv." + info.state_lv;
		int needExp = Cfg.State.GetLvUpNeedExp (info.state_lv);
		_textExp.text = info.state_exp.ToString();
		_textExpNeed.text = "/" + needExp;
		// The slider fill is current experience over the amount needed for the next level, e.g.
		// 150 of 600 gives 0.25.
		_sliderExp.normalizedValue = ((float)info.state_exp) / needExp;

		_textLeftBuildCount.text = Uinfo.Instance.DailyAction.GetLeftStateBuildCount().ToString();
	}

	public void OnShow() {
		RefreshStateBuildInfo();

		P_State info = Uinfo.Instance.State.Info;

		int curBuildNum = Uinfo.Instance.DailyAction.Info.state_build;

		// Once today's build count reaches 11 or more, only the full menu shows and the reward
		// text becomes a placeholder; the cached _need values are not touched.
		if(curBuildNum >=11){
			//全满
			_costMenu.SetActive(false);
			_freeMenu.SetActive(false);
			_fullMenu.SetActive(true);
			_textPrize.text = "---";
			return;
		}

		// Cost and reward come from the entry for the current state level and the next build
		// number, e.g. after 3 builds today the entry for build 4 is used.
		cfg_state_build cfg = Cfg.State.GetData(info.state_lv, curBuildNum + 1);
		// A build costing none of the three resources shows the free menu instead of the cost
		// menu.
		if(cfg.metal == 0 && cfg.crystal == 0 && cfg.energy == 0){
			_costMenu.SetActive(false);
			_freeMenu.SetActive(true);
			_needMetal = 0;
			_needCrystal = 0;
			_needEnergy = 0;
		}else{
			_costMenu.SetActive(true);
			_freeMenu.SetActive(false);
			// The energy cost slot is hidden when the build needs no energy.
			_costEnergy.SetActive(cfg.energy != 0);
			_needMetal = cfg.metal;
			_needCrystal = cfg.crystal;
			_needEnergy = cfg.energy;

			_textMetal.text = "x" + GLobal.NumFormat(cfg.metal);
			_textCrystal.text = "x" + GLobal.NumFormat(cfg.crystal);
			_textEnergy.text = "x" + GLobal.NumFormat(cfg.energy);

			// A cost above the current stock turns red and shows its add button; an equal amount
			// counts as enough, which matches the click handler's strict less-than check.
			if (cfg.metal > Uinfo.Instance.Res.Info.num_metal)
			{
				_textMetal.color = Color.red;
				_addMetalBtn.gameObject.SetActive(true);
			}
			else
			{
				_textMetal.color = Color.white;
				_addMetalBtn.gameObject.SetActive(false);
			}
			if (cfg.crystal > Uinfo.Instance.Res.Info.num_crystal)
			{
				_textCrystal.color = Color.red;
				_addCrystalBtn.gameObject.SetActive(true);
			}
			else
			{
				_textCrystal.color = Color.white;
				_addCrystalBtn.gameObject.SetActive(false);
			}
			if (cfg.energy > Uinfo.Instance.Res.Info.num_energy)
			{
				_textEnergy.color = Color.red;
				_addEnergyBtn.gameObject.SetActive(true);
			}
			else
			{
				_textEnergy.color = Color.white;
				_addEnergyBtn.gameObject.SetActive(false);
			}
		}
			
		int state = Uinfo.Instance.Player.Info.ustate;
		string stateName = GameText.GetStateName(state);
		// The reward line joins the state experience and personal honor from the same config
		// entry, each wrapped in a rich-text color tag.
		string exp = string.Format("<Color=#FFCC00FF>{0}</Color>", string.Format(Lang.Get("{0}经验x{1}"), stateName,GLobal.NumFormat(cfg.exp)));
		string face = string.Format("<Color=#00CCFFFF>{0}</Color>", string.Format(Lang.Get("个人功勋x{0}"), GLobal.NumFormat(cfg.face)));
		_textPrize.text = exp + " " + face;
	}

	/// <summary>
	/// Resolves child widgets by fixed paths under this dialog, so the paths must match the prefab
	/// hierarchy.
	/// </summary>
	protected override void InitRef() {
		_imgState = transform.Find<Image> ("Main_01/Icon/Image");
		_textExp = transform.FindText ("Main_01/Icon/Exp");
		_textExpNeed = transform.FindText ("Main_01/Icon/NeedExp");
		_sliderExp = transform.Find<Slider> ("Main_01/Icon/EXP/Slider");
		_textLv = transform.FindText ("Main_01/Icon/EXP/TextLv");
		_textMetal = transform.FindText ("Main_01/A01/Busy/Icon/Icon_01/Text");
		_textCrystal = transform.FindText ("Main_01/A01/Busy/Icon/Icon_02/Text");
		_textEnergy = transform.FindText ("Main_01/A01/Busy/Icon/Icon_03/Text");
		_costMenu = transform.Find ("Main_01/A01/Busy").gameObject;
		_costEnergy = transform.Find ("Main_01/A01/Busy/Icon/Icon_03").gameObject;
		_freeMenu = transform.Find ("Main_01/A01/Free").gameObject;
		_fullMenu = transform.Find ("Main_01/A01/Full").gameObject;
		_textLeftBuildCount = transform.FindText ("Main_01/Btn/Text/Left");
		_textPrize = transform.FindText ("Main_01/A01/Ms/Prize");
		_btnBuild = transform.FindButton ("Main_01/Btn/BtnBuild");
		_addMetalBtn = transform.FindButton ("Main_01/A01/Busy/Icon/Icon_01/AddMetalBtn");
		_addCrystalBtn = transform.FindButton ("Main_01/A01/Busy/Icon/Icon_02/AddCrystalBtn");
		_addEnergyBtn = transform.FindButton ("Main_01/A01/Busy/Icon/Icon_03/AddEnergyBtn");
	}
}
