/// <summary>
/// Shows the player's own row in a weekly count ranking and lets them page through the count
/// thresholds of one reward table, chosen by the tab number given to the constructor (1, 2 or 3
/// pick the requirement wording). The constructor caches child widgets and wires the left and right
/// buttons, which call Refresh with the step one lower or one higher. Refresh stores the info and
/// loads the threshold list from config on its first call only. It then rebuilds the reward icon
/// and amount, the requirement text, the claim button and the claimed marker for the current step.
/// The claim request and the claimed check both use the id 1 + 100 × tab + step, so tab 2 at step 3
/// gives 204.
/// </summary>
public class _RankListItem_me 
{
    /// <summary>
    /// Tab number from the constructor; it selects the threshold list, the reward rows, the
    /// requirement wording and the reward id base.
    /// </summary>
    private int _rankItem_me_type = 1;
    private UnityEngine.UI.Text _textRank;
    private UnityEngine.UI.Text _textCount;
    private UnityEngine.UI.Text _textRewardsCount;
    private UnityEngine.UI.Image _iconRewards;
    private UnityEngine.UI.Text _textGetRewards;
    private UnityEngine.UI.Button _btnGetRewards;
    private UnityEngine.UI.Text _textBtnWord;
    private UnityEngine.GameObject _btnNoRewards;
    private UnityEngine.UI.Button _btnBack;
    private UnityEngine.UI.Button _btnForward;
    /// <summary>
    /// Index into RankItem_me_counts for the threshold now shown; the arrow handlers keep it within
    /// 0 to Count - 1.
    /// </summary>
    private int _rankItem_me_counts_step;
    /// <summary>
    /// Threshold counts for this tab, loaded on the first Refresh and reused after that; the
    /// forward handler reads its Count, so it relies on Refresh having run first.
    /// </summary>
    private System.Collections.Generic.List<int> RankItem_me_counts;
    private P_RankItemMe Info;
    private UnityEngine.Transform transform;


    public _RankListItem_me(UnityEngine.Transform t, int tab)
    {
        _rankItem_me_type = tab;
        transform = t;
        _textRank = transform.Find<UnityEngine.UI.Text>("Rank", true);
        _textCount = transform.Find<UnityEngine.UI.Text>("Count", true);
        _textRewardsCount = transform.Find<UnityEngine.UI.Text>("icon/Text", true);
        _iconRewards = transform.Find<UnityEngine.UI.Image>("icon/Image/Icon", true);
        _textGetRewards = transform.Find<UnityEngine.UI.Text>("Text", true);
        _btnGetRewards = transform.Find<UnityEngine.UI.Button>("Button_01", true);
        _textBtnWord = transform.Find<UnityEngine.UI.Text>("Button_01/Text", true);
        _btnNoRewards = transform.Find("Button_03").gameObject;
        _btnBack = transform.Find<UnityEngine.UI.Button>("btnLeft", true);
        _btnForward = transform.Find<UnityEngine.UI.Button>("btnRight", true);
        // The pre-decrement moves the step before Refresh reads it; at step 0 a click does
        // nothing.
        _btnBack.onClick.AddListener(() => 
        {
            if (_rankItem_me_counts_step > 0)
            {
                Refresh(Info, --_rankItem_me_counts_step);
            }

        });
        _btnForward.onClick.AddListener(()=>
        {
            if (_rankItem_me_counts_step < RankItem_me_counts.Count - 1)
            {
                Refresh(Info, ++_rankItem_me_counts_step);
            }
        });
    }

    public void Refresh(P_RankItemMe info, int step = 0)
    {
        Info = info;
        _textRank.text = string.Format(Lang.Get("当前排名: {0}"), info.rank);
        _textCount.text = string.Format(Lang.Get("当前次数: {0}次"), info.count);
        _rankItem_me_counts_step = step;

        if (RankItem_me_counts == null)
        {
            RankItem_me_counts = Cfg.StateReward.GetCountSteps(_rankItem_me_type) ;
        }
        // The back arrow hides on the first threshold and the forward arrow on the last; with a
        // single threshold both hide.
        _btnBack.gameObject.SetActive(step != 0);
        _btnForward.gameObject.SetActive(step != RankItem_me_counts.Count - 1);

        // Reward row for the threshold value at this step, e.g. thresholds [5, 10, 20] at step 1
        // look up count 10; only the first parsed item of its reward string is shown.
        var data = Cfg.StateReward.GetData(_rankItem_me_type, RankItem_me_counts[step]);
        var item = GlobalUtils.ParseItem(data.reward)[0];
        _textRewardsCount.text = "x" + GLobal.NumFormat(item.count);
        _iconRewards.sprite = Cfg.Item.GetItemIcon(item.id);
        switch (_rankItem_me_type)
        {
            case 1:
                _textGetRewards.text = string.Format(Lang.Get("本周袭击成功{0}次时可领取"), RankItem_me_counts[_rankItem_me_counts_step]);
                break;
            case 2:
                _textGetRewards.text = string.Format(Lang.Get("本周战役胜利{0}次时可领取"), RankItem_me_counts[_rankItem_me_counts_step]);
                break;
            case 3:
                _textGetRewards.text = string.Format(Lang.Get("本周建设{0}次时可领取"), RankItem_me_counts[_rankItem_me_counts_step]);
                break;
        }
        // SetListener replaces the previous handler, and the lambda reads the step field at click
        // time, so the claim always targets the step on screen.
        _btnGetRewards.onClick.SetListener(()=>
        {
            Uinfo.Instance.CountryRank.GetRankCountReward(_rankItem_me_type, 1 + 100 * _rankItem_me_type + _rankItem_me_counts_step, (P_Item it) =>
            {
                // A successful claim shows the claimed marker at once without another Refresh.
                _btnNoRewards.SetActive(true);
            });
        });

        // Claiming is enabled once the player's count reaches the threshold, e.g. count 12 against
        // threshold 10.
        if (info.count >= RankItem_me_counts[step])
        {
            _btnGetRewards.interactable = true;
            _textBtnWord.text = Lang.Get("领取");
        }
        else
        {
            _btnGetRewards.interactable = false;
            _textBtnWord.text = Lang.Get("未达成");
        }

        // Uses the same id formula as the claim request, so the marker reflects whether this exact
        // step was claimed.
        var type = 1 + 100 * _rankItem_me_type + _rankItem_me_counts_step;
        _btnNoRewards.SetActive(Uinfo.Instance.CountryRank.IsGotReward(type));
    }
}
