/*
 * Implements IPlatform with no external SDK behind it. Login takes saved credentials from
 * PlayerPrefs, or asks for them on a LocalAccount panel, and hands them as JSON to the
 * SDKInterface component on the GameObject named Main. Device and channel queries return fixed
 * strings, and most SDK actions do nothing.
 */
using System;
using JetBrains.Annotations;
using UnityEngine;

public class PlatformLocal : IPlatform
{
    /// <summary>
    /// This is the four-letter text "null", not a null reference, so the getters returning it never
    /// yield null.
    /// </summary>
    private const string DefaultValueString = "null";

    public static string TestPlatformName = string.Empty;

    private LocalAccount _localAccount;
    private SDKInterface _sdkCallback;

    /// <summary>
    /// Throws unless a GameObject named Main carrying SDKInterface exists, so this class can only
    /// be created once that object is in the scene.
    /// </summary>
    public PlatformLocal()
    {
        GameObject go = GameObject.Find("Main");
        if (go == null)
        {
            throw new Exception("Can't find the SDKInterface GameObject: Main");
        }
        _sdkCallback = go.GetComponent<SDKInterface>();
        if (_sdkCallback == null)
        {
            throw new Exception("Can't find the SDKInterface Component: Main");
        }
    }

    public string getPlatformName()
    {
        return "local";
    }

    public string GetChannel()
    {
        return DefaultValueString;
    }

    public virtual string GetMainServerUrl()
    {
        // The P16_SERVER_URL setting points the client at another server (e.g. a stand-in on this machine).
        string setting = Environment.GetEnvironmentVariable("P16_SERVER_URL");
        if (!string.IsNullOrEmpty(setting))
        {
            return setting;
        }
        // Without the setting, "googleplay" selects one host, and every other name, including the
        // empty default, selects the other.
        switch (TestPlatformName)
        {
            case "googleplay":
                return "http://us.game-server.example";
            case "luobo":
                return "http://cn.game-server.example";
            default:
                return "http://cn.game-server.example";
        }
    }

    public string GetPlatformOSType()
    {
        return "Android";
    }

    public void DoLogin()
    {
        string loginName = null;
        string loginPasswords = null;
        if (PlayerPrefs.HasKey("loginName"))
        {
            loginName = PlayerPrefs.GetString("loginName");
        }
        if (PlayerPrefs.HasKey("loginPasswords"))
        {
            loginPasswords = PlayerPrefs.GetString("loginPasswords");
        }

        // Both stored keys must be non-empty; otherwise the account panel opens instead of logging
        // in.
        if (string.IsNullOrEmpty(loginName) || string.IsNullOrEmpty(loginPasswords))
        {
            SwitchAccount();
        }
        else
        {
            P_LoginData data = new P_LoginData();
            data.code = 1;
            data.login_id = loginName;
            data.login_session = loginPasswords;

            string jsonSerData = JsonUtility.ToJson(data);
            // Calls OnLogin directly and synchronously, so User.login_id and login_session are
            // already set when DoLogin returns.
            _sdkCallback.OnLogin(jsonSerData);
        }
    }

    public void SwitchAccount()
    {
        // The panel is loaded and its OnClose handler wired only on the first call; later calls
        // re-show the same instance.
        if (_localAccount == null)
        {
            _localAccount = JDResources.LoadInstance<LocalAccount>("pfb_LocalAccount");
            _localAccount.OnClose = delegate(string loginid, string pwd)
            {
                // Saving the pair lets the next DoLogin log in without showing the panel.
                PlayerPrefs.SetString("loginName", loginid);
                PlayerPrefs.SetString("loginPasswords", pwd);

                P_LoginData data = new P_LoginData();
                data.code = 1;
                data.login_id = loginid;
                data.login_session = pwd;
                // Goes through OnSdkSwitchAccount, which also clears User.DefaultLogin and runs
                // SDKInterface.OnLoginCallback.
                _sdkCallback.OnSdkSwitchAccount(JsonUtility.ToJson(data));
            };
        }
        _localAccount.gameObject.SetActive(true);
    }

    /// <summary>
    /// Payment does nothing here and raises no OnPay result.
    /// </summary>
    public void DoPay(P_PaymentSendData data)
    {
        
    }

    public string GetDeviceModel()
    {
        return DefaultValueString;
    }

    public string GetDevicePushId()
    {
        return DefaultValueString;
    }

    public string GetDeviceId()
    {
        return DefaultValueString;
    }

    public string GetPackageName()
    {
        return DefaultValueString;
    }

    public string GetDeviceIdIMEI()
    {
        return DefaultValueString;
    }

    public string GetDeviceIdfa()
    {
        return DefaultValueString;
    }

	public void DoPackageUpdate(string url, int mode, int force, Action callback = null)
	{
        // Only shows the URL in an alert. The mode and force values are ignored, and callback is
        // passed to the alert's SetCallback.
        Alert.Ok("包更："+url).SetCallback(callback);
	}

    public void SubmitUinfo(P_DTData data)
    {
        
    }

    public void CreateUinfo(P_DTData data)
    {
        
    }

    public void CompleteGuide()
    {
        
    }

    public void GameInitSuccess()
    {
        
    }

    public string GetLanguage()
    {
        return _LangManager.GetCurrentLangCode();
    }

    public void OpenCustomerService(P_ServiceParams data)
    {
        
    }

    public void PlatformLogEvent(string eventName, string extra)
    {
        
    }

    public string GetInitTime()
    {
        return '0'.ToString();
    }

    public string GetAppCountry()
    {
        return "US";
    }

    public bool IsNeedSdkExit()
    {
        return false;
    }

    public void DoSdkExit()
    {
        
    }

    [NotNull]
    public string GetClipBoardString()
    {
        string str = GUIUtility.systemCopyBuffer;
        // A null buffer becomes an empty string, matching the [NotNull] contract.
        return str ?? string.Empty;
    }

    public string GetLogoType()
    {
        return '1'.ToString();
    }

    public P_SDKConfig GetSDKConfig()
    {
       // Returns a new object on each call, with English as the default language and LangMode 0.
       return new P_SDKConfig(){DefaultLang = "en", LangMode = 0,};
    }

    public void OnGameLogout()
    {
        
    }

    public bool IsCoverRelogin()
    {
        return false;
    }
}
