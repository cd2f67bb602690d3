/*
 * Shows the aid package for rebuilding the player's base and lets the player claim it. OnShow
 * closes at once when no rebuild is pending. Otherwise RefreshUi picks the title and text by
 * rebuild type and lists each reward in the ListView created in InitRef.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections.Generic;

public class _D_BaseRebuild : Dialog {
    
    Text _contentText;
    Text _titleText;
    Button _getBtn;
    Button _maskBtn;

    ListView _listView;

    Transform _root;

    #region Dialog impl
    public override bool IsFullScreen() {
        return false;
    }

    public override bool NeedBlurBackground() {
        return false;
    }

    /// <summary>
    /// Returns true, so this dialog reports that it should be skipped when all dialogs are closed.
    /// </summary>
    public override bool SkipWhenCloseAll() {
        return true;
    }

    protected override void OnCreate() {
        InitListener();
    }
    #endregion


    public void OnShow() {
        if(Uinfo.Instance.BaseRebuild.GetBaseRebuildCount() <= 0) {
            Close(); 
            return;
        }
       RefreshUi();
    }

    public void RefreshUi() {
        // Clearing first keeps repeated refreshes from stacking duplicate reward rows.
        _listView.Clear();
        _getBtn.gameObject.SetActive(true);
        int type = Uinfo.Instance.BaseRebuild.Info.type;
        // The player's state picks both the colour and the name inserted into the message.
        int playerState = Uinfo.Instance.Player.Info.ustate;
        switch(type) {
            case 1:
                _titleText.text = Lang.Get("基地重建");
                _contentText.text = string.Format(Lang.Get("指挥官，敌军成功攻破了我们的基地，<Color={0}>{1}</Color>准备了一些援助物资，来帮助我们重建家园！"), _ColorConfig.GetStateColor(playerState), GameText.GetStateName(playerState));
                break;
            case 2:
                _titleText.text = Lang.Get("高级基地重建");
                _contentText.text = string.Format(Lang.Get("指挥官，敌军攻破了我们的基地，<Color={0}>{1}</Color>为我们准备了一些高级援助物资，每次升级军港都能增加一次高级重建家园的权利。"), _ColorConfig.GetStateColor(playerState), GameText.GetStateName(playerState));
                break;
            default:
                // Any type other than 1 or 2 throws instead of showing a dialog with no title or
                // text.
                throw new Exception("Undefiend BaseRebuild type: " + type);
        }

        List<RewardItem> datas = Uinfo.Instance.BaseRebuild.RewardList;
        for(int i = 0; i < datas.Count; i++) {
            _listView.AddItem<_BaseRebuildItem>().Refresh(datas[i]);
        }
    }

    void InitListener() {
        _getBtn.onClick.SetListener(()=> {
            Uinfo.Instance.BaseRebuild.GetAward(() => {
                _getBtn.gameObject.SetActive(false);
                Close();
            });
        });

        // Tapping the background mask claims the award just as the button does, so dismissing the
        // dialog by tapping outside it also claims the award.
        _maskBtn.onClick.SetListener(()=> {
            Uinfo.Instance.BaseRebuild.GetAward(() => {
                _getBtn.gameObject.SetActive(false);
                Close();
            });
        });
    }

    protected override void InitRef() {
        _contentText = transform.Find<Text>("content/ContentText");
        _titleText = transform.Find<Text>("content/TittleText");
        _getBtn = transform.Find<Button>("content/Button");
        _maskBtn = transform.Find<Button>("Image");
        _root = transform.Find<Transform>("content/ScrollView");
        _listView = ListView.Create<_BaseRebuildItem>(_root);
    }
}
