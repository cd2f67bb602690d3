/*
 * Lets the player choose how many of one bag item to use and submit that count. Show stores the
 * item id and owned count and fills the fixed texts. The input field, slider and -1/+1 buttons
 * each write the shared _itemUseNum, clamped to 1.._itemCount, then call RefreshSlider to push it
 * into the slider, input text and reward line. The use button sends the id and count to the bag
 * and closes only from the bag's callback.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class _D_BagUseItem : Dialog {

    private Text _textName;
    private Text _textDesc;
    private Text _textTotalCount;
    private Image _itemIcon;
    private InputField _textInput;
    private Text _textTotalGet;
    private Button _btnReduce1;
    private Button _btnAdd1;
    private Slider _slider;
    private Button _btnUseItem;
    private Button _btnClose;
    private EventTrigger _eventTrigger;
    /// <summary>
    /// Chosen use count shared by every control; each writer clamps it to 1.._itemCount.
    /// </summary>
    int _itemUseNum = 1;
    private int _itmeid;
    int _itemCount = 1;


    #region override methods

    public override bool IsFullScreen() {
        return false;
    }

    protected override void InitRef() {
        _textName = transform.Find<Text>("Main/Text_name");
        _textDesc = transform.Find<Text>("Main/Text_desc");
        _textTotalCount = transform.Find<Text>("Main/Icon/Text_count");
        _itemIcon = transform.Find<Image>("Main/Icon/Img_icon");
        _textInput = transform.Find<InputField>("Main/InputField");
        _textTotalGet = transform.Find<Text>("Main/Text_get");
        _btnReduce1 = transform.Find<Button>("Main/Btn_reduce");
        _btnAdd1 = transform.Find<Button>("Main/Btn_add");
        _slider = transform.Find<Slider>("Main/Slider");
        _btnUseItem = transform.Find<Button>("Main/Button/Btn_use");
        _btnClose = transform.Find<Button>("Main/Button/Btn_close");
        _eventTrigger = transform.Find<EventTrigger>("Main/InputField");
    }

    protected override void OnCreate() {
        // Selecting the input field fires ClearInput, which empties the formatted "n/total" text
        // so a fresh number can be typed.
        EventTrigger.Entry entry = new EventTrigger.Entry { eventID = EventTriggerType.Select };
        _eventTrigger.triggers.Add(entry);
        entry.callback.AddListener(ClearInput);

        _textInput.onEndEdit.AddListener(value => {
            // Only digit strings shorter than 10 characters are parsed, so int.Parse cannot
            // overflow (the most is 999999999). Any other text leaves the count as it was. With 20
            // owned, "500" clamps to 20 and "0" to 1.
            if (Regex.IsMatch(value, @"^[0-9]+$") && value.Length < 10) {
                int intValue = int.Parse(value);
                _itemUseNum = Mathf.Clamp(intValue, 1, _itemCount);
            }
            _btnUseItem.Select();

            // RefreshSlider always rewrites the field, so rejected input is replaced by the
            // current count.
            RefreshSlider();

        });
        _slider.onValueChanged.AddListener(value => {
            _itemUseNum = Mathf.Clamp((int)value, 1, _itemCount);
            RefreshSlider();
        });

        _btnClose.onClick.AddListener(() => {
            Close();
        });

        _btnReduce1.onClick.AddListener(() => {
            _itemUseNum = Mathf.Clamp(_itemUseNum - 1, 1, _itemCount);
            RefreshSlider();
        });

        _btnAdd1.onClick.AddListener(() => {
           _itemUseNum = Mathf.Clamp(_itemUseNum + 1, 1, _itemCount);
            RefreshSlider();
        });

        _btnUseItem.onClick.AddListener(() => {
            // The string passed back to this callback is ignored.
            Uinfo.Instance.Bag.UseItemInBag(_itmeid, _itemUseNum, (string get)=> {
                Close();
            }) ;
        });
    }
    

    

    #endregion

    public void Show(int itemid, int num) {
        _itemCount = num;
        _itmeid = itemid;

        _itemIcon.sprite = Cfg.Item.GetItemIcon(itemid);

        _textName.text = Cfg.Item.GetItemName(itemid);
        _textDesc.text = Cfg.Item.GetItemDesc(itemid);
        _textTotalCount.text = "x" + num;

        _slider.maxValue = num;
        // RefreshSlider then replaces this 1 with the current _itemUseNum.
        _slider.value = 1;

        RefreshSlider();
    }

    void RefreshSlider() {
        _slider.value = _itemUseNum;
        // For 3 of 20 this shows 3 followed by a tinted "/20".
        _textInput.text = string.Format("{0}<Color=#99ffffff>/{1}</Color>", _itemUseNum, _itemCount);

        // An empty use description hides the reward line. Otherwise the description is a format
        // string whose {0} gets the use count times the item's base number, e.g. 3 uses with a
        // base of 100 give NumFormat(300).
        string desc = Cfg.Item.GetItemUseDesc(_itmeid);
        if (string.IsNullOrEmpty(desc))
        {
            _textTotalGet.gameObject.SetActive(false);
            return;
        }
        string baseNumString = GLobal.NumFormat(_itemUseNum * Cfg.Item.GetItemUseBaseNum(_itmeid));

        _textTotalGet.gameObject.SetActive(true);
        _textTotalGet.text = string.Format(desc, baseNumString);
    }

    public void ClearInput(BaseEventData eventData) {
        _textInput.text = "";
    }
}
