/*
 * Fills the four content panels of the quick-get dialog for one item, with one class wrapping each
 * panel's transform. Each constructor looks up its child widgets once by path. OnCreate then reads
 * the item-way configuration to decide which acquisition rows are visible, which are locked behind
 * a commander level or map stage, and what each button does. Buttons either buy or use items in
 * place, or switch scene and open another dialog; most of them also run the stored callback and
 * close the dialog through its static instance. Most OnCreate methods store the item id and
 * callback before wiring listeners, because the listener lambdas read those fields when clicked.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Material panel with five rows: a direct purchase with premium currency, a material box to open,
/// the material factory, and two world-collection routes; it also keeps the owned/needed text in
/// step with the bag.
/// </summary>
public class QuickGetPropTab1
    {
        [Tooltip("需要的材料数量")] private Text _matNeedNum;
        [Tooltip("购买费用")] private Text _payMoney;
        [Tooltip("材料箱")] private Text _matBoxName;
        [Tooltip("材料箱描述")] private Text _materialDesc;
        [Tooltip("材料箱数量")] private Text _materialBoxCount;
        [Tooltip("购买")] private Button _quickBuy;
        [Tooltip("使用材料箱")] private Button _useMaterialBox;
        [Tooltip("材料箱")] private GameObject _materialBox;
        [Tooltip("材料箱移除动画")] private Transform _move;

        [Tooltip("材料工厂")] private Button _goFactory;
        [Tooltip("材料箱工厂描述")] private Text _factoryDesc;
        [Tooltip("材料工厂pfb")] private GameObject _factroy;
        private GameObject _factroyButton;
        private GameObject _factroyLimit;
        private Text _factroyLimitText;

        [Tooltip("前往海盗")] private Button _goPirates;
        [Tooltip("前往星体")] private Button _goStar;
        [Tooltip("海盗说明")] private Text _piratesLevel;
        [Tooltip("星体说明")] private Text _starLevel;
        [Tooltip("海盗图标")] private Image _piratesIcon;
        [Tooltip("星体图标")] private Image _starIcon;
        private GameObject _piratesButton;
        private GameObject _piratesLimit;
        private Text _piratesLimitText;
        private GameObject _starButton;
        private GameObject _starLimit;
        private Text _starLimitText; 
        private GameObject _pira;
        private GameObject _star;

        private int _itemId;
        private int _count;
        /// <summary>
        /// Number of material boxes held. It is read from the bag in Init, then decremented locally
        /// on each use rather than re-read, and RefreshCount uses it to decide when the box row
        /// slides away.
        /// </summary>
        private long _boxCount;
        private Action _callback;

        Transform transform;
        public QuickGetPropTab1(Transform trs)
        {
                transform = trs;
                //1
                _payMoney = transform.FindText("Scorll View/ViewPort/Content/01/TextPay", true);
                _quickBuy = transform.FindButton("Scorll View/ViewPort/Content/01/Button_QuickBuy", true);
                //2
                _matBoxName = transform.FindText("Scorll View/ViewPort/Content/02/Move/TextBoxName", true);
                _materialDesc = transform.FindText("Scorll View/ViewPort/Content/02/Move/TextBoxDesc", true);
                _materialBoxCount = transform.FindText("Scorll View/ViewPort/Content/02/Move/TextBoxCount", true);
                _useMaterialBox = transform.FindButton("Scorll View/ViewPort/Content/02/Move/ButtonUse", true);
                _materialBox = transform.Find<Transform>("Scorll View/ViewPort/Content/02", true).gameObject;
                //3
                _factroy = transform.Find<Transform>("Scorll View/ViewPort/Content/03", true).gameObject;
                //4
                _pira = transform.Find<Transform>("Scorll View/ViewPort/Content/04", true).gameObject;
                //5
                _star = transform.Find<Transform>("Scorll View/ViewPort/Content/05", true).gameObject;
                // This text is found under the panel's parent rather than the panel, so the panel
                // must stay a direct sibling of the Inf node; it is the same owned/needed text the
                // dialog itself updates.
                _matNeedNum = transform.parent.FindText("Inf/TextNeedNum", true);
                //Move
                _move = transform.Find<Transform>("Scorll View/ViewPort/Content/02/Move", true) ;
                //Factory
                _goFactory = transform.FindButton("Scorll View/ViewPort/Content/03/Button", true);
                _factoryDesc = transform.FindText("Scorll View/ViewPort/Content/03/TextDesc", true);
                _factroyButton = transform.Find<Transform>("Scorll View/ViewPort/Content/03/Button", true).gameObject;
                _factroyLimit = transform.Find<Transform>("Scorll View/ViewPort/Content/03/Level restrictions", true).gameObject;
                _factroyLimitText = transform.FindText("Scorll View/ViewPort/Content/03/Level restrictions/Text", true);
                //go
                _goPirates = transform.FindButton("Scorll View/ViewPort/Content/04/Button", true);
                _goStar = transform.FindButton("Scorll View/ViewPort/Content/05/Button", true);
                _piratesLevel = transform.FindText("Scorll View/ViewPort/Content/04/Text", true);
                _starLevel = transform.FindText("Scorll View/ViewPort/Content/05/Text", true);
                _piratesIcon = transform.Find<Image>("Scorll View/ViewPort/Content/04/ImageP/Image", true);
                _starIcon = transform.Find<Image>("Scorll View/ViewPort/Content/05/ImageP/Image", true);
                _piratesButton = transform.Find<Transform>("Scorll View/ViewPort/Content/04/Button", true).gameObject;
                _piratesLimit = transform.Find<Transform>("Scorll View/ViewPort/Content/04/Level restrictions", true).gameObject;
                _piratesLimitText = transform.FindText("Scorll View/ViewPort/Content/04/Level restrictions/Text", true);
                _starButton = transform.Find<Transform>("Scorll View/ViewPort/Content/05/Button", true).gameObject;
                _starLimit = transform.Find<Transform>("Scorll View/ViewPort/Content/05/Level restrictions", true).gameObject;
                _starLimitText = transform.FindText("Scorll View/ViewPort/Content/05/Level restrictions/Text", true);
        }

        /// <summary>
        /// The item id, required count and callback must be stored before Init and InitNew run,
        /// since both methods and the listeners they register read these fields.
        /// </summary>
        public void OnCreate(int itemID, int count,Action callback)
        {
            _itemId = itemID;
            _count = count;
            _callback = callback;
                Init();
                InitNew();
        }

                public void Init()
                {
	// The price is captured once here and reused by the buy listener, so a price change only shows
	// after OnCreate runs again.
	int price = Cfg.ShopItem.GetItemGoldPrice(_itemId);
	_payMoney.text = string.Format(Lang.Get("花费{0}氪金直接购买"), price);
	_quickBuy.SetListener(() =>
	{
		bool isOn;
		// A confirmation alert is shown when prompt setting 20 is on or the price is at least 200.
		// For example, a price of 150 with the setting off buys at once, while a price of 250
		// always asks first.
		if (Uinfo.Instance.Prompt.GetValue(20) || price >= 200)
		{
			int opcode = 20;
			isOn = Uinfo.Instance.Prompt.GetValue(opcode);
			_AlertYesNoWithPrompt alert = _AlertWithPrompt.YesNo(string.Format(Lang.Get("确定花费{0}氪晶购买{1}×1吗？"), price, Cfg.Item.GetItemName(_itemId)), price, isOn);
			alert.SetYesCallback(() =>
			{
				// The prompt choice from the alert is saved before the gold check, so it is kept
				// even when the purchase then fails.
				Uinfo.Instance.Prompt.SetPrompt(opcode, alert.setPrompt);
				if ((new ItemGold(price)).CheckWithFalseHandle())
				{
					alert.Close();
					// The alert is closed before the request in this branch and also in the else
					// branch. The reply is the amount spent, which is subtracted from gold, and
					// one unit is added to the local bag without re-reading it; RefreshCount may
					// then close the whole dialog if the need is met.
					Rpc.SendWithTouchBlocking<int>("buyItem", Json.ToJsonString(_itemId, 1), (data) =>
					{
						Uinfo.Instance.Player.AddGold(-data);
						Uinfo.Instance.AddItem(_itemId, 1);
						MessageManager.Show(Lang.Get("购买成功"));
						RefreshCount();
					});
				}
				else
				{
					alert.Close();
				}
			});
		}
		else
		{
			// Without confirmation, the same gold check and purchase request run directly from the
			// button click.
			if ((new ItemGold(price)).CheckWithFalseHandle())
			{
				Rpc.SendWithTouchBlocking<int>("buyItem", Json.ToJsonString(_itemId, 1), (data) =>
				{
					Uinfo.Instance.Player.AddGold(-data);
					Uinfo.Instance.AddItem(_itemId, 1);
					MessageManager.Show(Lang.Get("购买成功"));
					RefreshCount();
				});
			}
		}
	});

                // This way value holds the item id of a material box as a string; empty or "0"
                // means the item has no box and the row is hidden.
                string _way = Cfg.ItemWay.GetItemWay4(_itemId);
                if (!string.IsNullOrEmpty(_way) && !_way.Equals("0") && _materialBox != null)
                {
// int.Parse throws if the configured value is not an integer.
int _waynew1 = int.Parse(_way);
_boxCount = Uinfo.Instance.Bag.GetItemCount(_waynew1);
// The name colour comes from the quality of the item being sought, while the name, description and
// count come from the box item.
_matBoxName.text = string.Format("<Color={0}>{1}</Color>", _ColorConfig.GetQuaColorText(Cfg.Item.GetItemQua(_itemId)), Cfg.Item.GetItemName(_waynew1));
                    _materialBoxCount.text = _boxCount.ToString();
                    _materialDesc.text = Cfg.Item.GetItemDesc(_waynew1);
                    // The box row is shown only while at least one box is held; with zero boxes it
                    // stays hidden for the rest of this OnCreate.
                    _materialBox.SetActive(_boxCount>0);
                    _useMaterialBox.SetListener(() =>
                    {
// One box is used per click, and the local count is lowered right away so RefreshCount can react
// before any bag update arrives.
Uinfo.Instance.Bag.UseItemInBag(_waynew1, 1);

_boxCount--;
                        RefreshCount();
                    });
                }
                else
                {
                    _materialBox.SetActive(false);
                }

                // The factory row is offered only for items of quality 3 or higher; at quality 2
                // the row is hidden and its button gets no listener from this call.
                if (Cfg.Item.GetItemQua(_itemId) < 3)
                {
                    _factroy.SetActive(false);
                }
                else
                {
                    _factroy.SetActive(true);
                    
                    _factoryDesc.text = Lang.Get("生产装备改装所需的材料");
                    // The unlock level comes from the way-1 limit entry. A player below that level
                    // sees the lock text with the level instead of the button.
                    int openLevel = Cfg.ItemWay.GetItemOpenLevel(Cfg.ItemWay.GetItemWay1Limit(_itemId));
                    if (Uinfo.Instance.Player.Info.ulevel < openLevel)
                    {
                        _factroyButton.SetActive(false);
                        _factroyLimit.SetActive(true);
                        _factroyLimitText.text = string.Format(Lang.Get("指挥官\n{0}级"), openLevel);
                    }
                    else
                    {
                        _factroyButton.SetActive(true);
                        _factroyLimit.SetActive(false);
                    }

                    _goFactory.SetListener(() =>
                        {
                            // Unlock is checked at click time, not at setup, so a workshop
                            // unlocked while the dialog is open works at once.
                            bool open = Uinfo.Instance.Building.IsBuildingUnlock((int)BuildingTypes.Workshop);
                            if (open)
                            {
                                // When building item 28 has no tip icon, or its icon is inactive,
                                // the workshop dialog opens directly and only this dialog closes.
                                // Otherwise the player is taken to the workshop building in the
                                // city and every dialog is closed.
                                GameObject tipIcon = _BuildingManager.Instance.FindBuildingItem(28).GetTipIcon(false);
                                if (tipIcon == null || !tipIcon.activeSelf)
                                {
                                DialogManager.Show<_D_Workshop>().OnShow(1);
                                _D_QuickGetProp.instance.Close();
                                }
                                else
                                {
                                // The scene is switched only when the current one is not City; the
                                // camera move to the workshop follows in either case.
                                if (_GameSceneManager.Instance.CurrentScene.Name != "City")
                                {
                                _GameSceneManager.Instance.SwitchScene("City");
                                }
                                _CityMoveHelper.Instance.MoveToTargetBuildingPos((int)BuildingTypes.Workshop);
                                DialogManager.CloseAllDialog();
                                }
                            }
                            else
                            {
                                Alert.Ok(Lang.Get("材料工厂未解锁！"));
                            }
                        });
                }
                
                // The pirate route switches to the World scene and opens the collection dialog
                // with -1. It runs the caller's callback before closing this dialog.
                _goPirates.SetListener(() =>
                {
                    _GameSceneManager.Instance.SwitchScene("World");
                    DialogManager.Show<_D_World_Collection>().OnShow(-1);
                    if (_callback != null)
                    {
                        _callback();
                    }
                    _D_QuickGetProp.instance.Close();

                });
                // The star route does the same with argument 2.
                _goStar.SetListener(() =>
                {
                    _GameSceneManager.Instance.SwitchScene("World");
                    DialogManager.Show<_D_World_Collection>().OnShow(2);
                    if (_callback != null)
                    {
                        _callback();
                    }
                    _D_QuickGetProp.instance.Close();
                });
                
            }

                /// <summary>
                /// Both route rows are hidden first and shown only if their way text is configured,
                /// so rows from a previously shown item do not stay visible.
                /// </summary>
                private void InitNew()
                {
                    _pira.SetActive(false);
                    _star.SetActive(false);
                    string _nnnway = Cfg.ItemWay.GetItemWay3(_itemId);
                    string _nway = Cfg.ItemWay.GetItemWay2(_itemId);
                    string _nnnicon = Cfg.ItemWay.GetItemWay3Icon(_itemId);
                    string _nicon = Cfg.ItemWay.GetItemWay2Icon(_itemId);
                    // A way value that is empty or "0" counts as not configured; this applies to
                    // both route texts and both icons.
                    if(!string.IsNullOrEmpty(_nnnway) && !_nnnway.Equals("0")){
                        _piratesLevel.text = _nnnway;
                        _pira.SetActive(true);
                    }
                    if(!string.IsNullOrEmpty(_nway) && !_nway.Equals("0")){
                        _starLevel.text = _nway;
                        _star.SetActive(true);
                    }
                    if(!string.IsNullOrEmpty(_nnnicon) && !_nnnicon.Equals("0")){
                        _piratesIcon.sprite = JDResources.Load<Sprite>(_nnnicon);
                    }
                    if(!string.IsNullOrEmpty(_nicon) && !_nicon.Equals("0")){
                        _starIcon.sprite = JDResources.Load<Sprite>(_nicon);
                    }
                    
                // Each route is gated by map stage. For example, with the current step at 3 and an
                // open step of 5, the button is hidden and the lock text shows the name of step 5.
                int currentMapStep = WorldUtils.Inst.GetMapStep();
        int openStep = Cfg.ItemWay.GetItemOpenStep(Cfg.ItemWay.GetItemWay3Limit(_itemId));
        if (currentMapStep < openStep)
        {
            _piratesButton.SetActive(false);
            _piratesLimit.SetActive(true);
            _piratesLimitText.text = string.Format(Lang.Get("{0}\n阶段开启"), MapStep.GetMapStepString(openStep));
        }
        else
        {
            _piratesButton.SetActive(true);
            _piratesLimit.SetActive(false);
        }
        // The star row uses the way-2 limit, while the pirate row above uses the way-3 limit.
        int openStepb = Cfg.ItemWay.GetItemOpenStep(Cfg.ItemWay.GetItemWay2Limit(_itemId));
        if (currentMapStep < openStepb)
        {
            _starButton.SetActive(false);
            _starLimit.SetActive(true);
            _starLimitText.text = string.Format(Lang.Get("{0}\n阶段开启"), MapStep.GetMapStepString(openStepb));
        }
        else
        {
            _starButton.SetActive(true);
            _starLimit.SetActive(false);
        }
                }
                /// <summary>
                /// Runs after a purchase or a box use. It updates the box row from the local box
                /// count, then the owned/needed text from the bag, and closes the dialog once
                /// enough is owned.
                /// </summary>
                private void RefreshCount()
                {
                    long nowCount = Uinfo.Instance.Bag.GetItemCount(_itemId);
                if (_materialBox.gameObject != null)
                    {
                        if (_boxCount == 0)
                        {
                            // Checking interactable and activeSelf starts the slide-out only once.
                            // A box row that was hidden from the start, such as after a purchase
                            // with no boxes, never animates.
                            if (_useMaterialBox.interactable && _materialBox.activeSelf)
                            {
                            _useMaterialBox.interactable = false;
                            // The box row nudges right to x 30 over 0.2 s, holds for 0.2 s, then
                            // slides left to x -550 over 0.5 s.
                            Sequence seq = DOTween.Sequence();
                            seq.Append(_move.DOLocalMoveX(30, 0.2f)).
                            AppendInterval(0.2f).
                            Append(_move.DOLocalMoveX(-550, 0.5f));

                            // The row is hidden only after the slide ends, and the sequence is
                            // killed so it is not reused.
                            seq.OnComplete(() =>
                            {
                                _materialBox.SetActive(false);
                                seq.Kill(true);
                                seq = null;
                            });
                            }
                        }
                        else
                        {
                            // While boxes remain, the use button is re-enabled and the count text
                            // follows the local count.
                            _useMaterialBox.interactable = true;
                        _materialBoxCount.text = _boxCount.ToString();
                        _useMaterialBox.gameObject.SetActive(_boxCount > 0);
                        }
                            // For example, with 5 needed and 3 owned the count shows red; at 5 of
                            // 5 it shows green and the dialog closes.
                            if (nowCount < _count)
                            {
                                _matNeedNum.text = string.Format(Lang.Get("拥有数量：") + "<color=#ff0000ff>{0}</color>/{1}", nowCount, _count);
                            }
                            else
                            {
                                _matNeedNum.text = string.Format(Lang.Get("拥有数量：") + "<color=#00ff00ff>{0}</color>/{1}", nowCount, _count);
                                _D_QuickGetProp.instance.Close();
                            }
                    
                    }
                }
}
/// <summary>
/// Drawing panel with three acquisition rows that lead to the world-collection dialog; the third
/// row is shown only when the item has a way-4 route.
/// </summary>
public class QuickGetPropTab2
    {
        [Tooltip("前往海盗")] private Button _goPirates;
        [Tooltip("前往星体")] private Button _goStar;
        [Tooltip("海盗说明")] private Text _piratesLevel;
        [Tooltip("星体说明")] private Text _starLevel;
        [Tooltip("海盗图标")] private Image _piratesIcon;
        [Tooltip("星体图标")] private Image _starIcon;
        private GameObject _piratesButton;
        private GameObject _piratesLimit;
        private Text _piratesLimitText;
        private GameObject _starButton;
        private GameObject _starLimit;
        private Text _starLimitText;
        private GameObject Pirates2;
        [Tooltip("前往海盗")] private Button _goPirates3;
        [Tooltip("海盗图标")] private Image _piratesIcon3;
        [Tooltip("海盗说明")] private Text _piratesLevel3; 
        private GameObject _piratesButton3;
        private GameObject _piratesLimit3;
        private Text _piratesLimitText3;   
        private int _itemId;
        private Action _callback;    

        Transform transform;
        public QuickGetPropTab2(Transform trs)
        {
            transform = trs;
            // All paths here are relative to the panel root, not to a scroll view.
            _goPirates = transform.FindButton("01/Button", true);
            _goStar = transform.FindButton("02/Button", true);
            _piratesLevel = transform.FindText("01/Text", true);
                _starLevel = transform.FindText("02/Text", true);
                _piratesIcon = transform.Find<Image>("01/ImageP/Image", true);
                _starIcon = transform.Find<Image>("02/ImageP/Image", true);
                _piratesButton = transform.Find<Transform>("01/Button", true).gameObject;
                _piratesLimit = transform.Find<Transform>("01/Level restrictions", true).gameObject;
                _piratesLimitText = transform.FindText("01/Level restrictions/Text", true);
                _starButton = transform.Find<Transform>("02/Button", true).gameObject;
                _starLimit = transform.Find<Transform>("02/Level restrictions", true).gameObject;
                _starLimitText = transform.FindText("02/Level restrictions/Text", true);
                Pirates2 = transform.Find<Transform>("03", true).gameObject;
                _goPirates3 = transform.FindButton("03/Button", true);
                _piratesIcon3 = transform.Find<Image>("03/ImageP/Image", true);
                _piratesLevel3 = transform.FindText("03/Text", true);
                _piratesButton3 = transform.Find<Transform>("03/Button", true).gameObject;
                _piratesLimit3 = transform.Find<Transform>("03/Level restrictions", true).gameObject;
                _piratesLimitText3 = transform.FindText("03/Level restrictions/Text", true);
        }

        public void OnCreate(int itemID, int count,Action callback)
        {
            _itemId = itemID;
            _callback = callback;
                Init();
                InitNew();
                InitListener();
        }

                /// <summary>
                /// Sets row texts and icons only where configured; unlike the material panel, it
                /// does not change row visibility here, so rows 01 and 02 keep their prefab state.
                /// </summary>
                public void Init()
                {
                    string _nnnway = Cfg.ItemWay.GetItemWay3(_itemId);
                    string _nway = Cfg.ItemWay.GetItemWay2(_itemId);
                    string _nnnicon = Cfg.ItemWay.GetItemWay3Icon(_itemId);
                    string _nicon = Cfg.ItemWay.GetItemWay2Icon(_itemId);
                    if(!string.IsNullOrEmpty(_nnnway) && !_nnnway.Equals("0")){
                        _piratesLevel.text = _nnnway;
                    }
                    if(!string.IsNullOrEmpty(_nway) && !_nway.Equals("0")){
                        _starLevel.text = _nway;
                    }
                    if(!string.IsNullOrEmpty(_nnnicon) && !_nnnicon.Equals("0")){
                        _piratesIcon.sprite = JDResources.Load<Sprite>(_nnnicon);
                    }
                    if(!string.IsNullOrEmpty(_nicon) && !_nicon.Equals("0")){
                        _starIcon.sprite = JDResources.Load<Sprite>(_nicon);
                    }
                    
                int currentMapStep = WorldUtils.Inst.GetMapStep();
        // The pirate row's stage lock reads the way-1 limit, and the star row below reads the
        // way-2 limit.
        int openStep = Cfg.ItemWay.GetItemOpenStep(Cfg.ItemWay.GetItemWay1Limit(_itemId));
        if (currentMapStep < openStep)
        {
            _piratesButton.SetActive(false);
            _piratesLimit.SetActive(true);
            _piratesLimitText.text = string.Format(Lang.Get("{0}\n阶段开启"), MapStep.GetMapStepString(openStep));
        }
        else
        {
            _piratesButton.SetActive(true);
            _piratesLimit.SetActive(false);
        }
        int openStepb = Cfg.ItemWay.GetItemOpenStep(Cfg.ItemWay.GetItemWay2Limit(_itemId));
        if (currentMapStep < openStepb)
        {
            _starButton.SetActive(false);
            _starLimit.SetActive(true);
            _starLimitText.text = string.Format(Lang.Get("{0}\n阶段开启"), MapStep.GetMapStepString(openStepb));
        }
        else
        {
            _starButton.SetActive(true);
            _starLimit.SetActive(false);
        }
                }
                        /// <summary>
                        /// Row 03 is activated first and hidden again, with an early return, when
                        /// no way-4 text exists; that return also skips its icon and its stage
                        /// lock.
                        /// </summary>
                        public void InitNew()
                {
                    Pirates2.SetActive(true);
                    string _nwayn = Cfg.ItemWay.GetItemWay4(_itemId);
                    string _niconn = Cfg.ItemWay.GetItemWay4Icon(_itemId);
                    if(!string.IsNullOrEmpty(_nwayn) && !_nwayn.Equals("0")){
                        _piratesLevel3.text = _nwayn;
                    }else{
                        Pirates2.SetActive(false);
                        return;
                    }
                    if(!string.IsNullOrEmpty(_niconn) && !_niconn.Equals("0")){
                        _piratesIcon3.sprite = JDResources.Load<Sprite>(_niconn);
                    }
                int currentMapStep = WorldUtils.Inst.GetMapStep();
        // The stage lock for row 03 reads the way-4 limit and works the same way as the other
        // rows.
        int openStep = Cfg.ItemWay.GetItemOpenStep(Cfg.ItemWay.GetItemWay4Limit(_itemId));
        if (currentMapStep < openStep)
        {
            _piratesButton3.SetActive(false);
            _piratesLimit3.SetActive(true);
            _piratesLimitText3.text = string.Format(Lang.Get("{0}\n阶段开启"), MapStep.GetMapStepString(openStep));
        }
        else
        {
            _piratesButton3.SetActive(true);
            _piratesLimit3.SetActive(false);
        }
                }
                
                /// <summary>
                /// Registers the three route buttons; each runs the callback and closes the dialog
                /// after opening the collection dialog.
                /// </summary>
                public void InitListener()
                {
                            _goPirates.SetListener(() =>
                {
                    _GameSceneManager.Instance.SwitchScene("World");
                    DialogManager.Show<_D_World_Collection>().OnShow(-1);
                    if (_callback != null)
                    {
                        _callback();
                    }
                    _D_QuickGetProp.instance.Close();

                });
                _goStar.SetListener(() =>
                {
                    _GameSceneManager.Instance.SwitchScene("World");
                    DialogManager.Show<_D_World_Collection>().OnShow(2);
                    if (_callback != null)
                    {
                        _callback();
                    }
                    _D_QuickGetProp.instance.Close();
                });
                // Row 03 opens the collection dialog with the same -1 argument as the first pirate
                // row.
                _goPirates3.SetListener(() =>
                {
                    _GameSceneManager.Instance.SwitchScene("World");
                    DialogManager.Show<_D_World_Collection>().OnShow(-1);
                    if (_callback != null)
                    {
                        _callback();
                    }
                    _D_QuickGetProp.instance.Close();

                });
                }

}
    /// <summary>
    /// Blueprint panel that shows either row 03, which leads to the trade-ship mall, or row 04,
    /// based on the item's way-1 value.
    /// </summary>
    public class QuickGetPropTab3
    {
        [Tooltip("前往战舰工厂")] private Button _goTradeShip;
        private const int lvCanGetBulePrintByStage = 99999;
        private GameObject item3;
        private GameObject item4;
        private int _itemId;
        private Action _callback;

        Transform transform;
        public QuickGetPropTab3(Transform trs)
        {
            transform = trs;
            _goTradeShip = transform.FindButton("Scorll View/ViewPort/Content/03/Button", true);
                item3 = transform.Find<Transform>("Scorll View/ViewPort/Content/03", true).gameObject;
                item4 = transform.Find<Transform>("Scorll View/ViewPort/Content/04", true).gameObject;
        }

        public void OnCreate(int itemID, int count,Action callback)
        {
                _itemId = itemID;
                _callback = callback;
                item3.SetActive(true);
                item4.SetActive(false);
                string _way = Cfg.ItemWay.GetItemWay1(_itemId);
                // Unlike the other panels, row 03 is shown here only when the way-1 value is
                // exactly "0". Any other value, including an empty one, shows row 04 and leaves
                // the row 03 button unwired by this call.
                if (!string.IsNullOrEmpty(_way) && _way.Equals("0"))
                {
                _goTradeShip.SetListener(() =>
                {
                    // Building unlock is read when the button is clicked. Only an unlocked
                    // building opens the mall and runs the callback.
                    bool open = Uinfo.Instance.Building.IsBuildingUnlock((int)BuildingType.TradeShip);
                    if (open)
                    {
                        DialogManager.Show<_D_Mall>().OnShow(0);
                        if (_callback != null)
                        {
                            _callback();
                        }
                    }
                    else
                    {
                        Alert.Ok(Lang.Get("战舰工厂未开启"));
                    }
                            // The dialog closes whether or not the building was unlocked, so the
                            // alert appears with the quick-get dialog gone.
                            _D_QuickGetProp.instance.Close();
                });
                }else{
                item3.SetActive(false);
                item4.SetActive(true);
                }
        }
    }

/// <summary>
/// Exploit panel showing the remaining daily donations and three buttons that open the donation or
/// collection dialogs.
/// </summary>
public class QuickGetPropTab4
    {
        [Tooltip("前往势力捐赠")] private Button _goDonationBtn;
        [Tooltip("前往基地战")] private Button _goBaseBattleBtn;
        [Tooltip("前往星球战")] private Button _goStarBattleBtn;

        [Tooltip("剩余捐赠次数")] private Text _leftDonateTimeText;
        [Tooltip("势力图标")] private Image _stateIcon;

        Transform transform;
        public QuickGetPropTab4(Transform trs)
        {
            transform = trs;
            _goDonationBtn = transform.FindButton("01/Button", true);
            _goBaseBattleBtn = transform.FindButton("02/Button", true);
            _goStarBattleBtn = transform.FindButton("03/Button", true);

            _leftDonateTimeText = transform.FindText("01/LeftDonateTime", true);
            _stateIcon = transform.Find<Image>("01/ImageP/Image", true);
        }

        /// <summary>
        /// The item id, count and callback are not used; this panel's content does not depend on
        /// the item.
        /// </summary>
        public void OnCreate(int itemID, int count, Action callback)
        {
            Init();
            InitListener();
        }

        public void Init()
        {
            // The row icon is always the mini icon of the Pirate state.
            _stateIcon.sprite = Uinfo.Instance.State.GetStateMiniIcon((int)PLANET_STATE.Pirate);

            int leftCount = Uinfo.Instance.DailyAction.GetLeftStateBuildCount();
            // The remaining count shows red when it is 0 and green otherwise, set against a fixed
            // total of 11.
            _leftDonateTimeText.text = string.Format((leftCount == 0 ? Lang.Get("今日剩余次数：<Color=#ff0000ff>{0}</Color>/{1}") : Lang.Get("今日剩余次数：<Color=#00ff66ff>{0}</Color>/{1}")), leftCount, 11);
        }
        public void InitListener()
        {
            _goDonationBtn.SetListener(() =>
            {
                DialogManager.Show<_D_Top_CountryBuild>().OnShow();
            });

            // The base battle and star battle buttons both open the collection dialog with
            // argument 2.
            _goBaseBattleBtn.SetListener(() =>
            {
                DialogManager.Show<_D_World_Collection>().OnShow(2);
            });

            _goStarBattleBtn.SetListener(() =>
            {
                DialogManager.Show<_D_World_Collection>().OnShow(2);
            });
            // Rewrites the donation text whenever the state-build event fires, so a donation made
            // in the opened dialog shows here without reopening this panel.
            EventCenter.Instance.UpdateStateBuild.AddListener(() =>
            {
                int leftCount = Uinfo.Instance.DailyAction.GetLeftStateBuildCount();
            _leftDonateTimeText.text = string.Format((leftCount == 0 ? Lang.Get("今日剩余次数：<Color=#ff0000ff>{0}</Color>/{1}") : Lang.Get("今日剩余次数：<Color=#00ff66ff>{0}</Color>/{1}")), leftCount, 11);
            });
        }
    }
