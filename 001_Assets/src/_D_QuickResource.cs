/*
 * Lets the player buy metal, crystal or energy packs across three tabs while showing the current
 * amounts of all three resources. OnCreate registers each tab with its button, fills the counters,
 * caches the numbers and then listens to UpdateResInfo. On each update, Refresh compares the new
 * values with the cached ones, animates only the counters that changed and caches the new values.
 * ShowTabView and CloseTabView replace the base styling: they swap the tab button's sprite and
 * text colour and toggle the tab's GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 功  能： 快速获取资源对话框 
/// </summary>
public class _D_QuickResource : DialogWithTabs
{
    /// <summary>
    /// Last amounts shown, or -1 until InitUI reads the real values. Refresh compares against these
    /// to find which resources changed.
    /// </summary>
    long _tempMetal = -1;
    long _tempCrystal = -1;
    long _tempEnergy = -1;

    Button[] _tabBtns;
    _QuickResTab[] _quickResTab;
    Text _textNum1, _textNum2, _textNum3;

    protected override void InitRef()
    {
        _tabBtns = new Button[] { UI.Button("Btn_Tab1"), UI.Button("Btn_Tab2"), UI.Button("Btn_Tab3") };
        _quickResTab = new _QuickResTab[] {
            transform.Find("Main/Tab_1").gameObject.AddBehaviour<_QuickResTab>(),
            transform.Find("Main/Tab_2").gameObject.AddBehaviour<_QuickResTab>(),
            transform.Find("Main/Tab_3").gameObject.AddBehaviour<_QuickResTab>()
        };
        // Each tab is set up with its resource's 1W, 5W and 30W packs.
        _quickResTab[0].Init((int)ItemId.QuickBuyResMetal1W, (int)ItemId.QuickBuyResMetal5W, (int)ItemId.QuickBuyResMetal30W);
        _quickResTab[1].Init((int)ItemId.QuickBuyResCrystal1W, (int)ItemId.QuickBuyResCrystal5W, (int)ItemId.QuickBuyResCrystal30W);
        _quickResTab[2].Init((int)ItemId.QuickBuyResEnergy1W, (int)ItemId.QuickBuyResEnergy5W, (int)ItemId.QuickBuyResEnergy30W);

        _textNum1 = UI.Text("Text_Num1");
        _textNum2 = UI.Text("Text_Num2");
        _textNum3 = UI.Text("Text_Num3");
    }

    protected override void OnCreate()
    {
        base.OnCreate();
        // The three tabs match the three buttons and tab objects built in InitRef.
        for (int i = 0; i < 3; ++i)
            RegisterTab(_quickResTab[i], _tabBtns[i]);

        // Caches the current amounts before the listener is added, so the first update animates
        // from the real starting values rather than -1.
        InitUI();

        // The event payload is ignored; Refresh reads Uinfo directly.
        EventCenter.Instance.UpdateResInfo.AddListener((P_ResInfo info) =>
            {
                Refresh();
            });
    }

    public override void ShowTabView(ITabView tabView)
    {
        int index = tabView.TabIndex;
        // A selected tab gets the btn_83 sprite and pale yellow text (blue channel 136/255).
        tabBtns[index].image.sprite = JDResources.Load<Sprite>("Button/btn_83");
        tabBtns[index].GetComponentInChildren<Text>().color = new Color(1f, 1f, 136f/255f);

        TabViewBase view = tabView as TabViewBase;
        view.transform.gameObject.SetActive(true);
    }
    public override void CloseTabView(ITabView tabView)
    {
        int index = tabView.TabIndex;
        // An unselected tab returns to the btn_84 sprite and white text.
        tabBtns[index].image.sprite = JDResources.Load<Sprite>("Button/btn_84");
        tabBtns[index].GetComponentInChildren<Text>().color = Color.white;

        TabViewBase view = tabView as TabViewBase;
        view.transform.gameObject.SetActive(false);
    }

    public void OnShow(int tabIndex = -1)
    {
        if (tabIndex == -1)
            SwitchTab(0);
        else
            SwitchTab(tabIndex);
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    private void InitUI()
    {
        P_ResInfo info = Uinfo.Instance.Res.Info;
        this._textNum1.text = GLobal.NumFormat(info.num_metal);
        this._textNum2.text = GLobal.NumFormat(info.num_crystal);
        this._textNum3.text = GLobal.NumFormat(info.num_energy);

        _tempMetal = info.num_metal;
        _tempCrystal = info.num_crystal;
        _tempEnergy = info.num_energy;
    }

    private void Refresh()
    {
        P_ResInfo info = Uinfo.Instance.Res.Info;
        // For example, with metal cached at 1000 and now 1500, only the metal counter animates;
        // unchanged counters are left alone.
        if (_tempMetal != info.num_metal)
        {
            DoEffectAddNum(this._textNum1, _tempMetal, info.num_metal);
        }
        if (_tempCrystal != info.num_crystal)
        {
            DoEffectAddNum(this._textNum2, _tempCrystal, info.num_crystal);
        }
        if (_tempEnergy != info.num_energy)
        {
            DoEffectAddNum(this._textNum3, _tempEnergy, info.num_energy);
        }

        _tempMetal = info.num_metal;
        _tempCrystal = info.num_crystal;
        _tempEnergy = info.num_energy;
    }

    /// <summary>
    /// Pops the label to 1.5x over 0.2 s and back over 0.3 s, while counting its text from
    /// originNum to nowNum over 0.5 s. originNum is a captured local, so the tween setter updates
    /// it and the label shows each intermediate value.
    /// </summary>
    private void DoEffectAddNum(Text text, long originNum, long nowNum)
    {
        // Pauses running tweens on this label before the new pop starts.
        text.transform.DOPause();
        text.transform.DOScale(new Vector3(1.5f, 1.5f, 0f), .2f).OnComplete(() =>
        {
            text.transform.DOScale(new Vector3(1f, 1f, 0f), .3f);
        });
        DOTween.To(() => originNum, (x) => {
            originNum = x;
            text.text = GLobal.NumFormat(originNum);
        }, nowNum, .5f);
    }
}
