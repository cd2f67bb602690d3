/*
 * Drives one entry in a pay list. SetInfo binds a P_Pay record and fills the icon, name, price,
 * intimacy and quality halo, and the buy and image buttons then act on that record. On the "local"
 * platform buying only shows a yes/no alert. Elsewhere it asks the server for a trade code over
 * RPC and hands an order built from that code to the platform SDK. PlayEffect gives the entry a
 * widen-and-fade entrance.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _PayItem
{
    public Transform transform;
    private Image _imgIcon;
    private Image _imgHalo;
    private Text _txtName;
    private Text _txtPrice;
    private Button _btnBuy;
    private Image _img;
    private Text _Intimacy;
    private Button _itemBtn;

    private P_Pay _payInfo;
    private CanvasGroup _canvasGroup;


    public _PayItem(Transform t)
    {
        transform = t;
        _imgIcon = transform.Find< Image> ("Images_Icon");
        _imgHalo = transform.Find<Image>("Mask_Icon", true);
        _txtName = transform.Find<Text>("Text_Name", true);
        _txtPrice = transform.Find<Text>("Btn_Buy/Text", true);
        _btnBuy = transform.Find<Button>("Btn_Buy", true);
        _img = transform.Find<Image>("Img_Image", true);
        _itemBtn = transform.Find<Button>("Btn_Image");
        _Intimacy = transform.Find<Text>("Text_Price", true);
        _btnBuy.onClick.AddListener(Buy);
        // The handler reads _payInfo at click time, so SetInfo must run before the button is used.
        _itemBtn.onClick.AddListener(() => {
            DialogManager.Show<_D_ItemTip>().OnShowGold(_payInfo.GetName(),_payInfo._qua,_payInfo._desc,transform.position);
        });
    }

    void Buy()
    {
        if(PlatformSdk.GetInstance().getPlatformName() == "local")
        {
            Alert.YesNo(string.Format(Lang.Get("购买 {0},价格 {1}"), _payInfo.GetName(), _payInfo.GetPriceString()));
        }
        else
        {
			int type = 1;
			// The month card is sent as type 2 and every other item as type 1.
			if( _payInfo._id ==PayConfig.MonthCard._id )
			{
				type = 2;
			}

            IPlatform platform = PlatformSdk.GetInstance();
	        // Arguments go as a JSON array in this order: platform name, price times 100 (a price
	        // of 6 sends 600), server index, type and item id.
	        Rpc.SendWithTouchBlocking<string>("getTradeCode", Json.ToJsonString(new object[]{
				platform.getPlatformName(),
                _payInfo._price*100f,
				User.Server.index,
				type,
                _payInfo._id,
	        }),
				orderId=>{
                   // The string returned by the call is used as the order id, with a quantity of
                   // 1, and the VIP shop is refreshed after the pay call.
                   var data = SdkHelper.CreatePayData(orderId, _payInfo._id.ToString(), _payInfo.GetName(), _payInfo.GetPrice(), 1);
                   platform.DoPay(data);
                   Uinfo.Instance.VipShop.Refresh(null);
               });
        	
        }
    }

    void ShowInfo()
    {
        if (_payInfo._id == PayConfig.MonthCard._id)
        {
            Alert.Ok(string.Format("{0}:{1}", _payInfo.GetName(), _payInfo.GetDesc()));
            return;
        }
        Alert.Ok(string.Format("{0}:{1}",_payInfo.GetName(),_payInfo.GetDesc()));  
    }

    public void SetVisible(bool x)
    {
        transform.gameObject.SetActive(x);
    }

    public void SetInfo(P_Pay _info)
    {
        SetVisible(true);

        _payInfo = _info;
        _imgIcon.sprite = _payInfo.GetIcon();
        _txtName.text = _payInfo.GetName();
        _txtPrice.text = _payInfo.GetPriceString();
        _Intimacy.text = Lang.Get("亲密度") + "+" + _info._intimacy/10;
        PrzDetail.Create(_imgIcon.transform).Refresh(_payInfo.GetName(), _info.GetQua(), _info.GetDesc());
        // The halo shows only for a quality above 0, using that quality's icon.
        if(_payInfo.GetQua() > 0)
        {
            _imgHalo.gameObject.SetActive(true);
            _imgHalo.sprite = SpriteConfig.GetQuaIcon(_payInfo.GetQua());
        }else
        {
            _imgHalo.gameObject.SetActive(false);
        }
        if (_img != null)
        {
            // Only the month card turns on the extra image and tints its name yellow.
            if (_payInfo._id == PayConfig.MonthCard._id)
            {
                _img.gameObject.SetActive(true);
                _txtName.color = new Color(1,1,0);
            }
        }

    }

    public void PlayEffect()
    {
        // A CanvasGroup is added when missing so the fade has an alpha to drive.
        _canvasGroup = transform.GetComponent<CanvasGroup>();
        if (_canvasGroup == null)
            _canvasGroup = transform.gameObject.AddComponent<CanvasGroup>();
        _canvasGroup.alpha = 0;

        // Starting at zero width and full height makes the item grow sideways into place over 0.3
        // seconds while it fades in.
        transform.localScale = new Vector3(0f, 1f, 1f);
        transform.DOScale(Vector3.one, 0.3f);

        DOTween.To(() => { return transform.GetComponent<CanvasGroup>().alpha;}, alpha => {transform.GetComponent<CanvasGroup>().alpha = alpha;}, 1, 0.3f);
    }

}
