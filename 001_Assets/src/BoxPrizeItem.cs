/*
 * List row for a prize: OnCreate caches the name, count, icon and quality-frame children plus a
 * detail helper on the background. Refresh fills them from a P_Item through an item-for-show
 * wrapper and returns the row so calls can be chained.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxPrizeItem : ListItem {
	private Text _textName;
	private Text _textNum;
	private Image _imgItem;
	private Image _imgQua;
	private _PrizeItemDetail _prizeItemDetail;
	
	public override void OnCreate () {
		_textName = transform.Find<Text>("Text_name");
		_textNum = transform.Find<Text>("Text_num");
		_imgItem = transform.Find<Image>("Img_icon");
		_imgQua = transform.Find<Image>("Img_qua");
		_prizeItemDetail = PrzDetail.Create(transform.Find<Transform>("Bg"));
	}
	
	public BoxPrizeItem Refresh(P_Item item){
		IItemForShow itemforShow = ItemHelper.CreateItemForShow(item.id, item.count);
		_textName.text = itemforShow.GetName();
		_textName.color = _ColorConfig.GetQuaColor(itemforShow.GetQua());
		
		_prizeItemDetail.Refresh(item.id, item.count);
		// The count shown is the wrapper's, passed through NumFormat and prefixed with "x".
		_textNum.text = "x" + GLobal.NumFormat(itemforShow.GetCount());
		_imgItem.sprite = itemforShow.GetIcon();
		_imgQua.sprite = SpriteConfig.GetQuaIcon(itemforShow.GetQua());
		return this;
	}
}
