using System;
using LitJson;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Action = System.Action;

/// <summary>
/// Action消耗修改
/// </summary>
public interface DialogFleetAction
{
    /// <summary>
    /// 修改消耗
    /// </summary>
    /// <param name="solderNum">兵力</param>
    void RefreshActionCost(int solderNum);
}
