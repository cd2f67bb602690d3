using UnityEngine;

/// <summary>
/// 脱离使用MonoBehaviour作为组件的做的一次尝试
/// </summary>
public interface IUpdate
{
    /// <summary>
    /// Exposes gameObject so something that is not a MonoBehaviour can still be tied to a scene
    /// object.
    /// </summary>
    GameObject gameObject { get; }
    void Update();
}
