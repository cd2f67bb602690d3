/*
 * Shows what the next military rank costs and lets the player promote. InitUI reads the player's
 * rank config and builds two parallel lists, _itemIds and _itemSums, from the next rank's
 * need_face amount (as id 18) and its parsed need_item list, then fills up to six requirement
 * rows. UpdateHaveUIByIndex compares each held amount with its demand and clears _getCondition
 * when one falls short. Item, honor and resource events re-run only the held-count pass, while an
 * office change rebuilds everything. The promote button either opens a shortcut for the first
 * shortfall or sends doOfficeLvUp and, on success, deducts the costs locally and raises the rank.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class _Dialog_MilitaryRank : Dialog
{
    private Image _icon ;
    private Text _nextHornorText ;
    private Text _privilegeText ;
    private Text _curHornorText ;

    private GameObject[] _itemGo ;
    private Image[] _demandIcons ;
    private Image[] _iconBacks;
    private Text[] _typeText ;
    private Text[] _demandCount ;
    private Text[] _hasCount ;
    private Button[] _addBtn ;
    private Button _promotBtn ;

    private Color _enoughColor ;
    private Color _notEnoughColor ;

    private cfg_lv_office _office;

    /// <summary>
    /// Requirement ids, index-aligned with _itemSums; once InitUI fills them, index 0 is id 18.
    /// </summary>
    private List<int> _itemIds = new List<int>();
    private List<int> _itemSums= new List<int>();
    P_Item[] _items;
    /// <summary>
    /// True when every displayed requirement is met; it is set to true before each row pass and
    /// cleared by any short row.
    /// </summary>
    bool _getCondition = true;

    #region implemented abstract members of Dialog
    public override bool IsFullScreen ()
    {
        return false;
    }
    protected override void OnCreate ()
    {
        InitData ();

        InitListener ();
    }
    public void OnShow(){
        InitData ();
        InitUI ();
    }
    void InitData(){
        _office = Cfg.Office.GetOfficeData (Uinfo.Instance.Player.Info.uoffice_lv);
    }
    /// <summary>
    /// Item, honor and resource changes only refresh the held counts, and the resource payload is
    /// discarded. An office level change rebuilds the requirement lists through InitUI.
    /// </summary>
    void InitListener(){
        _promotBtn.onClick.AddListener (OnClickPromotBtn);

        EventCenter.Instance.UpdatePlayerItem.AddListener (UpdateHaveUI);
        EventCenter.Instance.UpdatePlayerHonor.AddListener (UpdateHaveUI);
        EventCenter.Instance.UpdateResInfo.AddListener ((P_ResInfo data) => {
            UpdateHaveUI();
        });

        EventCenter.Instance.UpdatePlayerOffice.AddListener (InitUI);
    }
    void InitUI(){

        _itemIds.Clear();
        _itemSums.Clear();
        _office = Cfg.Office.GetOfficeData (Uinfo.Instance.Player.Info.uoffice_lv);
        _curHornorText.text =   string.Format(Lang.Get("当前军衔：{0}"),_office.office_name);
        // Past the top level, only the current-rank label is updated; the icon, next-rank text and
        // rows keep what they showed before.
        if(_office.office_lv>Cfg.Office.GetMaxLv())
            return;
        _icon.sprite = Cfg.Office.GetOfficeSprite(_office.office_lv);
        cfg_lv_office _nextOffice = Cfg.Office.GetOfficeData(_office.office_lv+1);
        
        _nextHornorText.text = string.Format(Lang.Get("下一级：{0}"),_nextOffice.office_name);
        // office_desc is used as a format string after the fixed prefix, with att_mod as {0}; e.g.
        // a description "+{0}%" with att_mod 5 shows +5%.
        _privilegeText.text = string.Format(Lang.Get("军衔加成：")+_nextOffice.office_desc,_nextOffice.att_mod);

        _items = GlobalUtils.ParseItem(_nextOffice.need_item);

        // Id 18 is read and changed through the player's uface and AddHonor, never the bag. Its
        // amount comes from need_face, and int.Parse throws if that is not a whole number.
        _itemIds.Add(18);
        _itemSums.Add(int.Parse(_nextOffice.need_face));

        for (int i = 0; i < _items.Length; i++) {
            _itemIds.Add(_items[i].id);
            _itemSums.Add(_items[i].count);
        }
        _getCondition = true;
        // Six rows exist (see InitRef), so with id 18 first, up to five parsed items are shown,
        // and a requirement past the sixth gets no row. Unused rows are hidden.
        for(int i=0;i<6;i++){
            if(i<_itemIds.Count){
                _typeText[i].text = Cfg.Item.GetItemName(_itemIds[i]);
                _demandIcons[i].sprite = Cfg.Item.GetItemIcon(_itemIds[i]);
                _iconBacks[i].sprite = Cfg.Item.GetItemQuaIconByMid(_itemIds[i]);
                _demandCount[i].text = _itemSums [i]+"";
                UpdateHaveUIByIndex(i);
                _itemGo[i].SetActive(true);
            }else{
                _itemGo[i].SetActive(false);
            }
        }

    }
    /// <summary>
    /// Recomputes held counts for the current lists without reloading the config, so it depends on
    /// InitUI having filled them.
    /// </summary>
    void UpdateHaveUI(){
        _getCondition = true;
        for(int i=0;i<6;i++){
            if(i<_itemIds.Count)
                UpdateHaveUIByIndex(i);
        }
    }
    /// <summary>
    /// The held amount comes from uface for id 18, from resources when DataItem.IsRes accepts the
    /// id, and from the bag otherwise. Example: a demand of 500 with 320 held shows 320 in
    /// _notEnoughColor and clears _getCondition, while 500 or more shows it in _enoughColor and
    /// hides the add button.
    /// </summary>
    void UpdateHaveUIByIndex(int index){
        // The flag is reset by the callers before their row pass, so each call only clears it.
        int id =  _itemIds[index];
        int demandCount = _itemSums [index];
        long haveCount=0;
        if (id == 18) {
            haveCount = Uinfo.Instance.Player.Info.uface;
        }else if(DataItem.IsRes (id)){
            haveCount = Uinfo.Instance.Res.GetResNum ((ResType)id);
        }else{
            haveCount = Uinfo.Instance.Bag.GetItemCount (id);
        }
        _hasCount[index].text = haveCount+"";
        if (haveCount >= demandCount) {
            _hasCount [index].color = _enoughColor;
            _addBtn [index].gameObject.SetActive (false);
        }else{
            _getCondition = false;
            _hasCount [index].color = _notEnoughColor;
            // The add button appears only for id 18, resources and ids 1001 to 1999. The lambda
            // captures this row's id, so each refresh rebinds the button to the row's current
            // requirement.
            if (id == 18 || DataItem.IsRes(id) || (id>1000 && id<2000)){
                _addBtn [index].gameObject.SetActive (true);
                _addBtn [index].onClick.SetListener (()=>{
                    Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 9, 1f, 0f, 1f, true);
                    OnClickAddBtn (id);
                });
            } else{
                _addBtn [index].gameObject.SetActive (false);
            }
        }
    }
    /// <summary>
    /// Uses the same source selection as UpdateHaveUIByIndex, but returns the value without
    /// touching the UI.
    /// </summary>
    long GetHaveCount(int id){
        if (id == 18)
            return Uinfo.Instance.Player.Info.uface;
        if (DataItem.IsRes (id))
            return Uinfo.Instance.Res.GetResNum ((ResType)id);
        return Uinfo.Instance.Bag.GetItemCount (id);
    }
    void OnClickPromotBtn(){
        // When short, this opens a shortcut for the first row whose held count is below demand,
        // then returns without sending the request.
        if (!_getCondition) {
            // Resources are checked before id 18 here, and any other short id goes to the
            // quick-get dialog with its demanded amount.
            for(int i = 0; i < _itemIds.Count; i++) {
                if(GetHaveCount(_itemIds[i]) < _itemSums[i]) {
                    if(DataItem.IsRes(_itemIds[i])) {
                        DialogManager.Show<_D_JumpConfirm>().DoRes((ResType)_itemIds[i]);
                        return;
                    } else if(_itemIds[i] == 18) {
                        DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Exploit,null);
                        return;
                    } else {
                        DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(_itemIds[i], _itemSums[i]);
                        return;
                    }
                }
            }
            return;
        }
		// The level-up is applied only in the server's reply. Consume deducts using the lists as
		// they are at that moment, and then the local rank is raised. ShipAttributeChanged is
		// broadcast only once the ship yard refresh completes.
		Rpc.SendWithTouchBlocking<P_None>("doOfficeLvUp", null, delegate(P_None data) {
			Consume();
			Uinfo.Instance.Player.UpgradeOfficeLv();
			MessageManager.Show(Lang.Get("恭喜指挥官提升到{0}"),_curHornorText.text);

			Uinfo.Instance.ShipYard.Refresh(delegate {
				EventCenter.Instance.ShipAttributeChanged.Broadcast();
			});
			Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 43, 1f, 0f, 1f, true);
		});
    }
    /// <summary>
    /// Deducts each requirement by adding its negative amount through the same channel used to read
    /// it; e.g. id 18 with 500 goes through AddHonor(-500).
    /// </summary>
    void Consume(){
        for (int i = 0; i < _itemIds.Count; i++) {
            int id = _itemIds [i];
            if(id == 18){
                Uinfo.Instance.Player.AddHonor(-_itemSums[i]);
            }else if(DataItem.IsRes(id)){
                Uinfo.Instance.Res.AddRes((ResType)id,-_itemSums[i]);
            }else{
                Uinfo.Instance.AddItem(id,-_itemSums[i]);
            }

        }
    }

    /// <summary>
    /// If the id appears in more than one row, the last row's amount wins, and an id not in the
    /// lists leaves maxCount at 0. Resources go to DoRes, ids 1001 to 1999 go to the quick-get
    /// dialog with the demanded amount, and anything else, id 18 included, goes to the exploit
    /// jump.
    /// </summary>
    void OnClickAddBtn(int itemId){
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 9, 1f, 0f, 1f, true);
        int maxCount = 0;
        for (int i = 0, len = _itemIds.Count; i < len; i++) {
            if (_itemIds [i] == itemId) {
                maxCount = _itemSums[i];
            }
        }
        if (DataItem.IsRes(itemId)) {
            DialogManager.Show<_D_JumpConfirm>().DoRes((ResType)itemId);
        }else if(itemId>1000 && itemId<2000){
            DialogManager.Show<_D_QuickGetProp>().OnShowDrawing(itemId,maxCount);
        }else {
            DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Exploit,null);
        }
    }

    /// <summary>
    /// Every row array is built in Item_01 to Item_06 order, so one index addresses the same row
    /// across all of them, which is what InitUI and UpdateHaveUIByIndex rely on.
    /// </summary>
    protected override void InitRef ()
    {
        _icon = transform.Find<Image> (  "ScaleRoot/TopCotent/icon/Icon" ,true);
        _nextHornorText = transform.Find<Text> ( "ScaleRoot/TopCotent/NextText",true);
        _privilegeText = transform.Find<Text> ( "ScaleRoot/TopCotent/PriviText",true);
        _curHornorText = transform.Find<Text> ( "ScaleRoot/TopCotent/CurText"  ,true);
        _itemGo =new GameObject[]{
            transform.Find("ScaleRoot/MiddleContent/Item_01").gameObject,
            transform.Find("ScaleRoot/MiddleContent/Item_02").gameObject,
            transform.Find("ScaleRoot/MiddleContent/Item_03").gameObject,
            transform.Find("ScaleRoot/MiddleContent/Item_04").gameObject,
            transform.Find("ScaleRoot/MiddleContent/Item_05").gameObject,
            transform.Find("ScaleRoot/MiddleContent/Item_06").gameObject,
        };

        _demandIcons  = new Image[]{
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_01/Icon/Icon_01",true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_02/Icon/Icon_01",true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_03/Icon/Icon_01",true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_04/Icon/Icon_01",true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_05/Icon/Icon_01",true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_06/Icon/Icon_01",true),
        };
         _iconBacks = new Image[]{
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_01/Icon/Images",true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_02/Icon/Images",true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_03/Icon/Images",true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_04/Icon/Images",true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_05/Icon/Images",true),
            transform.Find<Image>("ScaleRoot/MiddleContent/Item_06/Icon/Images",true),
        };
        _typeText    = new Text[]{
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_01/NameText_01",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_02/NameText_02",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_03/NameText_03",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_04/NameText_04",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_05/NameText_05",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_06/NameText_06",true),
        };
        _demandCount = new Text[]{
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_01/DemandText_01",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_02/DemandText_02",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_03/DemandText_03",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_04/DemandText_04",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_05/DemandText_05",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_06/DemandText_06",true),
        };
        _hasCount = new Text[]{
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_01/HaveText_01",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_02/HaveText_02",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_03/HaveText_03",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_04/HaveText_04",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_05/HaveText_05",true),
            transform.Find<Text>("ScaleRoot/MiddleContent/Item_06/HaveText_06",true),
        };
        _addBtn = new Button[]{
            transform.Find<Button>("ScaleRoot/MiddleContent/Item_01/Button_01",true),
            transform.Find<Button>("ScaleRoot/MiddleContent/Item_02/Button_02",true),
            transform.Find<Button>("ScaleRoot/MiddleContent/Item_03/Button_03",true),
            transform.Find<Button>("ScaleRoot/MiddleContent/Item_04/Button_04",true),
            transform.Find<Button>("ScaleRoot/MiddleContent/Item_05/Button_05",true),
            transform.Find<Button>("ScaleRoot/MiddleContent/Item_06/Button_06",true),
        };
        _promotBtn = transform.Find<Button> ( "ScaleRoot/Button" ,true);
        // Met demands are shown in green; the shortfall red channel is 218 out of 255, about
        // 0.855.
        _enoughColor = new Color(0,1,0.2f);
        _notEnoughColor = new Color(218/255.0f , 0 , 0 );
    }
    #endregion
}
