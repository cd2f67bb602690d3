/*
 * Planet attack panel for the guide. Start sets a deadline 4500 seconds after the server time and
 * queues a blinking animation on the attack button. Update then shows the time left, formatted by
 * SpaceBattleTools.getLastTime_HMS, inside a colour tag after the localized label. Start runs only
 * once per component, so deactivating and reactivating the panel does not restart the countdown.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 攻打土星界面
/// </summary>
public class _SBG_planetPanel : MonoBehaviour {

    [SerializeField] private Text _txtTime;
    [SerializeField] private Image _btnAttack;
    [SerializeField] private Color[] _colors;
    private int countTime;
    // Use this for initialization
    void Start () {
        countTime = (int)(TimeManager.ServerTimestamp + 4500d);

        var _hit = 0.7f;
        // Nine steps alternate between the two colours: the first takes 0.35 s and each of the
        // others 0.7 s, about 5.95 s in all. The last step is _colors[1], so the button stays in
        // that colour.
        Sequence s = DOTween.Sequence();
        s.Append(_btnAttack.DOColor(_colors[1], _hit / 2f));
        s.Append(_btnAttack.DOColor(_colors[0], _hit));
        s.Append(_btnAttack.DOColor(_colors[1], _hit));
        s.Append(_btnAttack.DOColor(_colors[0], _hit));
        s.Append(_btnAttack.DOColor(_colors[1], _hit));
        s.Append(_btnAttack.DOColor(_colors[0], _hit));
        s.Append(_btnAttack.DOColor(_colors[1], _hit));
        s.Append(_btnAttack.DOColor(_colors[0], _hit));
        s.Append(_btnAttack.DOColor(_colors[1], _hit));
    }
	
	// Update is called once per frame
	void Update () {
        _txtTime.text = string.Format(Lang.Get("天体生产中")+ " <Color=#ffff66ff>{0}</Color>", SpaceBattleTools.getLastTime_HMS(countTime));
    }
}
