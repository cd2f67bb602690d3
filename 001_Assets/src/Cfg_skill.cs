/// <summary>
/// cfg_skill 技能表
/// </summary>
public class cfg_skill
{
    /// <summary>
    /// 床位玩家id  1船长,2大副 ,3机长
    /// </summary>
    public int type { get; set; }
    /// <summary>
    /// 技能对应的玩家等级
    /// </summary>
    public int need_ulv { get; set; }
    /// <summary>
    /// name and skill_desc are translated on every read. The setters store the raw key.
    /// </summary>
    private string _name;
    /// <summary>
    /// 名字
    /// </summary>
    public string name
    {
        get { return Lang.TranslateFromDb(_name); }
        set { _name = value; }
    }
    private string _skill_desc;
    /// <summary>
    /// 技能描述
    /// </summary>
    public string skill_desc
    {
        get { return Lang.TranslateFromDb(_skill_desc); }
        set { _skill_desc = value; }
    }


}
