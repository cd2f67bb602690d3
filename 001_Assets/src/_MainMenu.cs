/*
 * Drives the main-menu bar: it finds its buttons by hierarchy path, gives each an ObjectOnOff
 * switch, lays out the visible ones and opens dialogs or switches scenes when they are clicked.
 * Awake runs the setup steps in a fixed order, because later steps read the references,
 * ObjectOnOff behaviours and the _buttonIndex array that earlier steps create. Game events from
 * EventCenter then keep the mail, fleet and state red points, the task-button effect and the
 * unlock state of buttons current. Icon-unlock config decides which buttons exist, and
 * SetButtonPosition places them on the main row or the second-level row. Other code can add or
 * hide highlight effects through the static Instance.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _MainMenu : JDBehaviour
{
    /// <summary>
    /// X offsets for the first five visible buttons on the main row, indexed by how many visible
    /// buttons came before. Index 2 is at 98 and index 3 at 348, so the spacing is not even.
    /// </summary>
    private int[] _btnLocalPos_x = new int[5] { -98, 0, 98, 348, 446 };
    /// <summary>
    /// X offsets for buttons that overflow into the second-level panel, spaced evenly 132 apart
    /// from -132 upward.
    /// </summary>
    private int[] _btnLocalPos_x_2nd = new int[5] { -132, 0, 132, 264, 396 };
    [Tooltip("主按钮节点")]
    [SerializeField]
    private GameObject _buttonRoot_main;
    [Tooltip("2级按钮节点")]
    [SerializeField]
    private GameObject _buttonRoot_2nd;
    [Tooltip("2级菜单")]
    [SerializeField]
    private GameObject _panel2nd;
    [Tooltip("展开2级")]
    [SerializeField]
    private Button _btnShow2nd;
    [SerializeField]
    [Tooltip("折叠2级")]
    private Button _btnHide2nd;
    [SerializeField]
    [Tooltip("世界按钮背景")]
    private GameObject _buttonWorldBg;
    [Tooltip("世界按钮")]
    [SerializeField]
    private Button _btnWorld;
    [SerializeField]
    [Tooltip("基地按钮")]
    private Button _btnBase;
    [Tooltip("按钮背景")]
    [SerializeField]
    private GameObject _buttonBgs;
    [SerializeField]
    [Tooltip("舰队界面按钮")]
    private Button _btnFleet;
    [SerializeField]
    [Tooltip("任务按钮")]
    private Button _btnTask;
    [Tooltip("背包按钮")]
    [SerializeField]
    private Button _btnBag;
    [Tooltip("邮件按钮")]
    [SerializeField]
    private Button _btnMail;
    [SerializeField]
    [Tooltip("邮件红点")]
    private Image _mailRedPoint;
    [Tooltip("舰队红点")]
    [SerializeField]
    private Image _fleetRedPoint;
    [Tooltip("势力红点")]
    [SerializeField]
    private Image _stateRedPoint;
    [SerializeField]
    [Tooltip("联盟按钮")]
    private Button _btnState;
    [Tooltip("设置按钮")]
    [SerializeField]
    private Button _btnSetting;
    [Tooltip("排行榜按钮")]
    [SerializeField]
    private Button _btnRank;
    [SerializeField]
    [Tooltip("副本战斗按钮")]
    private Button _btnStages;
    [Tooltip("聊天框")]
    [SerializeField]
    private GameObject _worldChat;
    [SerializeField]
    [Tooltip("警报")]
    private GameObject _worldAlart;
    /// <summary>
    /// Found in InitRef and given a _ShipPreUnlock behaviour in InitBehaviour; it is not touched
    /// after that.
    /// </summary>
    private GameObject _taskBar;
    /// <summary>
    /// Child object name that AddEffectToBtn and RemoveEffect use to find an existing effect. The
    /// methods repeat the literal rather than use this constant.
    /// </summary>
    private const string _effectName = "MainMenuEffect";
    /// <summary>
    /// Buttons that the last SetButtonPosition call placed in the second-level row, in display
    /// order. Set2ndButtonPanel animates them.
    /// </summary>
    private List<Transform> _2ndBtns = new List<Transform>();
    /// <summary>
    /// Set in Awake, so it is only valid after this component has awoken.
    /// </summary>
    public static _MainMenu Instance;
    /// <summary>
    /// Dirty flag for the fleet red point. It is set when the data changes while a full-screen
    /// dialog is open, and cleared when RefreshUpgradeFleet runs.
    /// </summary>
    private bool _needToRefreshFleetRedPoint;
    /// <summary>
    /// Declared but not read or written by any method in this class.
    /// </summary>
    private bool _needToRefreshStateRedPoint;
    /// <summary>
    /// Ordered list of buttons that SetButtonPosition lays out. It is filled in InitButtons, so it
    /// must exist before InitUi runs.
    /// </summary>
    private GameObject[] _buttonIndex;

    /// <summary>
    /// Two keys passed as the second argument of ObjectOnOff.SetActive. Config is used for
    /// icon-unlock state, and Functional for scene and server switches, so the two kinds of
    /// toggling are stored under separate keys.
    /// </summary>
    private struct OpenType
    {
        public static int Config = 0;
        public static int Functional = 1;
    }

    /// <summary>
    /// Order matters. InitRef fills every reference. InitBehaviour adds the ObjectOnOff that later
    /// steps call GetBehaviour for. InitButtons builds _buttonIndex. InitUi last calls
    /// InitCheckButtonOpen, which needs all of these.
    /// </summary>
    public override void Awake()
    {
        _MainMenu.Instance = this;
        this.InitRef();
        this.InitBehaviour();
        this.InitButtons();
        this.InitEvents();
        this.InitUi();
    }

    /// <summary>
    /// Sets the state button label to a localized name for ustate values 1, 2 and 3. Any other
    /// value leaves the label as it is.
    /// </summary>
    private void CheckStateButtonName()
    {
        switch (Uinfo.Instance.Player.Info.ustate)
        {
            case 1:
                this._btnState.GetComponentInChildren<Text>().text = Lang.Get("帝国");
                break;

            case 2:
                this._btnState.GetComponentInChildren<Text>().text = Lang.Get("联盟");
                break;

            case 3:
                this._btnState.GetComponentInChildren<Text>().text = Lang.Get("共和国");
                break;
        }
    }

    /// <summary>
    /// Overwrites every serialized reference with objects found by fixed paths under this
    /// transform, so any values set in the inspector are replaced. Renaming or moving a child
    /// breaks the lookup.
    /// </summary>
    private void InitRef()
    {
        this._buttonRoot_main = transform.Find("Canvas/Menu/Button_Root_Main").gameObject;
        this._buttonRoot_2nd = transform.Find("MoreButton/Button_Root_2nd").gameObject;
        this._panel2nd = transform.Find("MoreButton").gameObject;
        this._btnShow2nd = transform.Find<Button>("Canvas/Menu/Button_Root_Main/Button_Show2nd", true);
        this._btnHide2nd = transform.Find<Button>("Canvas/Menu/Button_Root_Main/Button_Hide2nd", true);
        this._buttonWorldBg = transform.Find("CanvasHigher/BG_ButtonWorld").gameObject;
        this._btnWorld = transform.Find<Button>("CanvasHigher/ButtonWorld", true);
        this._btnBase = transform.Find<Button>("CanvasHigher/ButtonBase", true);
        this._buttonBgs = transform.Find("Canvas/Menu/ButtonBG").gameObject;
        this._btnFleet = transform.Find<Button>("Canvas/Menu/Button_Root_Main/Button_Fleet", true);
        this._btnTask = transform.Find<Button>("Canvas/Menu/Button_Root_Main/Button_Task", true);
        this._btnBag = transform.Find<Button>("MoreButton/Button_Root_2nd/Button_Bag", true);
        this._btnMail = transform.Find<Button>("Canvas/Menu/Button_Root_Main/Button_Mail", true);
        this._mailRedPoint = transform.Find<Image>("Canvas/Menu/Button_Root_Main/Button_Mail/RedPoint", true);
        this._fleetRedPoint = transform.Find<Image>("Canvas/Menu/Button_Root_Main/Button_Fleet/RedPoint", true);
        this._stateRedPoint = transform.Find<Image>("Canvas/Menu/Button_Root_Main/Button_State/RedPoint", true);
        this._btnState = transform.Find<Button>("Canvas/Menu/Button_Root_Main/Button_State", true);
        this._btnSetting = transform.Find<Button>("MoreButton/Button_Root_2nd/Button_Setting", true);
        this._btnRank = transform.Find<Button>("MoreButton/Button_Root_2nd/Button_Rank", true);
        this._btnStages = transform.Find<Button>("Canvas/Menu/Button_Root_Main/Button_Stages", true);
        this._worldChat = transform.Find("Canvas/Menu/Bars/Chat").gameObject;
        this._worldAlart = transform.Find("Canvas/Menu/Bars/Alert").gameObject;
        this._taskBar = transform.Find("Canvas/Menu/Bars/TaskBar").gameObject;
    }

    /// <summary>
    /// Adds an ObjectOnOff to each main-menu button plus the chat and alert objects, so their
    /// visibility can be set under separate keys. The task bar is left out. Chat input and the
    /// hostile warning are attached to their child objects here as well.
    /// </summary>
    private void InitBehaviour()
    {
        BelowDialogVisibility.Create(gameObject, new string[] { "City", "World" });
        List<GameObject> list = new List<GameObject>
        {
            this._btnMail.gameObject,
            this._btnBag.gameObject,
            this._btnBase.gameObject,
            this._btnFleet.gameObject,
            this._btnRank.gameObject,
            this._btnSetting.gameObject,
            this._btnState.gameObject,
            this._btnTask.gameObject,
            this._btnWorld.gameObject,
            this._btnStages.gameObject,
            this._worldChat.gameObject,
            this._worldAlart.gameObject
        };
        foreach (GameObject current in list)
        {
            current.AddBehaviour<ObjectOnOff>();
        }
        // The _ChatInput instance is not stored; it is created only for its work on the chat
        // transform.
        new _ChatInput(this._worldChat.transform);
        this._worldAlart.gameObject.AddBehaviour<MainHostileWarning>();
        this._taskBar.gameObject.AddBehaviour<_ShipPreUnlock>();
    }

    /// <summary>
    /// Hides all three red points first, then recomputes each from current player data, so the
    /// first frame shows no stale markers.
    /// </summary>
    private void InitUi()
    {
        this._btnState.gameObject.GetComponent<Image>().sprite = WorldUtils.GetStateIconButton(Uinfo.Instance.Player.Info.ustate);
        this._mailRedPoint.gameObject.SetActive(false);
        this._fleetRedPoint.gameObject.SetActive(false);
        this._stateRedPoint.gameObject.SetActive(false);
        this.RefreshUnreadMailNum(0);
        this.RefreshUpgradeFleet();
        this.SetStateMissionRedPoint();
        this.OnMissionUpdated(Uinfo.Instance.Mission.MissionList);
        this.InitCheckButtonOpen();
        // The rank button is shown only when the server reports rank_open == 1. The value is set
        // under the Functional key, separate from its icon-unlock state.
        DataCenter.GetOrCreate<ServerInfoOpen>().GetOrRequest(delegate(P_ServerInfoOpen data)
        {
            this._btnRank.gameObject.GetBehaviour<ObjectOnOff>().SetActive(data.rank_open == 1, OpenType.Functional);
        });
        this.CheckStateButtonName();
    }

    /// <summary>
    /// The mid argument is not read. It exists so the method can be registered directly as the
    /// Action&lt;int&gt; for NewMailRead. The red point shows when the sum of system and report
    /// unread counts is above zero.
    /// </summary>
    private void RefreshUnreadMailNum(int mid = 0)
    {
        int num = Uinfo.Instance.Mail.MetaInfo.sys_unread + Uinfo.Instance.Mail.MetaInfo.report_unread;
        if (num > 0)
        {
            this._mailRedPoint.gameObject.SetActive(true);
        }
        else
        {
            this._mailRedPoint.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Marks the fleet red point stale and recomputes at once only when no full-screen dialog is
    /// covering the menu. Otherwise the refresh waits for the DialogClose or SceneSwitch listener
    /// in InitEvents.
    /// </summary>
    private void SetFleetRedPointDirty()
    {
        this._needToRefreshFleetRedPoint = true;
        if (!DialogManager.HasFullScreenDialogShow())
        {
            this.RefreshUpgradeFleet();
        }
    }

    /// <summary>
    /// Clears the dirty flag first, then scans the attack ships and shows the red point as soon as
    /// one ship can upgrade its model or equipment, or has a tech-clone unlock. If no ship
    /// qualifies, including an empty list, the point is hidden.
    /// </summary>
    private void RefreshUpgradeFleet()
    {
        this._needToRefreshFleetRedPoint = false;
        ShipYardInfo shipYard = Uinfo.Instance.ShipYard;
        List<P_ShipInfo> attackShips = shipYard.AttackShips;
        for (int i = 0; i < attackShips.Count; i++)
        {
            int ship_id = attackShips[i].ship_id;
            if (shipYard.CanUpgradeShipModel(ship_id) || shipYard.CanUpgradeEquip(ship_id) || Uinfo.Instance.ShipYard.CheckHasTechCloneUnlock(ship_id))
            {
                this._fleetRedPoint.gameObject.SetActive(true);
                return;
            }
        }
        this._fleetRedPoint.gameObject.SetActive(false);
    }

    private void SetStateMissionRedPoint()
    {
        bool flag = Uinfo.Instance.StateMission.HasReward();
        this._stateRedPoint.gameObject.SetActive(flag);
    }

    /// <summary>
    /// Every fleet-related event is sent to SetFleetRedPointDirty instead of refreshing directly,
    /// so refreshes are deferred while a full-screen dialog is open.
    /// </summary>
    private void InitEvents()
    {
        EventCenter.Instance.SceneSwitch.AddListener(delegate(string from, string to)
        {
            // The world button shows only on entering City and the base button only on entering
            // World, so just one of the two is visible in either scene.
            this._btnWorld.gameObject.GetBehaviour<ObjectOnOff>().SetActive(to == "City", OpenType.Functional);
            this._btnBase.gameObject.GetBehaviour<ObjectOnOff>().SetActive(to == "World", OpenType.Functional);
        });
        EventCenter.Instance.NewMail.AddListener(delegate(P_Mail mail)
        {
            this.RefreshUnreadMailNum(0);
            // Besides updating the red point, a new mail plays a UI sound.
            Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 21, 1, 0, 1, true);
        });
        EventCenter.Instance.ChangeFleetAtk.AddListener(new Action(this.SetFleetRedPointDirty));
        EventCenter.Instance.ShipLvChanged.AddListener(new Action(this.SetFleetRedPointDirty));
        EventCenter.Instance.ShipStarLvChanged.AddListener(new Action(this.SetFleetRedPointDirty));
        EventCenter.Instance.ShipEquipUpgrade.AddListener(delegate(int slot)
        {
            this.SetFleetRedPointDirty();
        });
        EventCenter.Instance.UpdateResInfo.AddListener(delegate(P_ResInfo info)
        {
            this.SetFleetRedPointDirty();
        });
        EventCenter.Instance.UpdatePlayerItem.AddListener(new Action(this.SetFleetRedPointDirty));
        EventCenter.Instance.TechCloneUpdate.AddListener(new Action(this.SetFleetRedPointDirty));
        EventCenter.Instance.ShipNewEquip.AddListener(delegate(int x)
        {
            this.SetFleetRedPointDirty();
        });
        EventCenter.Instance.RefreshStateMissionState.AddListener(new Action(this.SetStateMissionRedPoint));
        // Second SceneSwitch listener. It flushes a fleet refresh that was deferred, once no
        // full-screen dialog is left open.
        EventCenter.Instance.SceneSwitch.AddListener(delegate(string oldScene, string newScene)
        {
            if (!DialogManager.HasFullScreenDialogShow() && this._needToRefreshFleetRedPoint)
            {
                this.RefreshUpgradeFleet();
            }
        });
        // Same deferred-refresh check, run whenever any dialog closes.
        EventCenter.Instance.DialogClose.AddListener(delegate(Dialog dialog)
        {
            if (!DialogManager.HasFullScreenDialogShow() && this._needToRefreshFleetRedPoint)
            {
                this.RefreshUpgradeFleet();
            }
        });
        EventCenter.Instance.NewMailRead.AddListener(new Action<int>(this.RefreshUnreadMailNum));
        EventCenter.Instance.MissionRefresh.AddListener(new Action<P_MissionList>(this.OnMissionUpdated));
        // On level-up, the current level is pushed into the icon-open config. Each id it reports
        // as newly unlocked is shown under the Config key and gets an unlock effect, then
        // CheckUIOpen runs for it. Ids not in FindBtnById are skipped, and the buttons are laid
        // out again at the end.
        EventCenter.Instance.PlayerLvUp.AddListener(delegate
        {
            Cfg.IconOpen.CurrentPlayerLv = Uinfo.Instance.Player.Info.ulevel;
            List<int> list = Cfg.IconOpen.CheckUnlockIconByLv();
            for (int i = 0; i < list.Count; i++)
            {
                int num = list[i];
                GameObject gameObject = this.FindBtnById(num);
                if (gameObject != null)
                {
                    gameObject.gameObject.GetBehaviour<ObjectOnOff>().SetActive(true, OpenType.Config);
                    // Ids 16, 17 and 28 (chat, world button, base button in FindBtnById) get no
                    // unlock effect. They are not in _buttonIndex either.
                    if (num != 16 && num != 17 && num != 28)
                    {
                        new MainMenuBtnUnlockEffect(this.FindBtnById(num).transform);
                    }
                    this.CheckUIOpen(num, true);
                }
            }
            this.SetButtonPosition();
        });
        // Only missions whose type is 0 advance the unlock sequence. The mission's show sequence,
        // looked up with 9999 as the second argument, becomes the config's current sequence. Newly
        // unlocked icons are then handled the same way as on level-up.
        EventCenter.Instance.MissionGotReward.AddListener(delegate(int mid)
        {
            if (Cfg.Mission.GetMissionType(mid) == 0)
            {
                Cfg.IconOpen.CurrentMissionSeq = Cfg.Mission.GetMissionShowSeq(mid, 9999);
                List<int> list = Cfg.IconOpen.CheckUnlockIconByMid();
                for (int i = 0; i < list.Count; i++)
                {
                    int num = list[i];
                    GameObject gameObject = this.FindBtnById(num);
                    if (gameObject != null)
                    {
                        gameObject.gameObject.GetBehaviour<ObjectOnOff>().SetActive(true, OpenType.Config);
                        if (num != 16 && num != 17 && num != 28)
                        {
                            new MainMenuBtnUnlockEffect(this.FindBtnById(num).transform);
                        }
                        this.CheckUIOpen(num, true);
                    }
                }
                this.SetButtonPosition();
            }
        });
    }

    /// <summary>
    /// Recomputes all unlocks, then applies the result for config entries with area 4. CheckUIOpen
    /// runs even when FindBtnById has no button for the id, so chat and background toggles still
    /// apply.
    /// </summary>
    private void InitCheckButtonOpen()
    {
        Cfg.IconOpen.CheckAllUnlockIcons();
        foreach (cfg_icon_open current in Cfg.IconOpen.Data.Values)
        {
            if (current.area == 4)
            {
                GameObject gameObject = this.FindBtnById(current.id);
                if (gameObject != null)
                {
                    gameObject.gameObject.GetBehaviour<ObjectOnOff>().SetActive(Cfg.IconOpen.IsUnlock(current.id), OpenType.Config);
                }
                this.CheckUIOpen(current.id, Cfg.IconOpen.IsUnlock(current.id));
            }
        }
        this.SetButtonPosition();
    }

    /// <summary>
    /// Walks _buttonIndex in order and counts only buttons whose ObjectOnOff.Value is true. The
    /// first five go to the main row and later ones to the second-level row. For example, with all
    /// eight visible, Fleet through State take -98, 0, 98, 348 and 446, and Bag, Rank and Setting
    /// take -132, 0 and 132 in the second-level row.
    /// </summary>
    private void SetButtonPosition()
    {
        int num = 0;
        int num2 = 0;
        // Rebuilt from scratch on each call, so buttons that became hidden or moved back to the
        // main row are not animated later.
        this._2ndBtns.Clear();
        for (int i = 0; i < this._buttonIndex.Length; i++)
        {
            if (this._buttonIndex[i].gameObject.GetBehaviour<ObjectOnOff>().Value)
            {
                RectTransform component = this._buttonIndex[i].GetComponent<RectTransform>();
                if (num < 5)
                {
                    num2 = this._btnLocalPos_x[Mathf.Min(this._btnLocalPos_x.Length - 1, num)];
                    // Reparenting with worldPositionStays false keeps the local layout values set
                    // next, instead of preserving the old world position.
                    component.SetParent(this._buttonRoot_main.GetComponent<RectTransform>(), false);
                    component.pivot = new Vector2(0.5f, 0.5f);
                    component.anchoredPosition3D = new Vector3((float)num2, 0f, 0f);
                }
                else
                {
                    // The index is clamped with the length of the main-row array. Both arrays hold
                    // five entries, so the clamp stays in range for the second-level array.
                    num2 = this._btnLocalPos_x_2nd[Mathf.Min(this._btnLocalPos_x.Length - 1, num - 5)];
                    component.SetParent(this._buttonRoot_2nd.GetComponent<RectTransform>(), false);
                    // A top pivot and a y offset of half the height make these buttons hang from
                    // the panel's row and scale down from their top edge in Set2ndButtonPanel.
                    component.pivot = new Vector2(0.5f, 1f);
                    component.anchoredPosition3D = new Vector3((float)num2, component.sizeDelta.y / 2f, 0f);
                    // Shown when at least one button overflows. This method does not hide it
                    // again.
                    this._btnShow2nd.gameObject.SetActive(true);
                    this._2ndBtns.Add(this._buttonIndex[i].transform);
                }
                num++;
            }
        }
    }

    /// <summary>
    /// Id 16 toggles the chat object directly instead of through ObjectOnOff. Id 17 toggles the
    /// shared button backgrounds and the world-button background. Other ids do nothing here.
    /// </summary>
    private void CheckUIOpen(int _btnId, bool _open)
    {
        int num = _btnId;
        if (num != 16)
        {
            if (num == 17)
            {
                this._buttonBgs.SetActive(_open);
                this._buttonWorldBg.SetActive(_open);
            }
        }
        else
        {
            this._worldChat.gameObject.SetActive(_open);
        }
    }

    /// <summary>
    /// Maps icon-open config ids to menu objects. Ids outside this switch return null, and callers
    /// check for that before use.
    /// </summary>
    public GameObject FindBtnById(int btnId)
    {
        int num = btnId;
        switch (num)
        {
            case 16:
                return this._worldChat;

            case 17:
                return this._btnWorld.gameObject;

            case 18:
                return this._btnFleet.gameObject;

            case 19:
                return this._btnTask.gameObject;

            case 20:
                return this._btnMail.gameObject;

            case 21:
                return this._btnBag.gameObject;

            case 22:
                return this._btnSetting.gameObject;

            case 23:
                return this._btnRank.gameObject;

            case 24:
                return this._btnState.gameObject;

            case 28:
                return this._btnBase.gameObject;

            case 31:
                return this._btnStages.gameObject;
        }
        return null;
    }

    /// <summary>
    /// Opening the panel swaps show and hide buttons and replays a staggered pop-in for each button
    /// in _2ndBtns. Closing only hides the panel and swaps the buttons back.
    /// </summary>
    private void Set2ndButtonPanel(bool x = true)
    {
        this._panel2nd.SetActive(x);
        this._btnShow2nd.gameObject.SetActive(!x);
        this._btnHide2nd.gameObject.SetActive(x);
        if (x)
        {
            float num = 0f;
            float durTime = 0.2f;
            foreach (Transform current in this._2ndBtns)
            {
                Transform btn = current;
                // Kills running tweens without completing them, so a quick reopen restarts the
                // pop-in from a collapsed state.
                btn.DOKill(false);
                btn.localScale = new Vector3(1f, 0f, 1f);
                // The x scale is already 1, so this tween only waits num seconds before its
                // callback grows y over durTime. With durTime 0.2, the delays are 0, 0.05, 0.10
                // and so on. The closure captures this iteration's btn.
                btn.DOScaleX(1f, num).OnComplete(delegate
                {
                    btn.DOScaleY(1f, durTime);
                });
                num += 0.25f * durTime;
            }
        }
    }

    /// <summary>
    /// _buttonIndex order sets layout priority: the first five visible entries fill the main row.
    /// The click handlers below open dialogs or switch scenes.
    /// </summary>
    private void InitButtons()
    {
        this._buttonIndex = new GameObject[]
        {
             _btnFleet.gameObject,
             _btnStages.gameObject,
             _btnTask.gameObject,
             _btnMail.gameObject,
             _btnState.gameObject,
             _btnBag.gameObject,
             _btnRank.gameObject,
             _btnSetting.gameObject
        };
        this._btnShow2nd.onClick.AddListener(delegate
        {
            this.Set2ndButtonPanel(true);
        });
        this._btnHide2nd.onClick.AddListener(delegate
        {
            this.Set2ndButtonPanel(false);
        });
        this._btnBag.onClick.AddListener(delegate
        {
            // The hide button is active only while the second-level panel is open, so this closes
            // the panel before the dialog opens. Rank and Setting below do the same.
            if (this._btnHide2nd.gameObject.activeSelf)
            {
                this.Set2ndButtonPanel(false);
            }
            DialogManager.Show<_D_Bag>().OnShow(0);
        });
        this._btnSetting.onClick.AddListener(delegate
        {
            if (this._btnHide2nd.gameObject.activeSelf)
            {
                this.Set2ndButtonPanel(false);
            }
            DialogManager.Show<_D_GameSetting>();
        });
        this._btnRank.onClick.AddListener(delegate
        {
            if (this._btnHide2nd.gameObject.activeSelf)
            {
                this.Set2ndButtonPanel(false);
            }
            DialogManager.Show<_D_Rank>().OnShow();
        });
        this._btnFleet.onClick.AddListener(delegate
        {
            DialogManager.Show<_D_Fleet>().OnShow(-1);
        });
        this._btnTask.onClick.AddListener(delegate
        {
            this.RemoveEffect(this._btnTask.gameObject);
            DialogManager.Show<_D_Mission>().OnShow();
        });
        this._btnWorld.onClick.AddListener(delegate
        {
            // Hides the clickable effect on the button being pressed (type 1 is the world button)
            // before switching scene.
            this.RemoveEffectFromSpaceBaseBtn(1);
            _GameSceneManager.Instance.SwitchScene("World");
        });
        this._btnBase.onClick.AddListener(delegate
        {
            this.RemoveEffectFromSpaceBaseBtn(2);
            _GameSceneManager.Instance.SwitchScene("City");
        });
        this._btnState.onClick.AddListener(delegate
        {
            // The state dialog opens only at player level 40 or above. Lower levels get an alert
            // instead.
            if (Uinfo.Instance.Player.Info.ulevel >= 40)
            {
                DialogManager.Show<_D_Country>().OnShow();
            }
            else
            {
                Alert.Ok(Lang.Get("指挥官等级40级才可进入!"));
            }
        });
        this._btnMail.onClick.AddListener(delegate
        {
            DialogManager.Show<_D_Email>().OnShow();
        });
        this._btnStages.onClick.AddListener(delegate
        {
            DialogManager.Show<_D_Stages>().OnShow(-1);
        });
    }

    /// <summary>
    /// Highlights the task button while a main mission exists and removes the highlight otherwise.
    /// </summary>
    private void OnMissionUpdated(P_MissionList missions)
    {
        if (missions.main_mission != null)
        {
            this.AddEffectToBtn(this._btnTask.gameObject);
        }
        else
        {
            this.RemoveEffect(this._btnTask.gameObject);
        }
    }

    /// <summary>
    /// Only acts on objects with a Button component. It reuses an existing MainMenuEffect child by
    /// reactivating it, so repeated calls do not stack effects.
    /// </summary>
    private void AddEffectToBtn(GameObject btn)
    {
        Button component = btn.GetComponent<Button>();
        if (component == null)
        {
            return;
        }
        Transform transform = btn.transform.FindChild("MainMenuEffect");
        if (transform != null)
        {
            transform.gameObject.SetActive(true);
            return;
        }
        new DiamondBtnEffect(btn.transform, "MainMenuEffect");
    }

    /// <summary>
    /// Deactivates rather than destroys the effect child, so AddEffectToBtn can show it again
    /// later.
    /// </summary>
    private void RemoveEffect(GameObject btn)
    {
        Transform transform = btn.transform.FindChild("MainMenuEffect");
        if (transform != null)
        {
            transform.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Type 1 targets the world button and type 2 the base button. Other values do nothing. An
    /// existing effect is shown again, otherwise a new one is created, passing 28 for the world
    /// button and 17 for the base button.
    /// </summary>
    public void AddEffectToSpaceBaseBtn(int type)
    {
        if (type == 1)
        {
            EffectSpaceBaseBtnClickable effectSpaceBaseBtnClickable = EffectManager.FindEffectByTransform<EffectSpaceBaseBtnClickable>(this._btnWorld.transform);
            if (effectSpaceBaseBtnClickable != null)
            {
                effectSpaceBaseBtnClickable.ShowEffect();
            }
            else
            {
                new EffectSpaceBaseBtnClickable(this._btnWorld.transform, 28);
            }
        }
        else if (type == 2)
        {
            EffectSpaceBaseBtnClickable effectSpaceBaseBtnClickable2 = EffectManager.FindEffectByTransform<EffectSpaceBaseBtnClickable>(this._btnBase.transform);
            if (effectSpaceBaseBtnClickable2 != null)
            {
                effectSpaceBaseBtnClickable2.ShowEffect();
            }
            else
            {
                new EffectSpaceBaseBtnClickable(this._btnBase.transform, 17);
            }
        }
    }

    /// <summary>
    /// Hides the effect created by AddEffectToSpaceBaseBtn for the same type, if one exists.
    /// Nothing is destroyed.
    /// </summary>
    private void RemoveEffectFromSpaceBaseBtn(int type)
    {
        if (type == 1)
        {
            EffectSpaceBaseBtnClickable effectSpaceBaseBtnClickable = EffectManager.FindEffectByTransform<EffectSpaceBaseBtnClickable>(this._btnWorld.transform);
            if (effectSpaceBaseBtnClickable != null)
            {
                effectSpaceBaseBtnClickable.HideEffect();
                return;
            }
        }
        else if (type == 2)
        {
            EffectSpaceBaseBtnClickable effectSpaceBaseBtnClickable2 = EffectManager.FindEffectByTransform<EffectSpaceBaseBtnClickable>(this._btnBase.transform);
            if (effectSpaceBaseBtnClickable2 != null)
            {
                effectSpaceBaseBtnClickable2.HideEffect();
            }
        }
    }

    /// <summary>
    /// Expects an id that FindBtnById maps. It reuses an existing clickable effect on the button,
    /// or creates one tagged with the id.
    /// </summary>
    public void AddEffectToListBtn(int btnTag)
    {
        GameObject gameObject = this.FindBtnById(btnTag);
        Button component = gameObject.GetComponent<Button>();
        if (component == null)
        {
            return;
        }
        EffectMainMenuBtnClickable effectMainMenuBtnClickable = EffectManager.FindEffectByTransform<EffectMainMenuBtnClickable>(component.transform);
        if (effectMainMenuBtnClickable != null)
        {
            effectMainMenuBtnClickable.ShowEffect();
        }
        else
        {
            new EffectMainMenuBtnClickable(component.transform, btnTag);
        }
    }

    /// <summary>
    /// Hides, without removing, the clickable effect that AddEffectToListBtn placed on the button
    /// for this id. It expects an id that FindBtnById maps.
    /// </summary>
    public void RemoveEffectFromListBtn(int btnTag)
    {
        GameObject gameObject = this.FindBtnById(btnTag);
        Button component = gameObject.GetComponent<Button>();
        if (component == null)
        {
            return;
        }
        EffectMainMenuBtnClickable effectMainMenuBtnClickable = EffectManager.FindEffectByTransform<EffectMainMenuBtnClickable>(component.transform);
        if (effectMainMenuBtnClickable != null)
        {
            effectMainMenuBtnClickable.HideEffect();
        }
    }
}
