/*
 * Samples the object's position every SampleRate frames and draws the samples as a connected green
 * line with Gizmos, clearing the trail whenever the component is enabled or started.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 记录游戏对象的运动轨迹。
/// 
/// 轨迹记录使用了Unity的Gizmos模块,可以在场景视图中实时查看结果.请在SceneView中打开Gizmos额选项
/// </summary>
public class MovingTracker : MonoBehaviour
{
    /// <summary>
    /// 轨迹点采样帧数
    /// </summary>
    [Tooltip("轨迹点采样帧数，越小曲线越平滑")]
    public int SampleRate = 10;

    // 轨迹点列表
    private List<Vector3> _posList = new List<Vector3>(256);

    // 绘制Gizmos
    public void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        List<Vector3> posList = _posList;
        // At least two samples are needed before anything is drawn; segment i joins samples i and
        // i+1.
        for (int i = 0; i < posList.Count - 1; i++)
        {
            Vector3 p1 = posList[i];
            Vector3 p2 = posList[i + 1];

            Gizmos.DrawLine(p1, p2);
        }
    }

    void OnEnable()
    {
        _posList.Clear();
    }

    void Start()
    {
        _posList.Clear();
    }

    void Update()
    {
        // SampleRate must be positive; with 10, a point is added on frames 10, 20, 30 and so on.
        if ((Time.frameCount % SampleRate) == 0)
        {
            _posList.Add(this.transform.position);
        }
    }
}
