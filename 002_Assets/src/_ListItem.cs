/*
 * Base for rows managed by _ListView. The view sets List and ItemModelType when it creates an
 * item. The default CompareTo throws, so subclasses must override it before _ListView.Sort is
 * used. RemoveFromList returns the item to the view's pool.
 */
using System;
using UnityEngine;

public abstract class _ListItem : MonoBehaviour, IComparable
{
    [HideInInspector]
    public _ListView List;

    public int ItemModelType { get; set; }

    public GameObject Root { get; set; }

    #region Override_methods

    public virtual int CompareTo(object obj)
    {
        throw new NotImplementedException();
    }

    #endregion

    #region Public_methods

    public void RemoveFromList()
    {
        List.RemoveItem(this);
    }

    /// <summary>
    /// Root must be assigned before this is called, otherwise it throws.
    /// </summary>
    public void SetVisible(bool visible)
    {
        if (Root == null)
        {
            throw new Exception("ListItemRoot is null!");
        }
        Root.SetActive(visible);
    }

    #endregion
}
