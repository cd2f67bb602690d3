/// <summary>
/// Row in the universe ranking list for one player's entry. Refresh copies the entry's rank, level,
/// office level, power, name and state into properties and labels. CompareTo orders rows by those
/// properties. Clicking the row opens the player info dialog with a chat-style record built from
/// the stored entry.
/// </summary>
public class _UniverseRankListItem : ListItem
{
    UnityEngine.UI.Text _textRank;
    UnityEngine.UI.Text _textPlayer;
    UnityEngine.UI.Text _textLevel;
    UnityEngine.UI.Text _textMilitaryRank;
    UnityEngine.UI.Text _textPpt;
    _UnionIcon _union;
    UnityEngine.UI.Button _btn;

    P_WorldRank _rankData;

    public int Rank { get; private set; }
    public int Union { get; private set; }
    public int Level { get; private set; }
    public int MilitaryRank { get; private set; }
    public int Ppt { get; private set; }
    public string Name { get; private set; }

    public void Refresh(P_WorldRank rankData)
    {
        _rankData = rankData;

        Rank = rankData.rank;
        Level = rankData.ulevel;
        MilitaryRank = rankData.uoffice_lv;
        Ppt = rankData.upower;
        Name = rankData.uname;
        Union = rankData.ustate;

        _textRank.text = Rank + "";
        _textLevel.text = "Lv." + Level;
        // MilitaryRank indexes MilityLevelName directly, so it must lie within that array's
        // bounds.
        _textMilitaryRank.text = Constans.MilityLevelName[MilitaryRank];
        _textPpt.text = Ppt + "";
        _textPlayer.text = Name;
        _union.SetUnion(Union);
    }

    public override int CompareTo(object obj)
    {
        _UniverseRankListItem other = (_UniverseRankListItem)obj;
        // Order is ascending by military rank, then power, then level, then the first character of
        // the name. For example, at equal rank, power 500 sorts before power 800.
        if (MilitaryRank != other.MilitaryRank)
        {
            return MilitaryRank > other.MilitaryRank ? 1 : -1;
        }
        else if (Ppt != other.Ppt)
        {
            return Ppt > other.Ppt ? 1 : -1;
        }
        else if (Level != other.Level)
        {
            return Level > other.Level ? 1 : -1;
        }
        else if (Name != other.Name)
        {
            return Name[0] > other.Name[0] ? 1 : -1;
        }
        else
        {
            return 0;
        }
    }

    public override void OnCreate()
    {
        _textRank = transform.Find<UnityEngine.UI.Text>("Busy/Rank");
        _textPlayer = transform.Find<UnityEngine.UI.Text>("Busy/Player");
        _textLevel = transform.Find<UnityEngine.UI.Text>("Busy/Lv");
        _textMilitaryRank = transform.Find<UnityEngine.UI.Text>("Busy/Military");
        _textPpt = transform.Find<UnityEngine.UI.Text>("Busy/Power");
        _union = new _UnionIcon(transform.Find<UnityEngine.UI.Image>("Busy/_UnionIcon/Image"));
        _btn = transform.FindButton("Busy");
        _btn.onClick.AddListener(() =>
        {
            // Only name, uid, state and level are copied into the P_Chat passed to the dialog.
            var param = new P_Chat
            {
                uname = _rankData.uname,
                uid = _rankData.uid,
                ustate = _rankData.ustate,
                ulevel = _rankData.ulevel
            };
            DialogManager.Show<_D_CheckPlayerInfo>().OnShow(param);
        });
    }
}
