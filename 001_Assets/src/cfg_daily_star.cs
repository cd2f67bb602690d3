/// <summary>
/// One row per daily star level.
/// </summary>
public class cfg_daily_star
{
    public int star { get; set; }  //每日星级
    public int rate { get; set; }  //星级对应可获量
    public string reward { get; set; }  //每日任务星产出
    /// <summary>
    /// Mission ids for this star level, kept as a single string.
    /// </summary>
    public string tids { get; set; }  //该星级指向的任务
}
