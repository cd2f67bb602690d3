/*
 * Runs the in-city quick menu: a main button that slides a horizontal and a vertical bar of
 * shortcut buttons in and out with DOTween, plus badge counters ("Nub") on the shortcuts. Awake
 * resolves buttons, bars and badges by child path. Init, run from Start, wires game events and
 * click handlers and records where the bars rest. CheckBtnUnlock sets unlock flags and syncs which
 * shortcuts are active. The FreshNub methods read those flags to recompute per-button counts,
 * which FreshNubTotal sums onto the main button. Two helper classes spawn particle prefabs on
 * buttons.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _QuickButtons : JDBehaviour
{
	/// <summary>
	/// Child name given to the pointer effect when it is created. AddEffectToBtn and RemoveEffect
	/// look the effect up again by this name, so all three uses must agree.
	/// </summary>
	private const string _effectName = "QuickEffect";
	[Tooltip("活动按钮")]
	[SerializeField] UnityEngine.UI.Button _btnActivity;
	[Tooltip("征兵按钮")]
	[SerializeField] UnityEngine.UI.Button _btnSoilder;
	[Tooltip("科研按钮")]
	[SerializeField] UnityEngine.UI.Button _btnTech;
	[Tooltip("建造按钮")]
	[SerializeField] UnityEngine.UI.Button _btnBuild;
	[Tooltip("材料按钮")]
	[SerializeField] UnityEngine.UI.Button _btnMateri;
	[Tooltip("资源按钮")]
	[SerializeField] UnityEngine.UI.Button _btnRes;
	[Tooltip("快捷菜单按钮")]
	[SerializeField] UnityEngine.UI.Button _btnQuick_Busy;
	[SerializeField] UnityEngine.UI.Button _btnQuick_Free;

	/// <summary>
	/// Text components of the badges, cached in Awake. The tech and res badges have none here
	/// because they show only whether they are on or off, not a number.
	/// </summary>
	UnityEngine.UI.Text _textNubSoilder;
	UnityEngine.UI.Text _textNubBuild;
	UnityEngine.UI.Text _textNubMat;
	UnityEngine.UI.Text _textNubVip;
	UnityEngine.UI.Text _textNubActivity;
	UnityEngine.UI.Text _textNubTotal;

	/// <summary>
	/// Per-shortcut counts written by the FreshNub methods. NumTotal is derived from them in
	/// FreshNubTotal.
	/// </summary>
	int NumVip;
	int NumActivity;
	int NumSoilder;
	bool BoolAllRobotFactoryFull;
	bool BoolSoilder3;
	int NumBuild;
	int NumMateri;
	int NumTech;
	int NumRes;
	int NumTotal;

	/// <summary>
	/// The two sliding bars and the badge objects. _nubH is addressed by index: 0 soldier, 1 build,
	/// 2 materi, 3 tech, 4 res.
	/// </summary>
	[SerializeField] GameObject _barH;
	[SerializeField] GameObject _barV;
	[SerializeField] GameObject[] _nubH;
	[SerializeField] GameObject[] _nubV;
	[SerializeField] GameObject _nubTotal;

	/// <summary>
	/// Menu state: -1 closed, 0 while a slide tween runs, 1 fully open. OpenMenu acts only at -1
	/// and CloseMenu only at 1, so clicks during a tween are ignored.
	/// </summary>
	public int MenuOpened { get; private set; }

	/// <summary>
	/// Overwrites any serialized references with lookups by path, so the prefab hierarchy must keep
	/// these exact child paths. If a path is wrong, Transform.Find returns null and the .gameObject
	/// access throws.
	/// </summary>
	public override void Awake()
	{
		_btnActivity = transform.Find<UnityEngine.UI.Button>("ActivityButton", true);
		_btnSoilder = transform.Find<UnityEngine.UI.Button>("Button01_Busy/Bar_H/Image/Btn_Soldier", true);
		_btnTech = transform.Find<UnityEngine.UI.Button>("Button01_Busy/Bar_H/Image/Btn_Tech", true);
		_btnBuild = transform.Find<UnityEngine.UI.Button>("Button01_Busy/Bar_H/Image/Btn_Build", true);
		_btnMateri = transform.Find<UnityEngine.UI.Button>("Button01_Busy/Bar_H/Image/Btn_Materi", true);
		_btnRes = transform.Find<UnityEngine.UI.Button>("Button01_Busy/Bar_H/Image/Btn_Res", true);
		_btnQuick_Busy = transform.Find<UnityEngine.UI.Button>("MainButton_Busy/Btn_QuickBusy", true);
		_btnQuick_Free = transform.Find<UnityEngine.UI.Button>("MainButton_Free/Btn_QuickFree", true);
		

		_barH = transform.Find("Button01_Busy/Bar_H").gameObject;
		_barV = transform.Find("Button02_Busy/Bar_V").gameObject;
		// Order here fixes the indices used by the text lookups below and by every FreshNub
		// method, so reordering this array moves badges onto the wrong buttons.
		_nubH = new GameObject[]{transform.Find("Button01_Busy/Bar_H/Image/Btn_Soldier/Nub").gameObject,
			transform.Find("Button01_Busy/Bar_H/Image/Btn_Build/Nub").gameObject,
			transform.Find("Button01_Busy/Bar_H/Image/Btn_Materi/Nub").gameObject,
			transform.Find("Button01_Busy/Bar_H/Image/Btn_Tech/Nub").gameObject,
			transform.Find("Button01_Busy/Bar_H/Image/Btn_Res/Nub").gameObject,
		};
		_nubV = new GameObject[]{transform.Find("Button02_Busy/Bar_V/Image/Btn_Vip/Nub").gameObject,
			transform.Find("ActivityButton/Nub").gameObject,
		};
		_nubTotal = transform.Find("MainButton_Free/Btn_QuickFree/Nub").gameObject;

		_textNubSoilder = _nubH[0].GetComponentInChildren<UnityEngine.UI.Text>();
		_textNubBuild = _nubH[1].GetComponentInChildren<UnityEngine.UI.Text>();
		_textNubMat = _nubH[2].GetComponentInChildren<UnityEngine.UI.Text>();
		_textNubVip = _nubV[0].GetComponentInChildren<UnityEngine.UI.Text>();
		_textNubActivity = _nubV[1].GetComponentInChildren<UnityEngine.UI.Text>();
		_textNubTotal = _nubTotal.GetComponentInChildren<UnityEngine.UI.Text>();
	}
	/// <summary>
	/// Public so that _QuickButtonSwitch.Start can call it directly; it only forwards to Init.
	/// </summary>
	public void Start()
	{
		Init();
	}

	/// <summary>
	/// Assigned in Init rather than Awake, so it stays null until Init has run.
	/// </summary>
	public static _QuickButtons _instance;

	/// <summary>
	/// Each slide lasts this many seconds. Open and close use the same duration and easing, so both
	/// bars finish together.
	/// </summary>
	private readonly float DUR_TIME = 0.3f;
	private readonly Ease EASE_MODE = Ease.InOutQuad;

	/// <summary>
	/// Order matters here. The bar sizes are read before any tween moves the bars, and Hpos/Vpos
	/// are recorded last from the bars' current local positions. OnShow and the tweens treat those
	/// positions as the open resting spots.
	/// </summary>
	private void Init()
	{
		_instance = this;
		Cfg.IconOpen.CheckAllUnlockIcons();

		// Each bar slides by its own width or height. With a width of 400, the closed horizontal
		// bar sits at Hpos + (400,0,0), and OpenMenu moves it by -400 back to Hpos.
		HWidth = _barH.GetComponent<RectTransform>().rect.width;
		VHeight = _barV.GetComponent<RectTransform>().rect.height;

		// Production events refresh only the badge for the matching ProduceType; any other type
		// refreshes nothing. The total on the main button is not updated here, only in OnShow and
		// CloseMenu.
		EventCenter.Instance.ProduceStart.AddListener((type, item) =>
			{
				switch (type)
				{
				case ProduceType.Soldier:
					FreshNubSoldier();
					break;
				case ProduceType.Mat:
					FreshNubMat();
					break;
				case ProduceType.Tech:
					FreshNubTech();
					break;
				}
			});
		EventCenter.Instance.ProduceFinish.AddListener((type, item) =>
			{
				switch (type)
				{
				case ProduceType.Soldier:
					FreshNubSoldier();
					break;
				case ProduceType.Mat:
					FreshNubMat();
					break;
				case ProduceType.Tech:
					FreshNubTech();
					break;
				}
			});
		EventCenter.Instance.Harvest.AddListener((type, item) =>
			{
				switch (type)
				{
				case ProduceType.Soldier:
					FreshNubSoldier();
					break;
				case ProduceType.Mat:
					FreshNubMat();
					break;
				case ProduceType.Tech:
					FreshNubTech();
					break;
				}
			});
		EventCenter.Instance.Harvest.AddListener((type, item) =>
			{
				switch (type)
				{
				case ProduceType.Soldier:
					FreshNubSoldier();
					break;
				case ProduceType.Mat:
					FreshNubMat();
					break;
				case ProduceType.Tech:
					FreshNubTech();
					break;
				}
			});
		// Construction start and finish change how many building teams are free, which is what the
		// build badge counts.
		EventCenter.Instance.ConstructingStart.AddListener(info => {FreshNubBuild();});
		EventCenter.Instance.ConstructingFinish.AddListener(info => {FreshNubBuild();});


		// Pushes the new player level into Cfg.IconOpen and asks which icon ids it unlocks. Each
		// id that CheckBtnUnlock recognises plays the unlock effect on its button. FindBtnById is
		// reached only after CheckBtnUnlock returns true, and both switch on the same ids, so it
		// does not throw here.
		EventCenter.Instance.PlayerLvUp.AddListener(() =>
			{
				Cfg.IconOpen.CurrentPlayerLv = Uinfo.Instance.Player.Info.ulevel;
				var unlockIds = Cfg.IconOpen.CheckUnlockIconByLv();
				for (int i = 0; i < unlockIds.Count; i++)
				{
					int id = unlockIds[i];
					if (CheckBtnUnlock(id))
					{
						new QuickBtnUnlockEffect(FindBtnById(id).transform, _QuickButtonSwitch.Instance.QuickBtnCanvas);
					}
				}
			});

		// Same unlock flow as level-up, but driven by the show sequence of a rewarded main-type
		// mission. Missions of other types change nothing.
		EventCenter.Instance.MissionGotReward.AddListener(mid =>
				{
					if (Cfg.Mission.GetMissionType(mid) == MissionType.Main)
					{
						Cfg.IconOpen.CurrentMissionSeq = Cfg.Mission.GetMissionShowSeq(mid, 9999);
						var unlockIds = Cfg.IconOpen.CheckUnlockIconByMid();
						for (int i = 0; i < unlockIds.Count; i++)
						{
							int id = unlockIds[i];
							if (CheckBtnUnlock(id))
							{
								new QuickBtnUnlockEffect(FindBtnById(id).transform, _QuickButtonSwitch.Instance.QuickBtnCanvas);
							}
						}
					}
				});

		// The activity button is shown only while the activity list is non-empty.
		EventCenter.Instance.UpdateAllActivity.AddListener(() =>
				{
					_btnActivity.gameObject.SetActive(ActivityManager.Instance.GetActivityList().Count > 0);
				});

		// Every shortcut click first hides its pointer effect. RecommendRobotFactory is whatever
		// the last FreshNubSoldier stored; 0 means none. With finished units pending, the camera
		// moves to that building; otherwise the building is opened. With no active factory, an
		// alert is shown instead.
		_btnSoilder.onClick.AddListener(() =>
				{
					RemoveEffect(_btnSoilder);
					if (RecommendRobotFactory > 0 && Uinfo.Instance.Building.IsBuildingActive(RecommendRobotFactory))
					{
						if (NumSoilder != 0)
						{
							_CityMoveHelper.Instance.MoveToTargetBuildingPos(RecommendRobotFactory);
						}
						else
						{
							_BuildingManager.Instance.OpenBuilding(RecommendRobotFactory);
						}
					}
					else
					{
						Alert.Ok(Lang.Get("请指挥官先建造兵营以招募士兵。"));
					}
				});
		_btnBuild.onClick.AddListener(() =>
				{
					RemoveEffect(_btnBuild);
					DialogManager.Show<_D_PlayerInfo>().OnShow(1);
				});
		// Moves to building 28 when finished materials are waiting, otherwise opens it. While
		// MatUnlock is false, a click only removes the effect.
		_btnMateri.onClick.AddListener(() =>
				{
					RemoveEffect(_btnMateri);
					if (MatUnlock && NumMateri != 0)
					{
						_CityMoveHelper.Instance.MoveToTargetBuildingPos(28);
					}
					else if (MatUnlock && NumMateri == 0)
					{
						_BuildingManager.Instance.OpenBuilding(28);
					}
				});
		// Same pattern as the materials button, using TechUnlock, NumTech and building 6.
		_btnTech.onClick.AddListener(() =>
				{
					RemoveEffect(_btnTech);
					if (TechUnlock && NumTech != 0)
					{
						_CityMoveHelper.Instance.MoveToTargetBuildingPos(6);
					}
					else if (TechUnlock && NumTech == 0)
					{
						_BuildingManager.Instance.OpenBuilding(6);
					}
				});
		_btnRes.onClick.AddListener(() =>
				{
					RemoveEffect(_btnRes);
					_BuildingManager.Instance.OpenBuilding(10, 1);
				});
		// Checks the activity list again at click time, because the list may have emptied since
		// the button was last shown.
		_btnActivity.onClick.AddListener(() =>
				{
					if(ActivityManager.Instance.GetActivityList().Count <= 0) {
						Alert.Ok(Lang.Get("没有活动！"));
						return;
					}
					DialogManager.Show<_D_Activity>().OnShow();
				});
		// The free button and the busy button live under different parents. Their parents are
		// swapped active and inactive as the menu opens and closes, so only one is clickable at a
		// time.
		_btnQuick_Free.onClick.AddListener(OpenMenu);
		_btnQuick_Busy.onClick.AddListener(CloseMenu);
		MenuOpened = -1;
		Hpos = _barH.transform.localPosition;
		Vpos = _barV.transform.localPosition;
	}

	/// <summary>
	/// Resets the menu to closed every time it is shown. It re-applies every unlocked id, snaps the
	/// bars to their hidden offsets, swaps in the free main button, and recomputes all badges and
	/// the total.
	/// </summary>
	public void OnShow(bool switchNewScene = true )
	{
		this.gameObject.SetActive(true);
		var unlockList = Cfg.IconOpen.UnLockList;
		for (int i = 0; i < unlockList.Count; i++)
		{
			CheckBtnUnlock(unlockList[i]);
		}

		MenuOpened = -1;
		// DOKill stops any running slide, so its relative move and OnComplete cannot land after
		// this reset and shift a bar off its resting spot.
		_barH.transform.DOKill();
		_barH.transform.localPosition = (Hpos + Vector3.right * HWidth);
		_barV.transform.DOKill();
		_barV.transform.localPosition = (Vpos- Vector3.up * VHeight);

		_barH.SetActive(false);
		_barV.SetActive(false);
		_btnQuick_Busy.transform.parent.gameObject.SetActive(false);
		_btnQuick_Free.transform.parent.gameObject.SetActive(true);

		FreshNubNum();
		FreshNubTotal();
		_btnActivity.gameObject.SetActive(ActivityManager.Instance.GetActivityList().Count > 0);
	}

	/// <summary>
	/// Sets the flag for one id; flags are only ever set to true, never cleared. It then re-syncs
	/// every shortcut's active state from all the flags. The default -1 matches no case, so calling
	/// it with no argument only re-syncs. It returns whether the id was known. For id 8 it returns
	/// true even when building 28 is inactive and MatUnlock stays false.
	/// </summary>
	private bool CheckBtnUnlock(int unlockId = -1)
	{
		bool idFound = true;
		switch (unlockId)
		{
		case 5:
			ShoilderUnlock = true; break;
		case 6:
			TechUnlock = true; break;
		case 7:
			BuildUnlock = true; break;
		case 8:
			if (Uinfo.Instance.Building.IsBuildingActive(28)) MatUnlock = true; break;
		case 9:
			ActivityUnlock = true; break;
		case 25:
			ResUnlock = true; break;
		case 26:
			MainBtnUnlock = true; break;					
		default:
			idFound = false;
			break;
		}
		if (MainBtnUnlock)
		{
			_btnQuick_Free.gameObject.SetActive(true);        }
		else
		{
			_btnQuick_Free.gameObject.SetActive(false);        }
		if (!ShoilderUnlock)
		{
			_btnSoilder.gameObject.SetActive(false);	}
		else
		{
			_btnSoilder.gameObject.SetActive(true);        }

		if (!TechUnlock)
		{
			_btnTech.gameObject.SetActive(false);		}
		else
		{
			_btnTech.gameObject.SetActive(true);       }

		if (!BuildUnlock)
		{	
			_btnBuild.gameObject.SetActive(false);		}
		else
		{			
			_btnBuild.gameObject.SetActive(true);      }

		if (!MatUnlock)
		{			
			_btnMateri.gameObject.SetActive(false);		}
		else
		{			
			_btnMateri.gameObject.SetActive(true);      }

		if (!ResUnlock)
		{
			_btnRes.gameObject.SetActive(false);		}
		else
		{
			_btnRes.gameObject.SetActive(true);        }

		// Hides the first child of the vertical bar when none of that child's children is active.
		// For example, if its three children are all inactive, the container itself is hidden.
		bool isAllDisabled = true;
		Transform child = _barV.transform.GetChild(0);
		for (int i = 0; i < child.childCount; i++)
		{
			if (child.GetChild(i).gameObject.activeSelf)
			{
				isAllDisabled = false;
				break;
			}
		}
		if (isAllDisabled)
			child.gameObject.SetActive(false);
		else
			child.gameObject.SetActive(true);
		return idFound;
	}

	/// <summary>
	/// Maps the same ids as CheckBtnUnlock to their buttons and throws on any other id, so callers
	/// of AddEffectToBtn must pass one of these ids.
	/// </summary>
	private UnityEngine.UI.Button FindBtnById(int id)
	{
		switch (id)
		{
			case 5:
				return _btnSoilder;
			case 6:
				return _btnTech;
			case 7:
				return _btnBuild;
			case 8:
				return _btnMateri;
			case 9:
				return _btnActivity;
			case 25:
				return _btnRes;
			case 26:
				return _btnQuick_Free;
			default: 
				throw new Exception("can't find button by id: " + id);
		}
	}

	/// <summary>
	/// CloseMenu returns at once unless the menu is fully open. The object is deactivated right
	/// after CloseMenu starts its tween.
	/// </summary>
	public void OnHide()
	{
		CloseMenu();
		this.gameObject.SetActive(false);
	}

	public void SetVisible(bool visible)
	{
		this.gameObject.SetActive(visible);
	}

	/// <summary>
	/// Sets the state to 0 first so repeated calls return early. The two bars then slide back by
	/// their own size. Only the horizontal tween's completion swaps the main buttons and resets the
	/// state to -1; the vertical one just hides its bar.
	/// </summary>
	public void CloseMenu()
	{
		if (MenuOpened != 1) return;
		MenuOpened = 0;
		FreshNubTotal();
		_barV.transform.DOLocalMoveY(-VHeight, DUR_TIME).SetEase(EASE_MODE).SetRelative().OnComplete(() =>
				{
					_barV.SetActive(false);
				});
		_barH.transform.DOLocalMoveX(HWidth, DUR_TIME).SetEase(EASE_MODE).SetRelative().OnComplete(() =>
				{
					_barH.SetActive(false);
					_btnQuick_Busy.transform.parent.gameObject.SetActive(false);
					_btnQuick_Free.transform.parent.gameObject.SetActive(true);
					MenuOpened = -1;
				});
	}

	/// <summary>
	/// If the ship pre-unlock tip is open, the whole open sequence waits for its close callback;
	/// MenuOpened is already 0 meanwhile, so further opens are refused. The bars are activated
	/// before the tweens so the movement is visible. The relative moves reverse the offsets applied
	/// in OnShow, and the state becomes 1 when the horizontal slide ends.
	/// </summary>
	public void OpenMenu()
	{
		if (MenuOpened != -1) return;
		MenuOpened = 0;
		if (_ShipPreUnlockList._instance != null && _ShipPreUnlockList.IsOpen)
		{
			_ShipPreUnlock.Instance.CloseTip(()=>
				{
					_barV.SetActive(true);
					_barH.SetActive(true);
					_btnQuick_Busy.transform.parent.gameObject.SetActive(true);
					_btnQuick_Free.transform.parent.gameObject.SetActive(false);
					_barV.transform.DOLocalMoveY(VHeight, DUR_TIME).SetEase(EASE_MODE).SetRelative();
					_barH.transform.DOLocalMoveX(-HWidth, DUR_TIME).SetEase(EASE_MODE).SetRelative().OnComplete(() =>
							{
								MenuOpened = 1;
							});				
				});
		}
		else
		{
			_barV.SetActive(true);
			_barH.SetActive(true);
			_btnQuick_Busy.transform.parent.gameObject.SetActive(true);
			_btnQuick_Free.transform.parent.gameObject.SetActive(false);
			_barV.transform.DOLocalMoveY(VHeight, DUR_TIME).SetEase(EASE_MODE).SetRelative();
			_barH.transform.DOLocalMoveX(-HWidth, DUR_TIME).SetEase(EASE_MODE).SetRelative().OnComplete(() =>
					{
						MenuOpened = 1;
					});
			
		}
	}

	/// <summary>
	/// Refreshes each badge but not the total; callers follow it with FreshNubTotal.
	/// </summary>
	public void FreshNubNum()
	{
		FreshNubSoldier();
		FreshNubBuild();
		FreshNubMat();
		FreshNubTech();
		FreshNubRes();
		FreshNubVip();
		FreshNubActivity();
	}

	/// <summary>
	/// Tech counts at most 1, res counts 1 only when NumRes is exactly 12, and NumActivity is not
	/// part of the sum. Example: soldier 2, build 1, materi 0, tech 1, res 12, vip 0 gives
	/// 2+1+0+1+1+0 = 5.
	/// </summary>
	private void FreshNubTotal()
	{
		NumTotal = NumVip + NumSoilder + NumBuild + NumMateri + (NumTech == 0 ? 0 : 1) + 
			(NumRes == 12 ? 1 : 0);
		_nubTotal.SetActive(NumTotal > 0);
		_textNubTotal.text = NumTotal.ToString();
	}

	/// <summary>
	/// Also stores the factory position that the soldier click handler uses. While soldiers are
	/// locked, both the count and that position are set to 0.
	/// </summary>
	private void FreshNubSoldier()
	{
		GameObject child = _nubH [0];
		if (!ShoilderUnlock)
		{
			NumSoilder = 0; 
			RecommendRobotFactory = 0;
		}
		else
		{
			var result = Uinfo.Instance.Produce.GetFinishedRobotFactory();
			NumSoilder = result.finishedListNum;
			RecommendRobotFactory = result.pos;
		}
		if (NumSoilder == 0)
		{
			child.SetActive(false); 
			return; 
		}
		child.SetActive(true);
		_textNubSoilder.text = NumSoilder.ToString();
	}

	/// <summary>
	/// Counts the free building teams; the badge is hidden at 0.
	/// </summary>
	private void FreshNubBuild()
	{
		GameObject child = _nubH [1];
		NumBuild = BuildUnlock ? Uinfo.Instance.BuildingTeam.GetFreeTeamNum() : 0;
		if (NumBuild == 0) {
			child.SetActive(false);	return;
		}
		child.SetActive(true);
		_textNubBuild.text = NumBuild.ToString ();
	}

	private void FreshNubMat()
	{
		GameObject child = _nubH [2];
		NumMateri = MatUnlock ? Uinfo.Instance.Produce.Mat.GetFinishedTeamNum() : 0;
		if (NumMateri == 0)
		{ child.SetActive(false); return; }
		child.SetActive(true);
		_textNubMat.text = NumMateri.ToString ();
	}

	/// <summary>
	/// Shows no number; the badge is on only when Produce.Tech.IsResearched() is true.
	/// </summary>
	private void FreshNubTech()
	{
		GameObject child = _nubH [3];
		if(!TechUnlock)
		{ NumTech = 0; child.SetActive(false); return; }
		NumTech = Uinfo.Instance.Produce.Tech.IsResearched() ? 1 : 0;
		if (NumTech == 0)
		{ child.SetActive(false);	return; }
		child.SetActive(true);
	}


	/// <summary>
	/// The badge shows only when free_count equals 12 exactly; 11 or 13 hides it.
	/// </summary>
	private void FreshNubRes()
	{
		GameObject child = _nubH [4];
		NumRes = ResUnlock ? Uinfo.Instance.Res.TaxInfo.free_count : 0;
		if (NumRes == 12)
		{
			child.SetActive(true); return; }
		child.SetActive(false);
	}

	/// <summary>
	/// Displays NumVip as currently stored; this method does not recompute it.
	/// </summary>
	private void FreshNubVip()
	{
		GameObject child = _nubV [0];
		if (NumVip == 0) { child.SetActive(false); return; }
		child.SetActive(true);
		_textNubVip.text = NumVip.ToString ();
	}

	/// <summary>
	/// Counts only the activities that ActivityManager reports as available. An empty list or a
	/// locked state hides the badge.
	/// </summary>
	private void FreshNubActivity()
	{
		GameObject child = _nubV [1];
		NumActivity = 0;
		if (ActivityUnlock)
		{
			var am = ActivityManager.Instance;
			var activities = am.GetActivityList();
			for (int i = 0; i < activities.Count; i++)
			{
				var a = activities[i];
				if (am.IsActivityAvailable(a))
				{
					NumActivity++;
				}
			}
			if (NumActivity == 0) { child.SetActive(false); return; }
			child.SetActive(true);
			_textNubActivity.text = NumActivity.ToString();
		}
		else
		{
			child.SetActive(false);
		}
	}

	/// <summary>
	/// Reuses an existing effect child by reactivating it. RemoveEffect only deactivates the child,
	/// so repeated add and remove cycles keep a single instance per button.
	/// </summary>
	public void AddEffectToBtn(int btnId)
	{
		UnityEngine.UI.Button btn = FindBtnById(btnId);
		Transform child = btn.transform.FindChild(_effectName);
		if (child != null)
		{
			child.gameObject.SetActive(true);
			return;
		}

		new QuickBtnEffect(btn.transform, _effectName, _QuickButtonSwitch.Instance.QuickBtnCanvas);
	}
    /// <summary>
    /// Does nothing when the button has never had an effect added.
    /// </summary>
    private void RemoveEffect(UnityEngine.UI.Button btn)
    {
        Transform child = btn.transform.FindChild(_effectName);
        if (child != null)
        {
            child.gameObject.SetActive(false);
        }

    }

#region 初始化常量

	/// <summary>
	/// Layout and state values set during Init and refresh. The unlock flags start false and are
	/// set only by CheckBtnUnlock.
	/// </summary>
	int RecommendRobotFactory;
	private float HWidth;
	private float VHeight;
	Vector3 Hpos;
	Vector3 Vpos;

	bool ShoilderUnlock;
	bool TechUnlock;
	bool BuildUnlock;
	bool MatUnlock;
	bool ActivityUnlock;
	bool ResUnlock;
	bool MainBtnUnlock;

#endregion
}

/// <summary>
/// One-shot unlock flash. It instantiates the prefab, moves it and all its descendants to layer 11,
/// centres it on the button, and schedules its own destruction after 1 second. Callers keep no
/// reference; the scheduled callback does.
/// </summary>
public class QuickBtnUnlockEffect
{
	const string path = "PFB_button_unlock_02";
	GameObject _effect;

	public QuickBtnUnlockEffect(Transform parent, Canvas canvas)
	{
		GameObject o = JDResources.Load<GameObject>(path);
		GameObject effect = GameObject.Instantiate(o);
		_effect = effect;
		effect.layer = 11;
		var chds = effect.GetComponentsInChildren<Transform>();
		foreach (var c in chds)
		{
			c.gameObject.layer = effect.layer;
		}
		effect.AddComponent<EffectOrderUtil>();
		// SetParent keeps the world position by default, so the local position and scale are reset
		// afterwards to sit exactly on the parent's origin at unit scale.
		effect.transform.SetParent(parent);
		effect.transform.localPosition = Vector3.zero;
		effect.transform.localScale = Vector3.one;
		effect.SetActive(true);
		_Scheduler.Instance.PerformWithDelay(1.0f, DestorySelf);
	}

	/// <summary>
	/// A destroyed Unity object compares equal to null. If the parent button was destroyed first,
	/// taking the effect with it, this skips a second Destroy.
	/// </summary>
	private void DestorySelf()
	{
		if (_effect != null)
			GameObject.Destroy(_effect);
	}

	public void SetLocalScale(Vector3 scale)
	{
		_effect.transform.localScale = scale;
	}

}

/// <summary>
/// Persistent pointer effect with the same setup, but no timer. It keeps the given name so
/// AddEffectToBtn and RemoveEffect can find it among the button's children.
/// </summary>
public class QuickBtnEffect
{
	const string path = "PFB_direct_point_01";

	public QuickBtnEffect(Transform parent, string name, Canvas canvas)
	{
		GameObject o = JDResources.Load<GameObject>(path);
		GameObject effect = GameObject.Instantiate(o);
		effect.name = name;
		effect.layer = 11;
		var chds = effect.GetComponentsInChildren<Transform>();
		foreach (var c in chds)
		{
			c.gameObject.layer = effect.layer;
		}
		effect.AddComponent<EffectOrderUtil>();
		effect.transform.SetParent(parent);
		effect.transform.localPosition = Vector3.zero;
		effect.transform.localScale = Vector3.one;
		effect.SetActive(true);
	}
}
