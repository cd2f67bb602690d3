/// <summary>
/// Push opcodes of the activity pushes (ActivityManager): the activity ones of OpcodePush, and
/// the daily reset (SERVER_REFRESH, which also resets the daily counters and prompts).
/// </summary>
public static class PushOpcode
{
    public const int ActUpdate = OpcodePush.ACT_PUSH_UPDATE;
    public const int NewAct = OpcodePush.ACT_PUSH_UPDATE_All;
    public const int ActAward = OpcodePush.ACT_PUSH_UPDATE2;
    public const int DayReset = OpcodePush.SERVER_REFRESH;
}
