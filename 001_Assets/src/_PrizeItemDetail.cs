/*
 * Keeps one click handler per reward icon Transform. A click opens an item tip at the icon's
 * position, showing either an item by id and count or a named entry with quality and description.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PrzDetail
{
    public static Dictionary<Transform, _PrizeItemDetail> dict = new Dictionary<Transform, _PrizeItemDetail>(20);
    /// <summary>
    /// Adds an entry only the first time a Transform is passed, so later calls return the same
    /// object and its button listener is added once.
    /// </summary>
    public static _PrizeItemDetail Create(Transform trans)
    {
        if (!dict.ContainsKey(trans))
        {
            dict.Add(trans, new _PrizeItemDetail(trans));
        }
        return dict[trans];
    }
}

public class _PrizeItemDetail : MonoClass
{
    private Button _BtnItem;
    /// <summary>
    /// Stays 0 until a Refresh overload is called, so clicks before then open nothing; the most
    /// recent Refresh decides which tip form opens.
    /// </summary>
    private int type = 0;//type == 1 ReDefind else AwardDefind 
    public void Refresh(int itemid  ,int count)
    {
        type = 1;
        _itemid = itemid;
        _count = count;
    }
    private int _itemid = 1;
    private int _count = 1;
    private string _name;
    private int _qua = 1;
    private string _desc;
    public void Refresh(string name,int qua, string desc)
    {
        type = 2;
        _name = name;
        _qua = qua;
        _desc = desc;
    }

    public _PrizeItemDetail(Transform trans) : base(trans)
    {
        _BtnItem = this.transform.GetComponent<Button>();
        Debug.Assert(_BtnItem != null, "error: can't get button from this transform");
        _BtnItem.onClick.AddListener(() =>
        {
            //获取坐标
            switch (type)
            {
                case 1:
                    DialogManager.Show<_D_ItemTip>().OnShow(_itemid, _count, this.transform.position);
                    break;
                case 2:
                    DialogManager.Show<_D_ItemTip>().OnShowGold(_name, _qua, _desc, this.transform.position);
                    break;
                default:
                    break;
            }
        });
    }

    public override void OnCreateMono()
    {

    }
}
