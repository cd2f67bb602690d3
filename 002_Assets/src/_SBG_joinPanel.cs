/*
 * Scripted join panel for the guide. Show activates it, resets the own and enemy army counters to
 * fixed starting totals, and sets a deadline 900 seconds after the current server time. Update
 * rewrites the remaining time on every frame. AddArmy adds to the own counter and flashes the
 * attack button, while AddArmy_enemy only adds to the enemy counter.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 添加同盟协防部队界面
/// </summary>
public class _SBG_joinPanel : MonoBehaviour {


    [SerializeField] private Text _txtTime;
    [SerializeField] private _TextCountNumber _txtArmy;
    [SerializeField] private _TextCountNumber _txtArmy_Enemy;
    [SerializeField] private Image _btnAttack;
    [SerializeField] private Color[] _colors;
    private int countTime;

    public void Show()
    {
        gameObject.SetActive(true);
        Reset();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void AddArmy(int army)
    {
        _txtArmy.AddNum(army);

        var hit = 0.5f;

        Sequence s = DOTween.Sequence();
        // The flash goes to _colors[1] in 0.25 s and then back to _colors[0] in 0.5 s, so _colors
        // needs at least two entries.
        s.Append(_btnAttack.DOColor(_colors[1], hit / 2f));
        s.Append(_btnAttack.DOColor(_colors[0], hit));

    }

    public void AddArmy_enemy(int army)
    {
        _txtArmy_Enemy.AddNum(army);
    }

    private void Reset()
    {
        _txtArmy.Reset(52300);
        _txtArmy_Enemy.Reset(128000);
        countTime = (int)TimeManager.ServerTimestamp + 900;
    }

    void Update()
    {
        _txtTime.text = SpaceBattleTools.getLastTime(countTime);
    }
}
