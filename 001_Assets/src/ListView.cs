using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// List of ListItem rows under a content transform. Each row is a copy of an item model: the
/// model registered for the row's type by AddItemModel, else the default model. Removed rows
/// are hidden and kept for reuse.
/// </summary>
public class ListView
{
    public List<ListItem> _listItems = new List<ListItem>(8);

    private ScrollRect _scrollRect;
    private Transform _listContent;
    private GameObject _listItemModel;
    private readonly Dictionary<Type, GameObject> _itemModels = new Dictionary<Type, GameObject>();
    private readonly List<ListItem> _freeList = new List<ListItem>(8);

    public ScrollRect ScrollRect
    {
        get
        {
            if (_scrollRect == null)
            {
                _scrollRect = _listContent.parent.parent.GetComponent<ScrollRect>();
            }
            return _scrollRect;
        }
    }

    /// <summary>
    /// root is a scroll view (its content holds the rows) or the content itself; the default
    /// item model is the content's first child.
    /// </summary>
    public static ListView Create<T>(Transform root) where T : ListItem, new()
    {
        ScrollRect scrollRect = root.GetComponent<ScrollRect>();
        return Create<T>(scrollRect, scrollRect != null ? scrollRect.content : root);
    }

    /// <summary>
    /// A null scrollRect is found from the content (content/Viewport/ScrollRect); a null model is
    /// the content's first child.
    /// </summary>
    public static ListView Create<T>(ScrollRect scrollRect, Transform content, GameObject itemModel = null) where T : ListItem, new()
    {
        var listView = new ListView();
        listView._scrollRect = scrollRect;
        listView._listContent = content;
        listView._listItemModel = itemModel != null ? itemModel : content.GetChild(0).gameObject;
        listView._listItemModel.SetActive(false);
        return listView;
    }

    /// <summary>
    /// Rows of type T are copies of itemModel from now on.
    /// </summary>
    public void AddItemModel<T>(GameObject itemModel) where T : ListItem, new()
    {
        itemModel.SetActive(false);
        _itemModels[typeof(T)] = itemModel;
    }

    public T AddItem<T>() where T : ListItem, new()
    {
        T item = GetOrCreateItem<T>();
        item.transform.SetAsLastSibling();
        _listItems.Add(item);
        return item;
    }

    /// <summary>
    /// Adds the row at the top. itemModelType -1 is the model for T, as in AddItem.
    /// </summary>
    public T InsertItem<T>(int itemModelType = -1) where T : ListItem, new()
    {
        T item = GetOrCreateItem<T>();
        item.transform.SetAsFirstSibling();
        _listItems.Insert(0, item);
        return item;
    }

    private T GetOrCreateItem<T>() where T : ListItem, new()
    {
        T item = null;
        for (int i = _freeList.Count - 1; i >= 0; i--)
        {
            if (_freeList[i].GetType() == typeof(T))
            {
                item = (T)_freeList[i];
                _freeList.RemoveAt(i);
                break;
            }
        }
        if (item == null)
        {
            GameObject model;
            if (!_itemModels.TryGetValue(typeof(T), out model))
            {
                model = _listItemModel;
            }
            item = new T();
            item.gameObject = UnityEngine.Object.Instantiate(model);
            item.transform.SetParent(_listContent, false);
            item.OnCreate();
        }
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }

    public void Clear()
    {
        for (int i = _listItems.Count - 1; i >= 0; i--)
        {
            RemoveItemAt(i);
        }
    }

    public void RemoveItemAt(int index)
    {
        ListItem item = _listItems[index];
        _listItems.RemoveAt(index);
        _freeList.Add(item);
        item.gameObject.SetActive(false);
    }

    public void RemoveItem(ListItem item)
    {
        int index = _listItems.IndexOf(item);
        if (index == -1)
        {
            throw new Exception("Can't find listItem to remove");
        }
        RemoveItemAt(index);
    }
}
