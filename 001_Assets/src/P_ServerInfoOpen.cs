/// <summary>
/// Server feature flags for cdkey and rank, plus a qq string.
/// </summary>
public class P_ServerInfoOpen
{
	public int cdkey_open;
	public int rank_open;
	public string qq;//控制面板☛游戏服务端配置☛福利QQ群
}
