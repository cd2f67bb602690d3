/*
 * Preference key names for sound and background music, each paired with a value: 1.0 for sound and
 * 0.5 for BGM.
 */
using UnityEngine;

public static class GameSetting
{
    public const string Key_Sound = "_gs_sound";
    public const string Key_BGM = "_gs_bgm";

    public const float SoundValue = 1.0f;
    public const float BgmValue = 0.5f;
}
