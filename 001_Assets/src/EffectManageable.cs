/*
 * Base for effects tracked by EffectManager. The constructor stores the parent and tag and
 * registers the effect, and DefaultCheck unregisters it once the parent is gone.
 */
using UnityEngine;

public class EffectManageable
{
    public Transform Parent { get; protected set; }

    public int Tag { get; protected set; }

    public EffectManageable(Transform parent, int tag)
    {
        Parent = parent;
        Tag = tag;

        AddToList();
    }

    protected virtual void AddToList()
    {
        EffectManager.OnCreate(this);
    }

    protected virtual void RemoveFromList()
    {
        EffectManager.OnRemove(this);
    }

    public virtual bool DefaultCheck()
    {
        // Unity's overloaded == also reports a destroyed Transform as null.
        if (Parent == null)
        {
            RemoveFromList();

            return false;
        }

        return true;
    }
}
