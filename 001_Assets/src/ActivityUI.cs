/*
 * Activity panel base: subclasses implement create and show, while close and aid default empty.
 */
using UnityEngine;
using UnityEngine.UI;


public abstract class ActivityUI : JDBehaviour
{
    public abstract void OnCreate();
    public abstract void OnShow();
    public virtual void OnClose()
    {
    }
    public virtual void SetAid(int aid)
    {
    }
}
