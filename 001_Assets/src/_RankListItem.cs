/*
 * Draws one row of a ranking list: head icon, rank, name, count and the reward for that rank, all
 * tinted by rank. Clicking the row opens a player-info dialog. OnCreate must run before Refresh,
 * because it finds the widgets and builds the color table.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 排名列表Item.cs
/// </summary>
public class _RankListItem : ListItem
{
    Image _imgHead;
    Text _textRank;
    Text _textName;
    Text _textCount;
    Text _textRewardsCount;
    Image _iconRewards;
    Button _btnPlayerInfo;


    Color[] _color;
    P_RankItem _info;

    public void Refresh(int rank , P_RankItem info)
    {
        // Rank 0 hides the row and returns before _info is replaced, so the row keeps the previous
        // entry's info.
        if (rank == 0)
        {
            transform.gameObject.SetActive(false);
            return;
        }
        else
        {
            transform.gameObject.SetActive(true);
        }

        _info = info;

        _imgHead.sprite = Cfg.Role.GetHeadIcon(info.uphoto);

        _textRank.text = rank.ToString();
        _textName.text = info.uname;
        _textCount.text = info.count.ToString();

        P_Item rewardsItem = Uinfo.Instance.CountryRank.GetRankReward(rank);
        _textRewardsCount.text = rewardsItem.count.ToString();
        _iconRewards.sprite = Cfg.Item.GetItemIcon(rewardsItem.id);

        Color color = GetRankColor(rank);
        _textRank.color = color;
        _textName.color = color;
        _textRewardsCount.color = color;
        _textCount.color = color;
    }

    /// <summary>
    /// Ranks 1 to 5 use _color[0] to _color[4], so rank 3 uses _color[2]; rank 6 and above all
    /// share _color[5].
    /// </summary>
    Color GetRankColor(int rank)
    {
        if (rank <= 5)
            return _color[rank - 1];
        else
            return _color[5];
    }

    public override void OnCreate()
    {
        _imgHead = transform.Find<Image>("ImageHead");
        _textRank = transform.Find<Text>("TextRank");
        _textName = transform.Find<Text>("TextName");
        _textCount = transform.Find<Text>("TextCount");
        _textRewardsCount = transform.Find<Text>("TextPrize");
        _iconRewards = transform.Find<Image>("ImgRewards");
        _btnPlayerInfo = transform.GetComponent<Button>();

        _color = new Color[6]
        {
            new Color(0.8f,0.2f,1f),
            new Color(1,0.2f,0.2f),
            new Color(1,0.8f,0f),
            new Color(0,1f,0.2f),
            new Color(0,0.8f,1f),
            new Color(0.5f,0.9f,1.0f),
        };

        _btnPlayerInfo.onClick.AddListener(() =>
        {
            if (_info == null) return;

            // The dialog takes ustate from the local player's info, while the name, id and level
            // come from the ranked entry.
            int playerState = Uinfo.Instance.Player.Info.ustate;
            DialogManager.Show<_D_CheckPlayerInfo>()
                .OnShow(new P_Chat()
                {
                    uname = _info.uname,
                    uid = _info.uid,
                    ustate = playerState,
                    ulevel = _info.ulevel
                });
        });
    }
}
