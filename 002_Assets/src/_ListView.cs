/*
 * A pooled list view. Each item comes from a template: type -1 uses the main template, and any
 * other type indexes the extra templates. Removing an item deactivates it and pushes it onto its
 * type's free list. Creating an item pops the most recently freed one before instantiating a new
 * clone. The order of List matches the sibling order under the content rect whenever items are
 * inserted, added or sorted. Awake must run before any item is requested, because it creates the
 * free lists for the extra templates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _ListView : MonoBehaviour
{
    [Tooltip("列表项模板")]
    [SerializeField]
    private GameObject _listItemModel;

    [Tooltip("列表项模板")]
    [SerializeField]
    private GameObject[] _otherListItemModels;

    [Tooltip("列表项容器")]
    [SerializeField]
    private RectTransform _listContent;

    [HideInInspector]
    public List<_ListItem> List = new List<_ListItem>(8);
    private readonly List<_ListItem> _freeList = new List<_ListItem>(8);
    /// <summary>
    /// One pool per extra template, indexed by ItemModelType.
    /// </summary>
    private List<_ListItem>[] _otherFreeLists;
    private ScrollRect _scrollRect;

    public ScrollRect ScrollRect
    {
        get
        {
            if (_scrollRect == null)
            {
                // Expects the content to be a grandchild of the ScrollRect, as in a
                // content-viewport-scroll rect layout.
                _scrollRect = _listContent.parent.parent.GetComponent<ScrollRect>();
            }
            return _scrollRect;
        }
    }

    public void SetListContent(RectTransform content)
    {
        _listContent = content;
    }

    public void SetListItemModel(GameObject listItemModel)
    {
        _listItemModel = listItemModel;
        // Keeps the template hidden so only its clones appear in the list.
        _listItemModel.SetActive(false);
    }

    /// <summary>
    /// The item reused is the last one on the free list. A new clone keeps its local layout values
    /// when parented, because worldPositionStays is false. Both paths reset the scale and activate
    /// the item. Recording the item type sends the item back to the right pool when it is removed.
    /// </summary>
    private _ListItem GetOrCreateItem(int itemModelType = -1)
    {
        _ListItem item = null;
        var freeList = GetFreeList(itemModelType);
        var itemModel = GetItemModel(itemModelType);
        var cnt = freeList.Count;
        if (cnt > 0)
        {
            item = freeList[cnt - 1];
            freeList.RemoveAt(cnt - 1);
        }
        if (item == null)
        {
            var go = Instantiate(itemModel);
            item = go.GetComponent<_ListItem>();
            item.List = this;
            item.ItemModelType = itemModelType;
            var trans = item.transform;
            trans.SetParent(_listContent, false);
        }
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }

    private GameObject GetItemModel(int itemModelType)
    {
        if (itemModelType == -1)
        {
            return _listItemModel;
        }
        // Any type other than -1 must be a valid index into the extra templates.
        return _otherListItemModels[itemModelType];
    }

    public T InsertDefaultItem<T>(int itemModelType = -1) where T : _ListItem
    {
        var item = GetOrCreateItem(itemModelType);
        item.transform.SetAsFirstSibling();
        List.Insert(0, item);
        // The cast throws InvalidCastException if the template's _ListItem is not a T.
        return (T)item;
    }

    public T AddDefaultItem<T>(int itemModelType = -1) where T : _ListItem
    {
        var item = GetOrCreateItem(itemModelType);
        item.transform.SetAsLastSibling();
        List.Add(item);
        return (T)item;
    }

    public void Clear()
    {
        // Iterates backwards so each RemoveAt leaves the indices not yet visited unchanged.
        for (var i = List.Count - 1; i >= 0; i--)
        {
            RemoveItemAt(i);
        }
    }

    /// <summary>
    /// Orders items with their CompareTo overrides, then sets the sibling indices so the visual
    /// order matches List.
    /// </summary>
    public void Sort()
    {
        List.Sort();
        for (int i = 0; i < List.Count; i++)
        {
            List[i].transform.SetSiblingIndex(i);
        }
    }

    private void Awake()
    {
        // _listItemModel must already be assigned, or this throws.
        _listItemModel.SetActive(false);
        if (_otherListItemModels != null)
        {
            _otherFreeLists = new List<_ListItem>[_otherListItemModels.Length];
            for (int i = 0; i < _otherFreeLists.Length; ++i)
            {
                _otherFreeLists[i] = new List<_ListItem>(8);
                _otherListItemModels[i].SetActive(false);
            }
        }
    }

    private List<_ListItem> GetFreeList(int itemModelType)
    {
        List<_ListItem> freeList = itemModelType == -1 ? _freeList : _otherFreeLists[itemModelType];
        return freeList;
    }

    public void RemoveItemAt(int index)
    {
        // The item stays a child of the content rect, deactivated, until reuse.
        _ListItem currItem = List[index];
        var freeList = GetFreeList(currItem.ItemModelType);
     
            List.RemoveAt(index);
            freeList.Add(currItem);
        
        currItem.gameObject.SetActive(false);
    }

    /// <summary>
    /// Searches by reference and throws if the item is not currently in the list, for example if it
    /// was already removed.
    /// </summary>
    public void RemoveItem(_ListItem item)
    {
        var idx = -1;
        for (var i = 0; i < List.Count; i++)
        {
            if (List[i] == item)
            {
                idx = i;
                break;
            }
        }
        if (idx != -1)
        {
            RemoveItemAt(idx);
        }
        else
        {
            throw new Exception("Can't find listItem to remove");
        }
    }

    public void RemoveAllItems()
    {
        // Does the same as Clear: every item is moved to its pool, last to first.
        for (var i = List.Count - 1; i >= 0; i--)
        {
            RemoveItemAt(i);
        }
    }

    
}
