/*
 * Tutorial guide steps, each a GuideFlow subclass built from a mission id and a parameter string,
 * with the later fields of _rawParams converted in the constructor. Create sets a step up in one
 * of three ways. It can register a mission mark through MissionUtils.AddNewMark, subscribe to a
 * scene switch, dialog show or button click event, or store an action in _mainFunc that does its
 * work and then calls OnFinish. Several steps reach OnFinish only from an event handler or from a
 * callback handed to another manager. Delete undoes what Create set up by removing the mark,
 * unsubscribing handlers and hiding or destroying highlight effects found by numeric tag, and it
 * reads fields that Create assigns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;

/// <summary>
/// Guide step with no parameters that registers an M_AutoBuild mark while it is active; this class
/// itself never calls OnFinish.
/// </summary>
public class G_EnabelAutoBuild : GuideFlow{
   
    private M_AutoBuild _mark;
    public G_EnabelAutoBuild(int mid,string str): base(mid,str){

    }
    /// <summary>
    /// The mark is kept in _mark so Delete removes the same instance that was added.
    /// </summary>
    public override void Create() {
        _mark = new M_AutoBuild();
        MissionUtils.AddNewMark(_mark);
    }
    /// <summary>
    /// Runs base.Delete first, then drops the mark, then hides the rect button effect tagged 1005
    /// if one is still present; a missing effect is simply skipped.
    /// </summary>
    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);
        RectBtnEffect effect = EffectManager.FindEffectByTag<RectBtnEffect>(1005);
        if (effect != null) {
            effect.HideEffect();
        }

    }
}

/// <summary>
/// 武技场招兵引导
/// </summary>
public class G_ChargeSoldiers : GuideFlow {
    //要招的兵
    private M_ChargeSoldiers _mark;
    public G_ChargeSoldiers(int mid, string str) : base(mid, str) {
        
    }
    public override void Create() {
        _mark = new M_ChargeSoldiers();
        MissionUtils.AddNewMark(_mark);
       

    }
    /// <summary>
    /// FindEffects returns a list, so every square clickable tagged 1004 is destroyed, and an empty
    /// list makes the loop do nothing.
    /// </summary>
    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark( _mark);
        List<EffectDialogClickableSquare> effects=
            EffectManager.FindEffects<EffectDialogClickableSquare>(1004);
        for (int i = 0; i < effects.Count; i++) {
            effects[i].DestroyEffect();
        }
    }
    
}

/// <summary>
/// 快捷按钮高亮。
/// </summary>
public class G_QuickButton : GuideFlow {
    private int _btnId;
    /// <summary>
    /// _rawParams[1] is the quick button id. It is the key for Cfg.IconOpen and also the tag of the
    /// highlight hidden in Delete. A non-numeric field makes Convert.ToInt32 throw a
    /// FormatException here.
    /// </summary>
    public G_QuickButton(int mid,string str): base(mid,str){
        _btnId=Convert.ToInt32(_rawParams[1]);
    }
    public override void Create() {
        // The action reads the button's area from the icon config. Area 2 uses the city quick menu
        // and area 3 the world one, and each branch first moves to the matching scene, then opens
        // the menu and highlights the button before finishing. Any other area value does neither,
        // and OnFinish is not called.
        _mainFunc = delegate() {
            cfg_icon_open buildData=Cfg.IconOpen.GetData(_btnId);
            //快捷按钮在城内
            if(buildData.area==2){
                _GameSceneManager g=_GameSceneManager.Instance;
                 // Only the World scene is switched away from; any other current scene is kept as
                 // it is before the city menu opens.
                 if (g.CurrentScene.Name=="World"){
                        g.SwitchScene("City");
                  }
                _QuickButtons btns=_QuickButtonSwitch.Instance._quickButton;
                btns.OpenMenu();
                btns.AddEffectToBtn(_btnId);
                OnFinish();
                return;
            }
            else if(buildData.area==3){
                _GameSceneManager g=_GameSceneManager.Instance;
                 // Mirror of the city check: the scene switches unless it is already World.
                 if (g.CurrentScene.Name!="World"){
                        g.SwitchScene("World");
                  }
                _QuickButtonsWorld btns=_QuickButtonSwitch.Instance._quickButtonWorld;
                btns.OpenMenu();
                btns.AddEffectToBtn(_btnId);
                OnFinish();
            }
        };
    }
    public override void Delete() {
        base.Delete();
        // Hides the highlight tagged with the button id, if one is found.
        RectBtnEffect effect = EffectManager.FindEffectByTag<RectBtnEffect>(_btnId);
        if (effect != null) {
            effect.HideEffect();
        }
    }
}

/// <summary>
/// 武技场编队引导
/// </summary>
public class G_BuildingTeam : GuideFlow {
    private M_BuildingTeam _mark;

    public G_BuildingTeam(int mid, string str)
        : base(mid, str) {

    }

    public override void Create() {
        _mark = new M_BuildingTeam();
        MissionUtils.AddNewMark(_mark);


    }

    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);
        // Only the single rect button effect tagged 1006 is hidden, and only if it exists.
        RectBtnEffect effect = EffectManager.FindEffectByTag<RectBtnEffect>(1006);
        if (effect != null) {
            effect.HideEffect();
        }
    }
}

/// <summary>
/// 引导切换场景
/// </summary>
public class G_EnterScene :GuideFlow{
    private int _type;
    //按钮Id
    private int _btnId;
    /// <summary>
    /// _rawParams[1] picks the target scene: 1 waits for or reports World, and 2 waits for or
    /// reports City.
    /// </summary>
    public G_EnterScene(int mid,string str): base(mid,str){
        _type=Convert.ToInt32(_rawParams[1]);
    }
    public override void Create() {
        _GameSceneManager gm=_GameSceneManager.Instance;
         // If the player is already in the target scene, the step sends switchToCityOrWorld with
         // the type and finishes at once. Otherwise it highlights the space base button and waits
         // for SceneSwitch. The RPC callback is empty, so OnFinish never waits for the server
         // reply.
         _mainFunc = delegate() {
            if(_type==1){
                if(gm.CurrentScene.Name=="World"){
                    string url3 = "switchToCityOrWorld";
                        string data3 = Json.ToJsonString( new object[] {1});
                        Rpc.SendWithTouchBlocking(url3, data3, delegate(LitJson.JsonData data) {

                        });
                    OnFinish();
                }
                else{
                    _MainMenu.Instance.AddEffectToSpaceBaseBtn(1);
                    // This handler is removed either when the target scene is reached or in
                    // Delete.
                    EventCenter.Instance.SceneSwitch.AddListener(OnSceneSwitch);
                }
               
            }else if(_type==2){
                if(gm.CurrentScene.Name=="City"){
                    string url3 = "switchToCityOrWorld";
                        string data3 = Json.ToJsonString( new object[] {2});
                        Rpc.SendWithTouchBlocking(url3, data3, delegate(LitJson.JsonData data) {

                        });
                    OnFinish();
                }else{
                    _MainMenu.Instance.AddEffectToSpaceBaseBtn(2);
                    EventCenter.Instance.SceneSwitch.AddListener(OnSceneSwitch);
                }
            }
         };
    }
    /// <summary>
    /// Switches to any other scene are ignored. On reaching the target, the handler sends the same
    /// RPC as the immediate path in Create and unsubscribes so it cannot run twice, then finishes.
    /// A _type other than 1 or 2 does nothing here.
    /// </summary>
    private void OnSceneSwitch(string from,string to){
        if(_type==1){
            if(to=="World"){
             string url3 = "switchToCityOrWorld";
                        string data3 = Json.ToJsonString( new object[] {1});
                        Rpc.SendWithTouchBlocking(url3, data3, delegate(LitJson.JsonData data) {

                        });
                EventCenter.Instance.SceneSwitch.RemoveListener(OnSceneSwitch);
                OnFinish();
            }
        }else if(_type==2){
            if(to=="City"){
                    string url3 = "switchToCityOrWorld";
                        string data3 = Json.ToJsonString( new object[] {2});
                        Rpc.SendWithTouchBlocking(url3, data3, delegate(LitJson.JsonData data) {

                        });
                EventCenter.Instance.SceneSwitch.RemoveListener(OnSceneSwitch);
                OnFinish();
            }
        }
    }

    public override void Delete() {
        base.Delete();
        // Removing the listener again covers a step deleted before the target scene was reached.
        EventCenter.Instance.SceneSwitch.RemoveListener(OnSceneSwitch);
    }
}


/// <summary>
/// 营救npc引导
/// </summary>
public class G_RescueShip : GuideFlow {
    /// <summary>
    /// 对应叛军或仓库的位置
    /// </summary>
    private int _index;
    /// <summary>
    /// Ship kind passed to _CityGuideShip; G_FakeBattle passes 2 instead, and the ship found here
    /// is read as a _RescueShipItem.
    /// </summary>
    private int _type = 1;
    public G_RescueShip(int mid, string str)
        : base(mid, str) {
        _index = Convert.ToInt32(_rawParams[1]);
    }
    /// <summary>
    /// The guide ship is requested in Create. The action later finds it, shows its clickable effect
    /// and moves to its MoveTarget. OnFinish is passed as the move callback, so the step ends only
    /// when that callback is invoked.
    /// </summary>
    public override void Create() {
        _CityGuideShip.Instance.OnGuideShip(_type, _index);
        _mainFunc = delegate() {
            Transform t=_CityGuideShip.Instance.FindGuideShip(_type, _index);
            _RescueShipItem _item=t.gameObject.GetBehaviour<_RescueShipItem>();
            
            _item.OnShowClickableEffect();
            _CityMoveHelper.Instance.MoveToTargetBuilding(_item.MoveTarget, OnFinish);
        };
    }
    public override void Delete() {
        base.Delete();
    }
}



/// <summary>
/// 招兵员引导
/// </summary>
public class G_SoldierEmploy : GuideFlow {
   
    private M_SoldierEmploy _mark;
    public G_SoldierEmploy(int mid, string str) : base(mid, str) {
       
    }
    public override void Create() {
        // The mark is added only while Soldier1 has no entries in Infos. Otherwise _mark stays
        // null, which is why Delete checks it before removing.
        if(Uinfo.Instance.Produce.Soldier1.Infos.Count==0){
            _mark = new M_SoldierEmploy();
            MissionUtils.AddNewMark(_mark);
        }
        // The action finishes at once, whether or not the mark was added.
        _mainFunc = delegate() {
            OnFinish();
        };

    }
    public override void Delete() {
        base.Delete();
        if (_mark!=null) {
            MissionUtils.RemoveMark(_mark);
        }
        List<EffectDialogClickableSquare> effects =
            EffectManager.FindEffects<EffectDialogClickableSquare>(1007);
        for (int i = 0; i < effects.Count; i++) {
            effects[i].DestroyEffect();
        }
    }
}

/// <summary>
/// 引导等待界面打开Dialog-引导在该界面点击按钮
/// </summary>
public class G_WaitOpenDialog : GuideFlow {

    private int _dialogTag;
    private Type _type;

    public G_WaitOpenDialog(int mid, string str)
        : base(mid, str) {
            // The dialog tag is turned into a Type once, here, so the show handler compares types
            // rather than tags.
            _dialogTag = Convert.ToInt32(_rawParams[1]);
            _type=MissionUtils.GetDialogTypeByTag(_dialogTag);


    }

    //当打开指定dialog时
    private void OnDialogShow(Dialog dialog){
        // Matches the exact runtime type, so a dialog of a type derived from _type does not count.
        if(dialog.GetType()==_type){
            EventCenter.Instance.DialogShow.RemoveListener(OnDialogShow);
            OnFinish();
        }
    }

    public override void Create() {
        // No _mainFunc is set, so the step finishes only when a matching dialog is shown.
        EventCenter.Instance.DialogShow.AddListener(OnDialogShow);
    }

    public override void Delete() {
        base.Delete();
        EventCenter.Instance.DialogShow.RemoveListener(OnDialogShow);
    }
}

/// <summary>
/// 等待界面打开TabDialog-引导在该界面点击按钮
/// </summary>
public class G_WaitOpenTabDialog : GuideFlow {
    private int _dialogTag;
    private int _tabIndex;
    private Type _type;

    public G_WaitOpenTabDialog(int mid, string str)
        : base(mid, str) {
        // Both the dialog tag and the tab index are required fields.
        _dialogTag = Convert.ToInt32(_rawParams[1]);
        _tabIndex = Convert.ToInt32(_rawParams[2]);
        _type = MissionUtils.GetDialogTypeByTag(_dialogTag);


    }

    //当打开指定dialog时
    private void OnDialogShow(Dialog dialog) {
        if (dialog.GetType() == _type) {
            // A matching dialog that is not a DialogWithTabs still finishes the step, just without
            // a tab switch.
            DialogWithTabs dia = dialog as DialogWithTabs;
            if (dia != null) {
                // The tab switch is deferred to the next frame, but the listener is removed and
                // OnFinish runs now, so the step finishes before the tab changes.
                _Scheduler.Instance.PerformInNextFrame(delegate() {
                    dia.SwitchTab(_tabIndex);
                });
            }
       
            EventCenter.Instance.DialogShow.RemoveListener(OnDialogShow);
            OnFinish();
        }
    }

    public override void Create() {
        EventCenter.Instance.DialogShow.AddListener(OnDialogShow);
    }

    public override void Delete() {
        base.Delete();
        EventCenter.Instance.DialogShow.RemoveListener(OnDialogShow);
    }
}

/// <summary>
/// 主菜单-高亮按钮
/// </summary>
public class G_HighLightMainMenuButton : GuideFlow {
    private int _buttonTag;
    private Button _btn;

    public G_HighLightMainMenuButton(int mid, string str)
        : base(mid, str) {
        _buttonTag = Convert.ToInt32(_rawParams[1]);
        // The Button is looked up in the constructor, so _MainMenu must already know this id when
        // the step is built, not only when Create runs.
        _btn = _MainMenu.Instance.FindBtnById(_buttonTag).gameObject.GetComponent<Button>();
    }

    //按钮点击结束 移除高亮
    private void OnClick() {
        // A click clears the highlight and unsubscribes so later clicks are ignored, then
        // finishes.
        _MainMenu.Instance.RemoveEffectFromListBtn(_buttonTag);
        _btn.onClick.RemoveListener(OnClick);
        OnFinish();
    }

    public override void Create() {
        _MainMenu.Instance.AddEffectToListBtn(_buttonTag);
        _btn.onClick.AddListener(OnClick);
        // The step can also finish through _mainFunc without any click; the listener and highlight
        // are then left for Delete to clear.
        _mainFunc = delegate() {
            OnFinish();
        };
    }

    public override void Delete() {
        base.Delete();
        _btn.onClick.RemoveListener(OnClick);
        _MainMenu.Instance.RemoveEffectFromListBtn(_buttonTag);
    }
}



/// <summary>
/// 玩家图标高亮-1008
/// </summary>
public class G_HighLightPlayerIcon : GuideFlow {
    private Button _btn;
    /// <summary>
    /// Fixed tag used both to find the player icon in _CityMenu and to add or remove its highlight.
    /// </summary>
    private int _buttonTag = 1008;

    public G_HighLightPlayerIcon(int mid, string str)
        : base(mid, str) {
        _btn = _CityMenu.Instance.FindIconById(_buttonTag).GetComponent<Button>();
    }

    //按钮点击结束 移除高亮
    private void OnClick() {
        _CityMenu.Instance.RemoveEffectFromIcon(_buttonTag);
        _btn.onClick.RemoveListener(OnClick);
        OnFinish();
    }

    public override void Create() {
        _CityMenu.Instance.AddEffectToIcon(_buttonTag);
        // There is no _mainFunc here, so within this class a click is the only path to OnFinish.
        _btn.onClick.AddListener(OnClick);
    }

    public override void Delete() {
        base.Delete();
        _btn.onClick.RemoveListener(OnClick);
        _CityMenu.Instance.RemoveEffectFromIcon(_buttonTag);
    }
}


/// <summary>
/// 虚拟战斗引导船引导
/// </summary>
public class G_FakeBattle : GuideFlow {
    /// <summary>
    /// 对应虚拟战斗的index
    /// </summary>
    private int _index;
    /// <summary>
    /// Ship kind 2 in _CityGuideShip; the ship found here is read as a _FakeBattleShipItem.
    /// </summary>
    private int _type =2;
    public G_FakeBattle(int mid, string str)
        : base(mid, str) {
        _index = Convert.ToInt32(_rawParams[1]);
    }
    public override void Create() {
        _CityGuideShip.Instance.OnGuideShip(_type, _index);
        // Moves to the ship's _moveTarget and finishes from the move callback; no clickable effect
        // is shown, unlike G_RescueShip.
        _mainFunc = delegate() {
            Transform t = _CityGuideShip.Instance.FindGuideShip(_type, _index);
            _FakeBattleShipItem _item = t.gameObject.GetBehaviour<_FakeBattleShipItem>();
            _CityMoveHelper.Instance.MoveToTargetBuilding(_item._moveTarget, OnFinish);
        };
    }
    public override void Delete() {
        // The guide ship is kept when the current main mission is this step's mission and not yet
        // finished. For example, tid equal to Mid with finished 0 returns early, while finished 1
        // or a different tid deletes the ship.
        P_Mission mission = Uinfo.Instance.Mission.MissionList.main_mission;
        //任务完成或结束，并未触发战斗，则不删除引导船
        if (mission.tid == Mid && mission.finished==0) {
            return;
        }
        _CityGuideShip.Instance.DeleteGuideShip(_type, _index);
    }
}

/// <summary>
/// 直接打开一个界面
/// </summary>
public class G_DoOpenDialog : GuideFlow {
    private int _dialogTag;
    private string _diaParam;

    public G_DoOpenDialog(int mid, string str)
        : base(mid, str) {
        _dialogTag = Convert.ToInt32(_rawParams[1]);
        // The third field is optional; without it _diaParam stays null and is passed as null to
        // DoOpenDialogByTag.
        if (_rawParams.Length >= 3) {
            _diaParam = _rawParams[2];
        }

    }



    public override void Create() {
        // Opens the dialog and finishes in the same call, without waiting for any event from the
        // dialog.
        _mainFunc = delegate() {
            MissionUtils.DoOpenDialogByTag(_dialogTag,_diaParam);
            OnFinish();
        };
    }
}

/// <summary>
/// Like G_DoOpenDialog, but field 2 is a required tab index and field 3 an optional dialog
/// parameter that stays null when absent.
/// </summary>
public class G_DoOpenTabDialog : GuideFlow {
    private int _dialogTag;
    private int _tabIndex;
    private string _diaParam;

    public G_DoOpenTabDialog(int mid, string str)
        : base(mid, str) {
        _dialogTag = Convert.ToInt32(_rawParams[1]);
        _tabIndex = Convert.ToInt32(_rawParams[2]);
        if (_rawParams.Length >= 4) {
            _diaParam = _rawParams[3];
        }
    }
    public override void Create() {
        _mainFunc = delegate() {
            MissionUtils.DoOpenTabDialogByTag(_dialogTag, _tabIndex,_diaParam);
            OnFinish();
        };
    }
}

/// <summary>
/// _rawParams[1] is cast to _BlockUnlock.BlockId; C# enum casts are unchecked, so an id with no
/// named member still casts.
/// </summary>
public class G_BlockUnlock : GuideFlow {
    private int _blockId;
    public G_BlockUnlock(int mid, string str)
        : base(mid, str) {
        _blockId = Convert.ToInt32(_rawParams[1]);
    }

    public override void Create() {
        // Moves to the block before marking it unlockable, then finishes without waiting on either
        // call.
        _mainFunc = delegate() {
            _BlockUnlock.Instance.DoMoveToBlock((_BlockUnlock.BlockId)_blockId);
            _BlockUnlock.Instance.SetBlockUnlockable((_BlockUnlock.BlockId)_blockId);
            OnFinish();
        };
    }
}


public class G_UnlockEquip : GuideFlow {
    private EquipType _type;
    private int _slot;
    private M_UpgradeEquip _mark;
    public G_UnlockEquip(int mid,string str):base(mid,str){
        _type=(EquipType)Convert.ToInt32(_rawParams[1]);
        // The slot is optional; with only two fields _slot stays 0, and that 0 is passed to
        // M_UpgradeEquip.
        if(_rawParams.Length>2){
            _slot=Convert.ToInt32(_rawParams[2]);
        }
    }
    public override void Create() {
        _mark = new M_UpgradeEquip(_type, _slot);
        MissionUtils.AddNewMark(_mark);
        _mainFunc = delegate() {
            OnFinish();
        };
    }

    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);
        // Every EffectEquipSlot tagged 1012 is destroyed.
        List<EffectEquipSlot> effects =
            EffectManager.FindEffects<EffectEquipSlot>(1012);
        for (int i = 0; i < effects.Count; i++) {
            effects[i].DestoryEffect();
        }
    }
}


public class G_UpgradeEquip2 : GuideFlow {

    private int _model;
    private int _star;
    private EquipType _type;
    private int _shipId;
    private M_UpgradeEquip _mark;

    public G_UpgradeEquip2(int mid, string str)
        : base(mid, str) {
        // Model and star are required. Equip type and ship id are optional, and they keep the zero
        // value of EquipType and 0 when the string has fewer than four or five fields.
        _model = Convert.ToInt32(_rawParams[1]);
        _star = Convert.ToInt32(_rawParams[2]);
        if (_rawParams.Length >= 4) {
            _type = (EquipType)Convert.ToInt32(_rawParams[3]);
        }
        if (_rawParams.Length >= 5) {
            _shipId = Convert.ToInt32(_rawParams[4]);
        }
    }
    public override void Create() {
        // Uses the four-argument M_UpgradeEquip constructor, where G_UnlockEquip uses the
        // two-argument one.
        _mark = new M_UpgradeEquip(_model, _star, _type, _shipId);
        MissionUtils.AddNewMark(_mark);
        _mainFunc = delegate() {
            OnFinish();
        };
    }

    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);
        // Clears both the equip slot effects tagged 1012 and the dialog clickables tagged 1013.
        List<EffectEquipSlot> efs =
            EffectManager.FindEffects<EffectEquipSlot>(1012);
        for (int i = 0; i < efs.Count; i++) {
            efs[i].DestoryEffect();
        }
        List<EffectDialogClickable> effects = EffectManager.FindEffects<EffectDialogClickable>(1013);
        for (int i = 0; i < effects.Count; i++) {
            effects[i].DestoryEffect();
        }
    }
}





/// <summary>
/// 武技场加速招兵
/// </summary>
public class G_SoldierEmploySpeedUp : GuideFlow {

    private M_SoldierEmploySpeedUp _mark;
    public G_SoldierEmploySpeedUp(int mid, string str)
        : base(mid, str) {

    }
    public override void Create() {
        _mark = new M_SoldierEmploySpeedUp();
        MissionUtils.AddNewMark(_mark);
        _mainFunc = delegate() {
            OnFinish();
        };
    }

    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);
        // Two tags are cleared, 1014 and 1024, and either may hold several effects.
        List<EffectDialogClickableSquare> effects =
            EffectManager.FindEffects<EffectDialogClickableSquare>(1014);
        for (int i = 0; i < effects.Count; i++) {
            effects[i].DestroyEffect();
        }
        List<EffectDialogClickableSquare> effects2 =
           EffectManager.FindEffects<EffectDialogClickableSquare>(1024);
        for (int i = 0; i < effects2.Count; i++) {
            effects2[i].DestroyEffect();
        }
    }
}



/// <summary>
/// 直接关闭当前界面
/// </summary>
public class G_DoCloseAllDialog : GuideFlow {

    public G_DoCloseAllDialog(int mid,string str):base(mid,str){
    }

    public override void Create() {
        // Calls CloseAllDialog and finishes at once, with no check of what was open.
        _mainFunc = delegate() {
            DialogManager.CloseAllDialog();
            OnFinish();
        };
    }
}


/// <summary>
/// 设置本次叛军出战等级
/// </summary>
public class G_SetPirateSearchLv : GuideFlow {
    private int _lv;
    private M_AtkPirate _mark;
    public G_SetPirateSearchLv(int mid, string str)
        : base(mid, str) {
            _lv=Convert.ToInt32( _rawParams[1]);
    }

    /// <summary>
    /// Create adds the attack mark and calls SetCheckExUI, but the search level is set only when
    /// _mainFunc runs.
    /// </summary>
    public override void Create() {

        _mark = new M_AtkPirate(_lv);
        MissionUtils.AddNewMark(_mark);

        WorldTrigger.Inst.SetCheckExUI();

        _mainFunc = delegate() {
            Uinfo.Instance.MapSearch.SetTargetPirateLv(_lv);
            OnFinish();
        };
    }

    /// <summary>
    /// Resets the target pirate level to 0 and then calls SetCheckExUI again, so that call follows
    /// the level change both when the step starts and after teardown.
    /// </summary>
    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark( _mark);
        Uinfo.Instance.MapSearch.SetTargetPirateLv(0);
        WorldTrigger.Inst.SetCheckExUI();
    }

   
}


/// <summary>
/// 城内升级建筑到指定等级
/// </summary>
public class G_UpgradeBuilding : GuideFlow {
    private List<int> _buildingPos;
    private int _lv;

    private M_UpgradeBuildings _mark;

    public G_UpgradeBuilding(int mid, string str)
        : base(mid, str) {
        // Field 1 is the required level, and fields 2 onward are any number of building positions.
        // For example, values 5, 3 and 7 at indexes 1 to 3 give _lv 5 and positions 3 and 7. A
        // string with only two fields gives an empty list.
        _buildingPos = new List<int>();
        _lv = Convert.ToInt32(_rawParams[1]);
        for (int i = 2; i < _rawParams.Length; i++) {
            _buildingPos.Add(Convert.ToInt32(_rawParams[i]));
        }
    }
    public override void Create() {
        _mark = new M_UpgradeBuildings(_buildingPos, _lv);
        MissionUtils.AddNewMark(_mark);
        // Positions already at or above _lv lose their clickable effect at once, so no effect
        // stays on a building that already meets the target.
        for (int i = 0; i < _buildingPos.Count; i++) {
            int pos = _buildingPos[i];
            //指定建筑已达到要求等级
            if (Uinfo.Instance.Building.GetBuildingLv(pos) >= _lv) {
                _BuildingManager.Instance.RemoveClickableEffect(pos);
            }
        }
        _mainFunc = delegate() {
            OnFinish();
        };
    }

    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);
    }
}


/// <summary>
/// 阅读指定类型邮件
/// </summary>
public class G_ReadMail : GuideFlow {
    private int _mailType;
    private M_ReadMail _mark;
    public G_ReadMail(int mid, string str)
        : base(mid, str) {
        _mailType = Convert.ToInt32(_rawParams[1]);
    }
    public override void Create() {
        _mark = new M_ReadMail(_mailType);
        MissionUtils.AddNewMark(_mark);
        _mainFunc = delegate() {
            OnFinish();
        };
    }

    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);
        // Every dialog clickable tagged 1020 is destroyed.
        List<EffectDialogClickable> effects =
            EffectManager.FindEffects<EffectDialogClickable>(1020);
        for (int i = 0; i < effects.Count; i++) {
            effects[i].DestoryEffect();
        }
    }
}

/// <summary>
/// 关闭当前界面
/// </summary>
public class G_CloseDialogManually : GuideFlow {

    public G_CloseDialogManually(int mid,string str):base(mid,str){
    }

    public override void Create() {
        _mainFunc = delegate() {
            // With no dialog shown the step finishes at once. Otherwise each shown dialog that has
            // a close button gets a clickable effect tagged 1021. Clicking one destroys that
            // effect and finishes only if no dialog is still shown.
            List<Dialog> dialogs = DialogManager.GetShownDialogList();
            if (dialogs.Count == 0) {
                OnFinish();
                return;
            }
            for (int i = 0; i < dialogs.Count; i++) {
                Dialog dia = dialogs[i];
                if (dia.BtnClose != null) {
                    EffectDialogClickable effect = EffectManager.FindEffect<EffectDialogClickable>(dia.BtnClose.transform, 1021);

                    // Reusing an effect already on the button keeps a single 1021 effect per close
                    // button.
                    if (effect == null) {
                        effect = new EffectDialogClickable(dia.BtnClose.transform, 1021);
                    }

                    effect.SetClickCallback(delegate() {
                        effect.DestoryEffect();
                        // The count is checked inside each click callback. If one of two open
                        // dialogs is closed, the count is 1 and the step waits for another close
                        // click.
                        if (DialogManager.GetShownDialogList().Count == 0) {
                            OnFinish();
                        } 
                    });
                }
                        
            }
        };
    }
}

/// <summary>
/// 城内升级指定位置的建筑至下一级
/// </summary>
public class G_UpgradeSameBuilding : GuideFlow {
    private int _buildingPos;
    private M_UpgradeSameBuilding _mark;
    public G_UpgradeSameBuilding(int mid, string str)
        : base(mid, str) {
        // _rawParams[1] is the single building position passed to M_UpgradeSameBuilding.
        _buildingPos = Convert.ToInt32(_rawParams[1]);
    }
    public override void Create() {
        _mark = new M_UpgradeSameBuilding(_buildingPos);
        MissionUtils.AddNewMark(_mark);
        _mainFunc = delegate() {
            OnFinish();
        };
    }

    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);
        // Clears the rect clickables tagged 1018 and the square clickables tagged 1023.
        List<EffectDialogClickableRect> effects =
            EffectManager.FindEffects<EffectDialogClickableRect>(1018);
        for (int i = 0; i < effects.Count; i++) {
            effects[i].DestroyEffect();
        }
        List<EffectDialogClickableSquare> effects2 =
            EffectManager.FindEffects<EffectDialogClickableSquare>(1023);
        for (int i = 0; i < effects2.Count; i++) {
            effects2[i].DestroyEffect();
        }
    }
}


/// <summary>
/// 分支任务-不制定目标
/// </summary>
public class G_BranchMission : GuideFlow {
  
    private M_BranchMision _mark;
    public G_BranchMission(int mid, string str)
        : base(mid, str) {

    }
    public override void Create() {
        _mark = new M_BranchMision();
        MissionUtils.AddNewMark(_mark);
        _mainFunc = delegate() {
            OnFinish();
        };
    }

    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);
        // Every rect clickable tagged 1022 is destroyed.
        List<EffectDialogClickableRect> effects =
            EffectManager.FindEffects<EffectDialogClickableRect>(1022);
        for (int i = 0; i < effects.Count; i++) {
            effects[i].DestroyEffect();
        }
    
    }
}

/// <summary>
/// 直接收取资源仓库资源
/// </summary>
public class G_CollectResource : GuideFlow {

    private M_CollectResource _mark;

    public G_CollectResource(int mid, string str)
        : base(mid, str) {

    }
    public override void Create() {
        _mark = new M_CollectResource();
        MissionUtils.AddNewMark(_mark);
        _mainFunc = delegate() {
            OnFinish();
        };
    }

    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);
        // Only the single effect found for tag 1027 is destroyed, if there is one.
        EffectDialogClickableRect effect = EffectManager.FindEffectByTag<EffectDialogClickableRect>(1027);
        if (effect != null) {
            effect.DestroyEffect();
        }
    }
}


public class G_HarvestTech : GuideFlow{
    private int _tid;
    private M_HarvestTech _mark;
    public G_HarvestTech(int mid,string str): base(mid,str){
        // _rawParams[1] is the id passed to M_HarvestTech.
        _tid=Convert.ToInt32(_rawParams[1]);
    }
    public override void Create() {
        _mark = new M_HarvestTech(_tid); 
        MissionUtils.AddNewMark(_mark);
        _mainFunc = delegate() {
            OnFinish();
        };
    }

    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);
        List<EffectDialogClickableSquare> effects =
            EffectManager.FindEffects<EffectDialogClickableSquare>(1028);
        for (int i = 0; i < effects.Count; i++) {
            effects[i].DestroyEffect();
        }
    }
}

/// <summary>
/// 加速建筑建造
/// </summary>
public class G_BuidlingSpeedUp :GuideFlow{
    private int _buildingPos;
    private int _type;
    private M_SpeedUpBuilding _mark;
    /// <summary>
    /// Position and type are both required fields, so a string with fewer than three fields throws
    /// IndexOutOfRangeException here.
    /// </summary>
    public G_BuidlingSpeedUp(int mid,string str):base(mid,str){
        _buildingPos= Convert.ToInt32(_rawParams[1]);
        _type=Convert.ToInt32(_rawParams[2]);
    }
    public override void Create() {
        _mark = new M_SpeedUpBuilding(_buildingPos, _type);
        MissionUtils.AddNewMark(_mark);
        _mainFunc = delegate() {
            OnFinish();
        };
    }

    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);
        // Tags 1030 and 1031 are checked independently, so either can be missing without affecting
        // the other.
        EffectDialogClickableRect effect = EffectManager.FindEffectByTag<EffectDialogClickableRect>(1030);
        if (effect != null) {
            effect.DestroyEffect();
        }

        EffectDialogClickableRect effect2 = EffectManager.FindEffectByTag<EffectDialogClickableRect>(1031);
        if (effect2 != null) {
            effect2.DestroyEffect();
        }

    }
}

/// <summary>
/// 改装引导高亮
/// </summary>
public class G_ModifyShip : GuideFlow {
    private int _shipid;
    private int _model;
    private int _star;
    private M_ModifyShip _mark;

    public G_ModifyShip(int mid, string str)
        : base(mid, str) {
        // All three fields are required and are passed to M_ModifyShip in this order.
        _shipid =Convert.ToInt32(_rawParams[1]);
        _model = Convert.ToInt32(_rawParams[2]);
        _star = Convert.ToInt32(_rawParams[3]);
       
    }
    public override void Create() {
        _mark = new M_ModifyShip(_shipid, _model, _star);
        MissionUtils.AddNewMark(_mark);
        _mainFunc = delegate() {
            OnFinish();
        };
    }

    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);
        //船只改装 船只选择
        EffectDialogClickableRect effect = EffectManager.FindEffectByTag<EffectDialogClickableRect>(1013);
        if (effect != null) {
            effect.DestroyEffect();
        }
        //船只改装 改装按钮
        EffectDialogClickableRect effect2 = EffectManager.FindEffectByTag<EffectDialogClickableRect>(1034);
        if (effect2 != null) {
            effect2.DestroyEffect();
        }
        //船只改装 确认改装
        EffectDialogClickableRect effect3 = EffectManager.FindEffectByTag<EffectDialogClickableRect>(1037);
        if (effect3 != null) {
            effect3.DestroyEffect();
        }
       
    }
}


public class G_UnlockTaskBar : GuideFlow {
    public G_UnlockTaskBar(int mid, string str)
        : base(mid, str) {
    }

    public override void Create() {
        // OnFinish is handed to ShowMain as a callback, so the step finishes only when that call
        // invokes it.
        _mainFunc = delegate() {
            _ShipPreUnlock.Instance.ShowMain(OnFinish);
        };
    }
}

/// <summary>
/// 坞修指定船只指定类型
/// </summary>
public class G_UpgradeShipLevel : GuideFlow {
    private int _shipId;
    private int _type;
    private M_UpgradeShipLevel _mark;

    public G_UpgradeShipLevel(int mid, string str)
        : base(mid, str) {
        _shipId = Convert.ToInt32(_rawParams[1]);
        _type = Convert.ToInt32(_rawParams[2]);
    }

    public override void Create() {
        _mark = new M_UpgradeShipLevel(_shipId, _type);
        MissionUtils.AddNewMark(_mark);
        _mainFunc = delegate() {
            OnFinish();
        };
    }

    public override void Delete() {
        base.Delete();
        MissionUtils.RemoveMark(_mark);

        // Tags 1035 and 1036 are each destroyed if found, independently of each other.
        EffectDialogClickableRect effect = EffectManager.FindEffectByTag<EffectDialogClickableRect>(1035);
        if (effect != null) {
            effect.DestroyEffect();
        }

        EffectDialogClickableRect effect2 = EffectManager.FindEffectByTag<EffectDialogClickableRect>(1036);
        if (effect2 != null) {
            effect2.DestroyEffect();
        }
    }
}

public class G_OpenQuickMissionList : GuideFlow {
    public G_OpenQuickMissionList(int mid, string str)
        : base(mid, str) {
    }

    public override void Create() {
        _mainFunc = delegate() {
            // Opens the tip and finishes at once, unlike G_RemindTask, which waits for a callback.
            _ShipPreUnlock.Instance.OpenTip();
            OnFinish();
        };
    }
}


/// <summary>
/// 同时切换至城内或出航
/// </summary>
public class G_EnterScene2 : GuideFlow {
    private int _type;

    public G_EnterScene2(int mid, string str) 
        : base(mid, str) {
        _type = Convert.ToInt32(_rawParams[1]);
    }

    public override void Create() {
        _GameSceneManager gm = _GameSceneManager.Instance;
        // Switches scene only when not already there and finishes in the same call, with no server
        // message and no wait for the switch, unlike G_EnterScene. A _type other than 1 or 2 never
        // finishes.
        _mainFunc = delegate() {
            
            if (_type == 1) {
                if (gm.CurrentScene.Name != "World") {
                    gm.SwitchScene("World");
                } 
                OnFinish();
            } else if (_type == 2) {
                if (gm.CurrentScene.Name != "City") {
                    gm.SwitchScene("City");  
                } 
                OnFinish();
            }
        };
    }
}



public class G_OpenActivity : GuideFlow {
    private int _aid;
    public G_OpenActivity(int mid , string str)
        :base(mid, str){
        _aid = Convert.ToInt32(_rawParams[1]);
    }

    public override void Create() {
        _mainFunc = delegate() {
            // The activity id from _rawParams[1] goes to OnShow on the shown activity dialog
            // before the step finishes.
            DialogManager.Show<_D_Activity>().OnShow(_aid);
            OnFinish();
        };
    }
}


public class G_RemindTask : GuideFlow {
    public G_RemindTask(int mid, string str)
        : base(mid, str) {
    }
    public override void Create() {
        _mainFunc = delegate() {
            // Finishing is handed to ShowClickEffect as a callback instead of happening here.
            _ShipPreUnlock.Instance.ShowClickEffect(OnFinish);
        };
    }
}

/// <summary>
/// Object whose DoRemove passes itself to MissionUtils.RemoveMark.
/// </summary>
public class IntermediaData{
    public void DoRemove(){
        MissionUtils.RemoveMark(this);
    }
}
