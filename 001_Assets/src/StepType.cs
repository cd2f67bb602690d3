/// <summary>
/// Four steps that alternate waiting for and being in midday or evening.
/// </summary>
public enum StepType
{
	WaitMid,
	InMidday,
	WaitEvening,
	InEvening
}
