/*
 * Extension methods let a GameObject gain or find JDBehaviour objects through JDBehaviourManager.
 * The adding forms call Awake on the new behaviour right after it is registered, so the behaviour
 * is already findable when Awake runs.
 */
using UnityEngine;

public static class BehaviourExtensions
{
    public static T AddBehaviour<T>(this GameObject gameObject) where T : JDBehaviour
    {
        var behaviour = JDBehaviourManager.AddBehaviour<T>(gameObject);
        behaviour.Awake();
        return behaviour;
    }
    public static JDBehaviour AddBehaviour(this GameObject gameObject, System.Type type)
    {
        var behaviour = JDBehaviourManager.AddBehaviour(gameObject, type);
        behaviour.Awake();
        return behaviour;
    }

    public static T GetBehaviour<T>(this GameObject gameObject) where T : JDBehaviour
    {
        return JDBehaviourManager.GetBehaviour<T>(gameObject);
    }
}
