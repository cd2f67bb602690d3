/*
 * World mission entry contract: binds an icon, text and finish tag, reports completion, handles
 * clicks and updates, and keeps an id.
 */
using UnityEngine;
using UnityEngine.UI;

public interface Interface_WorldMission
{
    void SetItem(Image icon, Text text, GameObject finishTag);
    bool IsFinish();
    void SetActive(bool x);
    void OnClick();
    void OnUpdate();
    int GetMissionId();
    void SetMissionId(int id);
    Interface_WorldMission Refresh();
}
