/*
 * Spreads a comma-separated item list across rows, one _PlnItemLine per child transform, with at
 * most _itemCount items in each row. Init(len) must run first to build the rows.
 */
using UnityEngine;

public class _PlnItemMod : JDBehaviour
{


    _PlnItemLine[] _itemLines;
    int _itemCount;
    bool _isInit;
    void CleanAll()
    {
        for (int i = 0; i < _itemLines.Length; i++)
        {
            _itemLines[i].ShowItems("");
        }
    }

    /// <summary>
    /// For example, with _itemCount 5 and "a,b,c,d,e,f,g", row 0 gets a to e and row 1 gets f and
    /// g. Entries beyond the last row are dropped.
    /// </summary>
    public void ShowProduction(string _str_production)
    {
        // Once this is set, Init skips its CleanAll.
        _isInit = true;
        CleanAll();
        string _tmp_str = "";
        int _count = 0;
        int tempLineIndex = 0;
        int tempItemIndex = 0;
        string[] array = _str_production.Split(',');

        foreach (var item in array)
        {
            _count++;
            tempItemIndex++;
            if (string.IsNullOrEmpty(_tmp_str))
                _tmp_str = item;
            else
                _tmp_str = _tmp_str + "," + item;

            // A row is flushed when it is full or when the last entry is reached. A trailing comma
            // adds an empty last entry, which ShowItems discards.
            if (_count == array.Length || tempItemIndex >= this._itemCount)
            {

                if (tempLineIndex < _itemLines.Length)
                {
                    _itemLines[tempLineIndex].ShowItems(_tmp_str);
                    tempItemIndex = 0;
                    _tmp_str = "";
                    tempLineIndex++;
                }
            }

        }
    }

    public void Init(int len)
    {
        // One line is created per child transform, so the child count decides how many rows can be
        // filled.
        _itemLines = new _PlnItemLine[transform.childCount];
        _itemCount = len;
        for (int i = 0, l = _itemLines.Length; i < l; i++)
        {
            _itemLines[i] = new _PlnItemLine(transform.GetChild(i), len);
        }
        if (!_isInit)
        {
            CleanAll();
        }
    }



}
