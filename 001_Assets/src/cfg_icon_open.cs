/// <summary>
/// Feature icon that opens by player level or by a main mission.
/// </summary>
public class cfg_icon_open
{
    public int id { get; set; }  // 图标id
    public string icon { get; set; }  // 功能图标
    public int area { get; set; }  // 所属区(>0 主界面底部1 说明界面按钮3 主界面右上角)
    public int user_lv { get; set; }  // 开启玩家等级
    public int mission_id { get; set; }  // 主线开启,完成该主线就开启
}
