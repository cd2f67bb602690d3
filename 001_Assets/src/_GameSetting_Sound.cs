/*
 * Maps two on/off toggles under the given Transform to the sound-effect and background-music
 * volumes, and stores each choice in PlayerPrefs under "_gs_sound" and "_gs_bgm". The static
 * InitDefault loads the stored volumes into the audio manager at startup. The constructor first
 * attaches click callbacks (Init) and then sets each toggle's shown state from the stored value
 * (InitSet). Sound toggles between 1 and 0 and music between 0.5 and 0, so the "on" level differs
 * per channel.
 */
using UnityEngine;

/// <summary>
/// 游戏设置条目-声音设置
/// </summary>
public class _GameSetting_Sound
{
    private _SetFunctionEnable _sound;
    private _SetFunctionEnable _bgm;
    private Transform transform;
    ///<summary>
    /// 初始声音设置默认值
    ///</summary>
    public static void InitDefault()
    {
        AudioManager.Instace.SoundVolume =  PlayerPrefs.GetFloat("_gs_sound", 1f);
        AudioManager.Instace.BgmVolume = PlayerPrefs.GetFloat("_gs_bgm", 0.5f);
    }

    public _GameSetting_Sound(Transform trs)
    {
        transform = trs;
        this._sound = new _SetFunctionEnable(transform.Find("Sound"));
        this._bgm = new _SetFunctionEnable(transform.Find("BGM"));
        // Init sets both toggles to on, and InitSet then overrides that with the saved state, so
        // InitSet must run second.
        Init();
        InitSet();
    }

    private void SetSoundEnable(bool _enable)
    {
        if (_enable)
        {
            Game.Instance.AudioManager.SoundVolume = 1f;
            PlayerPrefs.SetFloat("_gs_sound", 1f);
            return;
        }
        Game.Instance.AudioManager.SoundVolume = 0f;
        PlayerPrefs.SetFloat("_gs_sound", 0f);
    }

    private void SetBGMEnable(bool _enable)
    {
        if (_enable)
        {
            Game.Instance.AudioManager.BgmVolume = 0.5f;
            PlayerPrefs.SetFloat("_gs_bgm", 0.5f);
            return;
        }
        Game.Instance.AudioManager.BgmVolume = 0f;
        PlayerPrefs.SetFloat("_gs_bgm", 0f);
    }

    ///<summary>
    /// 初始化
    ///</summary>
    private void Init()
    {
        this._sound.SetDefaultState(true).OnEnableClick(delegate
        {
            this.SetSoundEnable(true);
        }).OnDisableClick(delegate
        {
            this.SetSoundEnable(false);
        });
        this._bgm.SetDefaultState(true).OnEnableClick(delegate
        {
            this.SetBGMEnable(true);
        }).OnDisableClick(delegate
        {
            this.SetBGMEnable(false);
        });
    }

    ///<summary>
    ///初始化设置值
    ///</summary>
    private void InitSet()
    {
        // A toggle shows on only when the stored value is about equal to its on level. A stored 0
        // shows off, and so would any other value, such as 0.3.
        this._bgm.SetDefaultState(Mathf.Approximately(PlayerPrefs.GetFloat("_gs_bgm", 0.5f), 0.5f));
        this._sound.SetDefaultState(Mathf.Approximately(PlayerPrefs.GetFloat("_gs_sound", 1f), 1f));
    }
}
