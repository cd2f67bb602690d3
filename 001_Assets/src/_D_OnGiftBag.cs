/*
 * Shows the contents of a VIP shop gift pack in a list and credits them to the local player data.
 * OnShow looks up the pack and adds one _GiftItem row per comma-separated entry. It then passes
 * the whole contents string to Uinfo.Instance.AddItem and binds the button to show a message,
 * refresh the VIP shop tab and close.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_OnGiftBag : Dialog
{
    ListView _list;
    Text _textTitle;
    Button _btnGet;

    protected override void InitRef()
    {
        _textTitle = transform.Find<Text>("Main_01/Text_Title");
        _btnGet = transform.Find<Button>("Main_01/Button");
        Transform tr = transform.Find<Transform>("Main_01/Scroll View");
        _list = ListView.Create<_GiftItem>(tr);
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
    }

    public void OnShow(int id)
    {
        var giftData = Cfg.VipShop.GetData(id);
        _textTitle.text = Cfg.VipShop.GetData(giftData.id).name;
        // Clears rows from a previous showing so they do not pile up.
        _list.Clear();
        var cfg = Cfg.VipShop.GetData(giftData.id);
        string[] items = cfg.gift_contents.Split(',');
        foreach (var item in items)
        {
            _GiftItem render = _list.AddItem<_GiftItem>();
            render.Refresh(item);
        }
        // This runs when the dialog is shown, not when the button is pressed.
        Uinfo.Instance.AddItem(cfg.gift_contents);

        _btnGet.onClick.SetListener(() =>
        {
            MessageManager.Show(Lang.Get("领取成功"));
            _MallShopTab._instance.GetVipShopInfo();
            Close();
        });
    }

}
