/// <summary>
/// Three states for a tech clone: locked, unlocked and activated.
/// </summary>
public enum TechCloneStateType
{
	Lock,
	Unlock,
	Actived
}
