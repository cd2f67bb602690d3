/*
 * Builds the month card tab: a paged privilege list, the card purchase button with its countdown,
 * and a discounted bundle section whose content depends on whether the card is owned and whether
 * the bundle was already bought. Awake caches every UI reference by path. OnCreate wires the buy
 * buttons and two per-second timer handlers. OnShow refreshes the shared month card data, then
 * InitUI draws everything from it. _monthCardInfo is the state every method reads; purchases and
 * expired countdowns call InitUI again so the tab redraws from updated data.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _TabMonthCard : TabViewBase
{
    /// <summary>
    /// Template page for privileges; it stays in the hierarchy as the source that each page clone
    /// is instantiated from.
    /// </summary>
    private _MonthCardPrivilege _privilegePanelPref;
    /// <summary>
    /// Parent of the instantiated privilege pages; OnClose empties it.
    /// </summary>
    private Transform _viewPiont;
    private Text _timeText;    
    private Text _priceText; //礼包通用价格文本
    private Button _buyMonthCardBtn;
    private Text _buyMonthCardText;//礼包通用按钮文本

    private GameObject _awardGo;//超值礼包页面
    private GameObject _noAwardGo;//未购买页面
    private Text _rewardsTipText;//超值礼包提示文本
    private Text _tipText;

    private Text _awardText;  //"再消费330氪晶即可购买"
    /// <summary>
    /// The four bundle slot arrays share index order, so slot i of _awards, _awardIcon, _nameAward
    /// and _countText describe the same reward.
    /// </summary>
    private GameObject[] _awards;//奖励
    private Image[] _awardIcon;    //礼包图标
    private Text[] _nameAward;    //礼包名文本
    private Text[] _countText;   //礼包数量文本
    private Text _originalPrice;   //原价
    private Text _curPrice; //折扣价

    private Text _tittleText;    //购买条件文本
    private Text _leftTimeText;   //礼包倒计时文本

    private Button _buyAwardBtn;   //礼包购买按钮
    private Text _accountText;    //礼包折扣描述文本

    /// <summary>
    /// Null until the first Refresh callback in OnShow sets it, which is why both timer handlers
    /// check for null.
    /// </summary>
    private MonthCardInfo _monthCardInfo;    //月卡礼包数据
    public override void Awake()
    {       
        base.Awake();
        
        _privilegePanelPref = transform.Find("01/PrivilegePref").gameObject.AddBehaviour<_MonthCardPrivilege>();
        _viewPiont = transform.Find<Transform>("01/Scroll View/Viewport/ContentSys", true);
        _timeText = transform.Find<Text>("01/Text_Free", true);
        _priceText = transform.Find<Text>("01/Button/PriceText", true);
        _buyMonthCardBtn = transform.Find<Button>("01/Button", true);
        _buyMonthCardText = transform.Find<Text>("01/Button/BtnText", true);
        _awardGo = transform.Find("02_02").gameObject;
        _noAwardGo = transform.Find("02_01").gameObject;
        _rewardsTipText = transform.Find<Text>("02_01/Text", true);
        _tipText = transform.Find<Text>("01/Text_Busy", true);

        //超值礼包
        _awardText = transform.Find<Text>("02_02/AwardTipText", true);
        // Exactly four slot roots; InitAwardUI hides the ones that have no reward.
        _awards = new GameObject[]
        {
            transform.Find("02_02/Rewards/01").gameObject,
            transform.Find("02_02/Rewards/02").gameObject,
            transform.Find("02_02/Rewards/03").gameObject,
            transform.Find("02_02/Rewards/04").gameObject
        };
        _awardIcon = new Image[]
        {
            transform.Find<Image>("02_02/Rewards/01/Img_Root/Icon", true),
            transform.Find<Image>("02_02/Rewards/02/Img_Root/Icon", true),
            transform.Find<Image>("02_02/Rewards/03/Img_Root/Icon", true),
            transform.Find<Image>("02_02/Rewards/04/Img_Root/Icon", true)
        };
        _nameAward = new Text[]
        {
            transform.Find<Text>("02_02/Rewards/01/Img_Root/NameText", true),
            transform.Find<Text>("02_02/Rewards/02/Img_Root/NameText", true),
            transform.Find<Text>("02_02/Rewards/03/Img_Root/NameText", true),
            transform.Find<Text>("02_02/Rewards/04/Img_Root/NameText", true)   
        };
        _countText = new Text[]
        {
            transform.Find<Text>("02_02/Rewards/01/Img_Root/Text", true),
            transform.Find<Text>("02_02/Rewards/02/Img_Root/Text", true),
            transform.Find<Text>("02_02/Rewards/03/Img_Root/Text", true),
            transform.Find<Text>("02_02/Rewards/04/Img_Root/Text", true)
        };
    
        _originalPrice =  transform.Find<Text>("02_02/Text/OriginText", true);
        _curPrice =  transform.Find<Text>("02_02/Text/CurText", true);
        _tittleText = transform.Find<Text>("02_02/TittleText", true);
        _leftTimeText =  transform.Find<Text>("02_02/LeftText", true);
        _buyAwardBtn =  transform.Find<Button>("02_02/Button", true);
        _accountText =  transform.Find<Text>("02_02/AccountImage/AccountText", true);
    }

    public override void OnCreate()
    {
        InitListener();       
    }

    public override void OnShow()
    {
        // The data is refreshed before drawing, so each opening reflects the reloaded month card
        // state rather than the previously cached one.
        Uinfo.Instance.MonthCard.Refresh(() =>
        {
            _monthCardInfo = Uinfo.Instance.MonthCard;
            InitUI();
        });
    }

    /// <summary>
    /// Unity defers Destroy to the end of the frame, so childCount stays constant and the index
    /// loop reaches every page. PrivilegesUI also calls this to clear old pages before rebuilding.
    /// </summary>
    public override void OnClose()
    {
        for (int i = 0; i < _viewPiont.childCount; i++)
        {                  
            Destroy(_viewPiont.GetChild(i).gameObject);
        }
    }
    

    /// <summary>
    /// 初始化月卡界面
    /// </summary>
    private void InitUI()
    {   
        // Privilege pages are rebuilt on every call. PrivilegesUI removes the previous pages
        // first, so repeated redraws after a purchase or timer expiry don't stack pages.
        PrivilegesUI();       
        if (_monthCardInfo.getCrad)
        {
            // The card is owned, so the buy button becomes a 30-day renewal and the countdown
            // replaces the busy tip.
            _buyMonthCardText.text = Lang.Get("续订（30天）");
            _tipText.gameObject.SetActive(false);           
            _timeText.gameObject.SetActive(true);
            
            // Draws the countdown now instead of leaving the text stale until the next timer tick.
            UpdateMonthCardTime(TimeManager.ServerTimestamp);//初始化月卡倒计时文本
            // The card is owned and the bundle was already taken, so the sold-out message replaces
            // the bundle panel.
            if (_monthCardInfo.getReward)
            {
                _awardGo.SetActive(false);
                _noAwardGo.SetActive(true);
                _rewardsTipText.text = Lang.Get("本次超值礼包已告罄，更多超值礼包即将上架，敬请期待！");
            }
            else
            {
                _awardGo.SetActive(true);
                _noAwardGo.SetActive(false);
                InitAwardUI();
            }
        }
        else
        {
            // Without a card the bundle panel is hidden, and the teaser text says the bundle
            // unlocks with the card.
            _awardGo.SetActive(false);
            _noAwardGo.SetActive(true);
            _timeText.gameObject.SetActive(false);
            _tipText.gameObject.SetActive(true);
            _buyMonthCardText.text = Lang.Get("购买");
            _rewardsTipText.text = Lang.Get("开启月卡服务后将可购买折扣礼包,最低1折礼包等你开启");
        }

        // The price text is set after both branches because it does not depend on ownership.
        _priceText.text = PayConfig.MonthCard.GetPriceString();
    }
    
    

    /// <summary>
    /// 初始化基本监听回调
    /// </summary>
    private void InitListener()
    {
        // Both handlers fire every second while subscribed. Each one guards against an inactive
        // view and missing data itself.
        TimeManager.Instance.TimePassSecond += UpdateMonthCardTime;
        TimeManager.Instance.TimePassSecond += UpdateRewardsTime;

        _buyMonthCardBtn.onClick.SetListener(() =>
        {
            // InitUI is passed as the completion callback so the tab redraws with the
            // post-purchase state.
            _monthCardInfo.BuyMonthCard(InitUI);
        });

        _buyAwardBtn.onClick.SetListener(() =>
        {
            _monthCardInfo.BuyAward(InitUI);
        });
    }

    /// <summary>
    /// 刷新月卡倒计时
    /// </summary>
    /// <param name="obj"></param>
    private void UpdateMonthCardTime(long obj)
    {
        // Skips work while the tab is hidden, since the timer keeps firing.
        if (gameObject == null || !gameObject.activeInHierarchy) return; 
        if (_timeText == null) return;
        if (_monthCardInfo == null || !_monthCardInfo.getCrad) return;
        // leftTime is read as seconds. For example, 90061 gives 1 day, 1 hour, 1 minute and 1
        // second, shown as "1d 1:1:1".
        if (_monthCardInfo.leftTime >= 0)
        {
            if (!_timeText.IsActive()) _timeText.gameObject.SetActive(true);
            var ts = new TimeSpan(0, 0, (int)_monthCardInfo.leftTime);
            _timeText.text = string.Format(Lang.Get("剩余时间 {0}d {1}:{2}:{3}"), ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
        }
        else
        {
            // Negative remaining time means the card has run out. The text is hidden and the data
            // is reloaded, so InitUI redraws the not-owned state.
            _timeText.gameObject.SetActive(false);
            _monthCardInfo.Refresh(() =>
            {
                InitUI();
            });
        }
    }
    
    /// <summary>
    /// 刷新礼包倒计时
    /// </summary>
    /// <param name="obj"></param>
    private void UpdateRewardsTime(long obj)
    {
        if (gameObject == null || !gameObject.activeInHierarchy) return;
        if (_leftTimeText == null) return;
        // The bundle countdown only runs while the card is owned and CanBuyAward is true;
        // otherwise InitAwardUI has already hidden the text.
        if (_monthCardInfo == null || !_monthCardInfo.CanBuyAward() || !_monthCardInfo.getCrad) return;
        if (_monthCardInfo.AwardLeftTime >= 0)
        {        
            if (!_leftTimeText.IsActive()) _leftTimeText.gameObject.SetActive(true);
            var ts = new TimeSpan(0, 0, (int)_monthCardInfo.AwardLeftTime);
            _leftTimeText.text = string.Format(Lang.Get("超值礼包 剩余时间 {0}d {1}:{2}:{3}"), ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
        }
        else
        {
            // On expiry the data is reloaded and the whole tab is redrawn. Unlike the card timer,
            // the text stays visible until InitUI decides what to show.
            _monthCardInfo.Refresh(() =>
            {
                InitUI();
            });
        }
    }

    /// <summary>
    /// 初始化超值礼包
    /// </summary>
    private void InitAwardUI()
    {
        // Each award fills the slot at its own index. For example, two awards fill slots 0 and 1,
        // and the second loop hides slots 2 and 3.
        var awards = _monthCardInfo.awardList;
        var i = 0;

        for (; i < awards.Count; i++)
        {
            var item = ItemHelper.CreateItemForShow(awards[i].id, awards[i].count);
            _awards[i].gameObject.SetActive(true);
            _awardIcon[i].sprite = item.GetIcon();
            _nameAward[i].text = item.GetName();
            _countText[i].text = "×" + item.GetCount();     
            _awardIcon[i].gameObject.SetActive(true);
            _nameAward[i].gameObject.SetActive(true);
            _countText[i].gameObject.SetActive(true);
         
            // Each click handler captures a per-iteration copy of i so it keeps its own slot. The
            // loop variable itself would equal awards.Count by the time a handler runs.
            var index = i;
            _awardIcon[index].GetComponent<Button>().onClick.SetListener(() =>
            {
                DialogManager.Show<_D_ItemTip>().
                    OnShow(awards[index].id, awards[index].count, _awardIcon[index].gameObject.transform.position);

                Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 9, 1f, 0);
            });
        }

        for (var c = awards.Count; c < 4; c++)
        {          
            _awards[c].SetActive(false);
        }
        
        // Both prices are shown as plain numbers turned into strings, with no currency formatting.
        _originalPrice.text =  _monthCardInfo.originPrice+"";
        _curPrice.text = _monthCardInfo.accountPrice+"";
        // When the bundle can be bought, the discount tag, countdown and buy button are shown.
        // Otherwise the spending condition is shown and these are hidden.
        if (_monthCardInfo.CanBuyAward())
        {                  
            // The text is 10 minus account followed by a literal zero, so an account of 3 displays
            // "-70%".
            _accountText.text = string.Format(Lang.Get("-{0}0%"), (10 - _monthCardInfo.account));
            _accountText.transform.parent.gameObject.SetActive(true);
            _accountText.gameObject.SetActive(true);
            _tittleText.gameObject.SetActive(false);
            _awardText.gameObject.SetActive(false);
            
            // Draws the countdown now so it is correct before the first UpdateRewardsTime tick.
            var ts = new TimeSpan(0, 0, (int)_monthCardInfo.AwardLeftTime);
            _leftTimeText.text = string.Format(Lang.Get("超值礼包 剩余时间 {0}d {1}:{2}:{3}"), ts.Days, ts.Hours, ts.Minutes, ts.Seconds);
            _leftTimeText.gameObject.SetActive(true);
            _buyAwardBtn.gameObject.SetActive(true);
        }
        else
        {        
            _accountText.gameObject.SetActive(false);   
            _accountText.transform.parent.gameObject.SetActive(false);
             
            
            _tittleText.gameObject.SetActive(true);
            _awardText.gameObject.SetActive(true);
            // needCost fills in the remaining-spend amount in the condition message.
            _awardText.text = string.Format(Lang.Get("再消费{0}氪晶即可购买"), _monthCardInfo.needCost);
            _leftTimeText.gameObject.SetActive(false);
            _buyAwardBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 月卡特权
    /// </summary>
    private void PrivilegesUI()
    {
        OnClose();
        var num = Cfg.MonthPrivilege.GetPrivilegeCount();
        // Pages hold six privileges each, rounded up: 13 privileges give 13/6 + 1 = 3 pages, and
        // 12 give exactly 2.
        var pagenum = num % 6 == 0 ? num / 6 : num / 6 + 1;
        for (var i = 0; i < pagenum; i++)
        {
            var item = UnityEngine.Object.Instantiate(_privilegePanelPref.gameObject, Vector3.zero, Quaternion.identity);
            // Passing false keeps the prefab's local layout under the content parent; scale and
            // position are then reset explicitly.
            item.transform.SetParent(_viewPiont, false);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            item.name = "page" + i;
            item.SetActive(true);

            item.AddBehaviour<_MonthCardPrivilege>().InitUI(i);
        }
    }
}
