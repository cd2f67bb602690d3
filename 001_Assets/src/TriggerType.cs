/// <summary>
/// Values follow the declaration order from 0, so inserting a member renumbers the later ones.
/// </summary>
public enum TriggerType
{
	SolderSpeedUp5M,
	BuildingSpeedUp5M,
	TechSpeedUp5M,
	/// <summary>
	/// 世界界面自動收藏欄
	/// </summary>
	World_AutoExpand
}
