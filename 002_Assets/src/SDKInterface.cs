/*
 * Receives login, account and payment results as JSON strings, parses them with LitJson and
 * updates the static User login fields. On success it stores login_id and login_session. On
 * failure, meaning any code other than 1 including a missing code left at 0, it shows msg in a
 * translated alert. The static OnLoginCallback and OnExitGame are shared by all instances and
 * persist until Clear resets them.
 */
using System;
using System.Diagnostics;
using JetBrains.Annotations;
using LitJson;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class SDKInterface : MonoBehaviour 
{
    public static void Clear()
    {
        OnExitGame = null;
        OnLoginCallback = null;
    }

    [UsedImplicitly]
    public void OnLogin(string result)
    {
        P_LoginData loginData = JsonMapper.ToObject<P_LoginData>(result);

        // Unlike the switch and logout-login paths, a plain login does not run OnLoginCallback.
        if (loginData.code == 1)
        {
            User.login_id = loginData.login_id;
            User.login_session = loginData.login_session;
        }
        else
        {
            Alert.Ok(Lang.TranslateJsonString(loginData.msg));
        }
    }

    /// <summary>
    /// 切换账号
    /// </summary>
    ///  [{"code":1?, 必传，状态码，1成功, 0失败
    ///   "login_id":”用户的唯一标识id”， 必传，用户的唯一标识id
    ///   "login_session" : "xxxxxxxxx",  必传，用户的登录返回的session
    ///   "msg" : ” xxxxxxxxx”           非必传，结果描述}
    ///   ]           
    [UsedImplicitly]
    public void OnSdkSwitchAccount(string result)
    {
        P_LoginData loginData = JsonMapper.ToObject<P_LoginData>(result);

        if (loginData.code == 1)
        {
            User.login_id = loginData.login_id;
            User.login_session = loginData.login_session;
            // Marks the session as not the default login before notifying listeners.
            User.DefaultLogin = false;
            if (OnLoginCallback != null)
            {
                OnLoginCallback();
            }
        }
        else
        {
            Alert.Ok(Lang.TranslateJsonString(loginData.msg));
        }
    }

    /// <summary>
    /// Takes the JSON string like the other handlers but ignores it and clears both login fields.
    /// </summary>
    private void DoClearLoginInfo(string result)
    {
        User.login_id = null;
        User.login_session = null;
    }

    public void OnSdkLogoutAndLogin(string result)
    {
        P_LoginData loginData = JsonMapper.ToObject<P_LoginData>(result);

        if (loginData.code == 1)
        {
            User.login_id = loginData.login_id;
            User.login_session = loginData.login_session;
            // Flags a logout-and-login and, unlike a switch, marks it as the default login.
            User.isLogoutLogin = true;
            {
                User.DefaultLogin = true;
                if (OnLoginCallback != null)
                {
                    OnLoginCallback();
                }
            }
        }
        else
        {
            Alert.Ok(Lang.TranslateJsonString(loginData.msg));
        }
    }

    [UsedImplicitly]
    public void OnPay(string result)
    {
        P_ReceiveCodeData data = JsonMapper.ToObject<P_ReceiveCodeData>(result);
        // Broadcast for success and failure alike, so listeners must check the code.
        MainEventCenter.Instance.ClientRechargeCallback.Broadcast(data.code, data.msg); 
    }

    private void DoExitGame(string result)
    {
        if (OnExitGame != null)
        {
            OnExitGame();
        }
    }

    private sealed class P_ReceiveCodeData
    {
        public int code;
        public string msg;
    }

    public static Action OnLoginCallback;
    public static Action OnExitGame;
}
