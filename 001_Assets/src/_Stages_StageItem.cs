/*
 * Drives one node of the rebel stage map: a path line back to the previous node, plus either a
 * boss marker or a normal marker chosen by the node's config type. OnCreate must run first to bind
 * the child objects under the given transform. SetInfo then stores the config and state, marks the
 * item Init and shows the matching marker. InitLine and SetTransitionAnime connect the line to the
 * previous node. SetEmpty clears Init, so later RefreshUI and InitLine calls do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Stages_StageItem
{
    [SerializeField]
    [Tooltip("路径")]
    private _StageItem_Line _line;

    [SerializeField]
    [Tooltip("boss叛军")]
    private _StageItem_Boss _itemBoss;

    [SerializeField]
    [Tooltip("普通叛军")]
    private _StageItem_Normal _itemNormal;

    [SerializeField]
    [Tooltip("对应实体")]
    public Transform transform;

    /// <summary>
    /// Previous node, set in InitLine; its transform position is where this node's line starts.
    /// </summary>
    private _Stages_StageItem _beforeStage;
    public cfg_rebel_dungeon _info { get; private set; }

    public P_Rebel_state _rebel_state { get; private set; }

    /// <summary>
    /// True only between SetInfo and SetEmpty; RefreshUI and InitLine return early while it is
    /// false.
    /// </summary>
    public bool Init
    { get; private set; }
    private void Clean()
    {
        Init = false;
        _line.Hide();
        _itemBoss.gameObject.SetActive(false);
        _itemNormal.gameObject.SetActive(false);
    }
    public void RefreshUI()
    {
        if (!Init)
        {
            return;
        }
        // Only the marker matching the node type is updated; the other one is hidden.
        if (_info.type == RebelNodeType.Boss)
        {
            _itemBoss.SetInfo(_info,_rebel_state);
            _itemNormal.gameObject.SetActive(false);
        }
        else
        {
            _itemNormal.SetInfo(_info,_rebel_state);
            _itemBoss.gameObject.SetActive(false);
        }
    }
    public void SetInfo(cfg_rebel_dungeon info,P_Rebel_state detail_info)
    {
        transform.gameObject.SetActive(true);
        // Both markers are hidden first, so only the one RefreshUI picks gets updated.
        _itemBoss.gameObject.SetActive(false);
        _itemNormal.gameObject.SetActive(false);
        Init = true;
        _info = info;
        _rebel_state = detail_info;
        RefreshUI();

    }

    public void SetEmpty()
    {
        Clean();
    }

    public void SetDefault()
    {
        _itemBoss.SetEmpty();
        _itemNormal.SetEmpty();
    }

    public void InitLine(_Stages_StageItem beforeStage)
    {
        if (!Init)
            return;
        _beforeStage = beforeStage;
        if (beforeStage == null)
        {
            _line.transform.gameObject.SetActive(false);
            return;
        }
        _line.transform.gameObject.SetActive(true);
        // The second argument is true when this node's mid is at or below the player's next_rebel,
        // e.g. mid 3 with next_rebel 5 gives true.
        _line.Init(_beforeStage.transform.position,_info.mid<=Uinfo.Instance.Stage.RebelInfo.next_rebel);
    }

    public void SetTransitionAnime(_Stages_StageItem beforeStage)
    {
        // The transition runs only while win_count is 0 or 1; nodes won more than once skip it.
        if (_rebel_state.win_count > 1)
            return;
        _line.InitByAnime(beforeStage, this);
    }

    public void StopTransitionAnime()
    {
        _line.StopAnime();
    }

    public void OnCreate(Transform t)
    {
        transform = t;
        // Children are found by the names "Line", "Boss" and "Normal" under t; every field used
        // elsewhere is assigned here.
        _line = new _StageItem_Line(transform.Find("Line"));
        _itemBoss = new _StageItem_Boss();
        _itemNormal = new _StageItem_Normal();
        _itemBoss.OnCreate(transform.Find("Boss"));
        _itemNormal.OnCreate(transform.Find("Normal"));
    }
}
