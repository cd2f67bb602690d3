/*
 * One row of item slots under a Transform. The constructor finds slot children named "01", "02"
 * and so on up to len, and caches each slot's background, icon, optional name text and quality
 * image. ShowItems reads item ids from a comma list and fills one slot per entry in order. Slots
 * without an entry are hidden, and an empty string hides them all.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlnItemLine
{
    Image[] _itemIcon;
    GameObject[] _itemBg;
    Image[] _itemQua;
    Text[] _itemTxts;
    Transform transform;


    /// <summary>
    /// useInStageDetail switches how each slot's quality image is found. Off, it is an Image
    /// anywhere in the row named like the slot; on, it is the Image named "Qua" inside the slot. If
    /// none is found, the entry stays null.
    /// </summary>
    public _PlnItemLine(Transform t, int len, bool useInStageDetail = false)
    {
        transform = t;
        _itemBg = new GameObject[len];
        _itemIcon = new Image[len];
        _itemTxts = new Text[len];
        _itemQua = new Image[len];
        
        for (int i = 1; i <= len; i++)
        {
            // Slot names are zero-padded to two digits: i = 3 gives "03", and i = 12 gives "12".
            string _name = (i > 9 ? "" : "0") + i;
            _itemBg[(i - 1)] = transform.Find(_name).gameObject;
            _itemIcon[(i - 1)] = transform.Find<Image>(_name + "/Image");
            // The name text can be null, which is why ShowItems checks it before writing.
            _itemTxts[(i - 1)] = transform.Find<Text>(_name + "/Text", false);
            
            if (!useInStageDetail)
            {
                var imgs = transform.GetComponentsInChildren<Image>();
                foreach (var img in imgs)
                {
                    if (img.name == _name)
                    {
                        _itemQua[(i - 1)] = img;
                        break;
                    }
                }
            }
            else
            {
                var imgs = _itemBg[(i - 1)].GetComponentsInChildren<Image>();
                foreach (var img in imgs)
                {
                    if (img.name == "Qua")
                    {
                        _itemQua[(i - 1)] = img;
                        break;
                    }
                }
            }
        }
    }

    void SetIcon(Image _img, int _itemId)
    {
        _img.sprite = Cfg.Item.GetItemIcon(_itemId);
    }

    void DoClean()
    {
        for (int i = 0; i < _itemIcon.Length; i++)
        {
            _itemBg[i].gameObject.SetActive(false);
        }
    }

    //格式要求 itemid|count,itemid|count,itemid|count,
    public void ShowItems(string itemStr)
    {
        if (string.IsNullOrEmpty(itemStr))
        {
            DoClean();
            return;
        }
        // A trailing comma would yield an empty last entry, so empty entries are dropped
        // before parsing.
        var _itemArray = itemStr.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
        int itemId = 0;
        for (int i = 0; i < _itemIcon.Length; i++)
        {
            if (i < _itemArray.Length)
            {
                // Only the id before '|' is used and the count is ignored; for example, "1001|5"
                // gives 1001.
                itemId = int.Parse(_itemArray[i].Split('|')[0]);
                SetIcon(_itemIcon[i], itemId);
                PrzDetail.Create(_itemIcon[i].transform).Refresh(itemId, 0);
                _itemBg[i].gameObject.SetActive(true);
                if (i < _itemQua.Length)
                {
                    _itemQua[i].sprite = Cfg.Item.GetItemQuaIconById(itemId);
                }
                if (i < _itemTxts.Length && null != _itemTxts[i])
                {
                    _itemTxts[i].text = Cfg.Item.GetItemName(itemId);
                }
            }
            else
                _itemBg[i].gameObject.SetActive(false);
        }
    }


}
