using System;
using UnityEngine;

/// <summary>
/// Row of a ListView: a plain object over a copy of the list's item model, like JDBehaviour.
/// OnCreate runs once, when the row is first made; rows are reused after a remove or Clear.
/// </summary>
public abstract class ListItem : IComparable
{
    private Transform _transform;
    public Transform transform
    {
        get { return _transform; }
        set
        {
            _transform = value;
            _gameObject = value.gameObject;
        }
    }

    private GameObject _gameObject;
    public GameObject gameObject
    {
        get { return _gameObject; }
        set
        {
            _gameObject = value;
            _transform = value.transform;
        }
    }

    public virtual void OnCreate()
    {
    }

    public virtual int CompareTo(object obj)
    {
        throw new NotImplementedException();
    }

    public void SetVisible(bool visible)
    {
        if (gameObject == null)
        {
            throw new Exception("ListItemRoot is null!");
        }
        gameObject.SetActive(visible);
    }
}
