/*
 * Represents one reusable row of the stage list, holding five stage slots built in OnCreate from
 * the children Rebel1 to Rebel5. Init assigns a row id and can enlarge the row with a chapter
 * title. SetStageItem fills slots by 1-based column and records which columns hold data. Clear
 * returns the lowest or highest mid among those columns, then returns the row to its untitled,
 * normal-size state with RowId 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 关卡选择界面-单行数据
/// </summary>
class _StageItem_Row : ListItem
{
    /// <summary>
    /// 关卡数据
    /// </summary>
    private _Stages_StageItem[] _items;

    /// <summary>
    /// Holds the 1-based column numbers that received data since the last Clear, without
    /// duplicates.
    /// </summary>
    private readonly List<int> _activeRebel = new List<int>();

    public int RowId { get; private set; }

    public readonly Vector2 normalSize = new Vector2(750f, 184f);
    /// <summary>
    /// Height used when the chapter title is shown.
    /// </summary>
    public readonly Vector2 bigSize = new Vector2(750f, 430f);

    GameObject _chapterTitle;
    Text _textChapter;

    #region 重用相关
    public _StageItem_Row Init(int row)
    {
        transform.gameObject.SetActive(true);
        // RowId 0 means fresh or cleared, so every slot is emptied before the row is reused.
        if (RowId == 0)
        {
            foreach (var item in _items)
            {
                item.SetEmpty();
            }
        }
        RowId = row;
        return this;
    }

    public _StageItem_Row Init(int row, string constellationKey)
    {
        var item = Init(row);
        // A null key leaves title and size as they are, so Clear must have reset them beforehand.
        if (constellationKey != null)
        {
            _chapterTitle.SetActive(true);
            _textChapter.text = Lang.Get(constellationKey);
            transform.GetComponent<RectTransform>().sizeDelta = bigSize;
        }
        return item;
    }

    public _Stages_StageItem GetStageItem(int column)
    {
        // Columns are 1-based: column 1 maps to _items[0], and 0 or 6 throws.
        return _items[column - 1];
    }

    public void SetStageItem(int column, cfg_rebel_dungeon data, P_Rebel_state state)
    {
        if (!_activeRebel.Contains(column))
        {
            _activeRebel.Add(column);
        }

        _items[column - 1].SetInfo(data, state);
    }

    public void UpdateUI()
    {
        foreach (var i in _items)
        {
            if (i.Init)
            {
                i.RefreshUI();
            }
        }
    }

    public int Clear(bool returnMax = false)
    {
        // Computed before _activeRebel is cleared, otherwise no mids would be seen.
        int mid = GetActiveMid(returnMax);
        RowId = 0;
        _activeRebel.Clear();
        _chapterTitle.SetActive(false);
        _textChapter.text = "";
        transform.GetComponent<RectTransform>().sizeDelta = normalSize;

        return mid;
    }

    int GetActiveMid(bool returnMax)
    {
        // The sentinels are 0 for max and 10000 for min, and they are returned as-is when no
        // columns are active. With mids 7 and 9, min gives 7 and max gives 9.
        int mid = returnMax ? 0 : 10000;
        for (int i = 0; i < _activeRebel.Count; i++)
        {
            var item = _items[_activeRebel[i] - 1];
            if (item != null)
            {
                if (returnMax && item._info.mid > mid)
                {
                    mid = item._info.mid;
                }
                else if (!returnMax && item._info.mid < mid)
                {
                    mid = item._info.mid;
                }
            }
        }
        return mid;
    }
    #endregion

    public override void OnCreate()
    {
        _chapterTitle = this.Find<Transform>("StagesTitle").gameObject;
        _textChapter = this.Find<Text>("StagesTitle/Text");

        // The row always has exactly five slots, matching Rebel1 to Rebel5.
        _items = new _Stages_StageItem[5];
        for (int i = 0; i < 5; i++)
        {
            _items[i] = new _Stages_StageItem();
            _items[i].OnCreate(this.Find<Transform>("Rebel" + (i + 1)));
        }
    }

    T Find<T>(string path) where T : Object
    {
        return transform.Find<T>(path);
    }
}
