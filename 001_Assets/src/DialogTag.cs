/*
 * Consecutive integer tags from 0 to 10 for the default, fleet, player info, stages, airship,
 * mail, mission, pay, country, world collection and mall dialogs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 打开窗口（用于用户新手指导）
/// </summary>
public static class DialogTag
{
    public const int _D_Default = 0;
    public const int _D_Fleet = 1;
    public const int _D_PlayerInfo = 2;
    public const int _D_Stages = 3;
    public const int _D_Airship = 4;
    public const int _D_Email = 5;
    public const int _D_Mission = 6;
    public const int _D_Pay = 7;
    public const int _D_Country = 8;
    public const int _D_World_Collection = 9;
    public const int _D_Mall = 10;
}
