/*
 * Activates a notice panel and fills in the title and text for the first part a spy report failed
 * to gather. It checks in this order: troop count (soldier is -1), defending ships (yard is null),
 * then main ships (ship is null). If none of these is missing, the panel is shown with its
 * previous text unchanged.
 */
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// 侦察邮件中没有侦察到的文本提示
/// </summary>
public class _MailSpyInfoNote : MonoClass
{
    Text _textTitle;
    Text _textContent;

    public _MailSpyInfoNote(Transform trans) : base(trans)
    {
        _textTitle = transform.Find<Text>("Text_title");
        _textContent = transform.Find<Text>("Text_desc");
    }

    public override void OnCreateMono()
    {
    }

    public void Show(P_SpyMail _spyMail)
    {
        transform.gameObject.SetActive(true);
        if (_spyMail.soldier == -1)
        {//兵力信息
            _textTitle.text = Lang.Get("兵力信息");
            _textContent.text = Lang.Get("本次侦察未能侦察到兵力信息，可尝试再次侦察， 提高侦查等级或加大侦察力度有机会获得更多信息。");
        }
        else
        {
            if (_spyMail.yard == null)
            {//防守战舰
                _textTitle.text = Lang.Get("防守战舰");
                _textContent.text = Lang.Get("本次侦察未能侦察到防守战舰信息，可尝试再次侦察， 提高侦查等级或加大侦察力度有机会获得更多信息。");
            }
            else
            {
                if (_spyMail.ship == null)
                {//主力战舰
                    _textTitle.text = Lang.Get("主力战舰");
                    _textContent.text = Lang.Get("本次侦察未能侦察到主力战舰信息，可尝试再次侦察， 提高侦查等级或加大侦察力度有机会获得更多信息。");
                }
            }
        }
    }
}
