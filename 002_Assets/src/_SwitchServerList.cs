/*
 * Drives a debug panel where a password field gates switching between test and live server lists,
 * forcing package or hot update checks, and toggling the FPS display. Each accepted action changes
 * Config or the platform, then notifies listeners such as RefreshServerList through
 * MainEventCenter. Finally it destroys the panel. A rejected password shows a message and leaves
 * the panel open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _SwitchServerList : MonoBehaviour
{
    [Tooltip("选择主服")][SerializeField]
    private Dropdown _ddPlatform;

    [Tooltip("输入密码")][SerializeField]
    private InputField _input;

    [Tooltip("切换到测试服列表")][SerializeField]
    private Button _btnTest;

    [Tooltip("切换到线上服列表")][SerializeField]
    private Button _btnNormal;

    [Tooltip("包更测试")][SerializeField]
    private Button _btnPackageUpdate;

    [Tooltip("热更测试")][SerializeField]
    private Button _btnHotUpdate;

    [Tooltip("开启/关闭FPS显示")][SerializeField]
    private Button _btnShowFps;

    [Tooltip("取消")][SerializeField]
    private Button _btnNo;

    /// <summary>
    /// Order must match the dropdown options, since _ddPlatform.value indexes this list.
    /// </summary>
    readonly List<string> Platforms = new List<string>()
    {
        "local",
        "googleplay",
        "luobo",
    };

    private const string Passwords = "<debug-password>";

    private const string Passwords2 = "<debug-password-2>";

    /// <summary>
    /// Compares against the first password only and shows 密码错误 (wrong password) on a mismatch.
    /// </summary>
    bool CheckPasswrods()
    {
        if (_input.text == Passwords)
        {
            return true;
        }
        MessageManagerOld.Show("密码错误！");
        return false;
    }
   
	void Start ()
	{
	    // FindIndex gives -1 when the current platform name is not in the list.
	    var index = Platforms.FindIndex(a => a.Equals(PlatformSdk.GetInstance().getPlatformName()));
	    _ddPlatform.value = index;
	    _btnTest.onClick.AddListener(delegate
        {
            if (CheckPasswrods())
            {
                //切换到测试列表
                Config.ForceGetRealServerList = false;
                MessageManagerOld.Show("切换到测试服列表");
                PlatformLocal.TestPlatformName = Platforms[_ddPlatform.value];
                PlatformSdk.Switch(PlatformType.Local);
                MainEventCenter.Instance.RefreshServerList.Broadcast();
                Close();
            }
        });
	    _btnNormal.onClick.AddListener(delegate(){
	        var input = _input.text;
            // On the local platform the second password is required, and only the Config flag
            // changes. On any other platform the first password re-runs Switch with the current
            // platform type.
            if (PlatformSdk.PlatformType == PlatformType.Local)
            {
                if (input != Passwords2)
                {
                    MessageManagerOld.Show("内部测试包不允许切换到线上服!");
                    return;
                }
                MessageManagerOld.Show("切换到线上服列表");
                Config.ForceGetRealServerList = true;
                MainEventCenter.Instance.RefreshServerList.Broadcast();
                Destroy(gameObject);
            }
            else
            {
                if (input == Passwords)
                {
                    MessageManagerOld.Show("切换到线上服列表");
                    PlatformSdk.Switch(PlatformSdk.PlatformType);
                    MainEventCenter.Instance.RefreshServerList.Broadcast();
                    Destroy(gameObject);
                }
                else
                {
                    MessageManagerOld.Show("密码错误");
                }
            }
        });

        _btnPackageUpdate.onClick.AddListener(delegate
        {
            if (CheckPasswrods())
            {
                Config.TestPackagetUpdate = true;
                _VersionManager.CheckUpdate();
                Close();
            }
        });

        _btnHotUpdate.onClick.AddListener(delegate
        {
            if (CheckPasswrods())
            {
                Config.TestHotUpdate = true;
                // Unlike the package test, this resets the stored version before CheckUpdate.
                _VersionManager.ResetVersion();
                _VersionManager.CheckUpdate();
                Close();
            }
        });

        _btnShowFps.onClick.AddListener(delegate
            {
                // The only action on the panel that needs no password.
                MainEventCenter.Instance.SwitchFpsShown.Broadcast();
                Close();
            });

        _btnNo.onClick.AddListener(Close);
	}

    private void Close()
    {
        Destroy(gameObject);
    }
}
