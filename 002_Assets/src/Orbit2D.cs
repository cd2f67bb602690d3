using UnityEngine;

/// <summary>
/// 2D轨道运动
/// </summary>
public class Orbit2D : MonoBehaviour
{
    /// <summary>
    /// 围绕的对象
    /// </summary>
    public Transform pivotObject;
    /// <summary>
    /// 初始时，位置differ与位置pivotObject的距离
    /// </summary>
    public float distance;
    /// <summary>
    /// 运动方向
    /// </summary>
    public Transform direction1;
    /// <summary>
    /// 运动速度
    /// </summary>
    public float speed = 1.0f;

    void Awake()
    {
        // The radius comes from the starting offset, so the serialized distance is overwritten.
        distance = Vector3.Distance(transform.position, pivotObject.position);
    }

    void Update()
    {
        // speed is in degrees per second about direction1's local Z. The object sits along
        // direction1's right axis.
        direction1.Rotate(Vector3.forward, speed * Time.deltaTime, Space.Self);
        transform.position = pivotObject.position;
        transform.position += direction1.right * distance;
    }
}
