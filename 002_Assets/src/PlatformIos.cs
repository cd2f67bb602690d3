/*
 * iOS implementation of IPlatform that routes members through one native entry point, passing a
 * function name and a string parameter, either empty or JSON from JsonUtility, and returning the
 * native string. It uses the same function names and JSON shapes as the Android bridge, with two
 * differences: GetInitTime answers "0" without a native call, and GameInitSuccess sends no device
 * details.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class PlatformIos : IPlatform
{
    #region IPlatform

    /// <summary>
    /// "__Internal" binds to a function linked statically into the app binary, as iOS plugins are,
    /// and the returned C string is marshalled into a managed string.
    /// </summary>
    [DllImport("__Internal")]
    private static extern string UnityOcBridge(string funcName, string param);

    public string getPlatformName()
    {
        // Query methods pass an empty parameter and hand back whatever string the native side
        // returns, unchanged.
        return UnityOcBridge("PlatformGetName", string.Empty);
    }

    public string GetChannel()
    {
        return UnityOcBridge("PlatformGetChannel", string.Empty);
    }

    public string GetMainServerUrl()
    {
        return UnityOcBridge("getMainServerUrl", string.Empty);
    }

    public string GetPlatformOSType()
    {
        return UnityOcBridge("getPlatformOS", string.Empty);
    }

    public void DoLogin()
    {
        // Same callback name as SwitchAccount; the native return value is ignored.
        P_SdkParamWithFunc param = new P_SdkParamWithFunc()
        {
            callback = "Main:OnLogin",
            otherParams = string.Empty,
        };

        String json = JsonUtility.ToJson(param);
        UnityOcBridge("PlatformLogin", json);
    }

    public void SwitchAccount()
    {
        P_SdkParamWithFunc param = new P_SdkParamWithFunc()
        {
            callback = "Main:OnLogin",
            otherParams = string.Empty,
        };

        String json = JsonUtility.ToJson(param);
        UnityOcBridge("PlatformSwitchAccount", json);
    }

    public void DoPay(P_PaymentSendData data)
    {
        // As on Android, the payment data becomes an escaped JSON string inside the otherParams
        // field of the outer JSON.
        P_PayParams param = new P_PayParams()
        {
            callback = "Main:OnPay",
            otherParams = JsonUtility.ToJson(data),
        };

        String json = JsonUtility.ToJson(param);
        UnityOcBridge("PlatformPay", json);
    }

    public string GetDeviceModel()
    {
        return UnityOcBridge("getDeviceModel", string.Empty);

    }

    public string GetDevicePushId()
    {
        return UnityOcBridge("getDevicePushId", string.Empty);
    }

    public string GetDeviceId()
    {
        return UnityOcBridge("getDeviceId", string.Empty);
    }

    public string GetPackageName()
    {
        return UnityOcBridge("getPackageName", string.Empty);
    }

    public string GetDeviceIdIMEI()
    {
        return UnityOcBridge("getDeviceImei", string.Empty);
    }

    public string GetDeviceIdfa()
    {
        return UnityOcBridge("getDeviceIdfa", string.Empty);
    }

    public void DoPackageUpdate(string url, int mode, int force, Action callback = null)
    {
        // url, mode and force are serialized with JsonUtility into the same shape the Android
        // bridge sends.
        P_UpdateParams param = new P_UpdateParams()
        {
            url = url,
            mode = mode,
            force = force,
        };

        string json = JsonUtility.ToJson(param);
        UnityOcBridge("doPackageUpdate", json);
    }

    public void SubmitUinfo(P_DTData data)
    {
        string param = JsonUtility.ToJson(data);
        UnityOcBridge("PlatformSubmitUinfo", param);
    }

    public void CreateUinfo(P_DTData data)
    {
        string param = JsonUtility.ToJson(data);
        UnityOcBridge("PlatformCreateUinfo", param);
    }

    public void CompleteGuide()
    {
        string param = string.Empty;
        UnityOcBridge("PlatformCompleteGuide", param);
    }

    /// <summary>
    /// Sends an empty parameter, whereas the Android bridge sends a device snapshot.
    /// </summary>
    public void GameInitSuccess()
    {
        UnityOcBridge("gameInitSuccess", string.Empty);
    }

    public string GetLanguage()
    {
        return UnityOcBridge("getLanguage", string.Empty);
    }

    public void OpenCustomerService(P_ServiceParams data)
    {
        string param = JsonUtility.ToJson(data);
        UnityOcBridge("PlatformOpenKefu", param);
    }

    public void PlatformLogEvent(string eventName, string extra)
    {
        // The event name and extra text are wrapped in one JSON object; extra is sent as given, so
        // JSON passed in as extra arrives escaped as a string value.
        P_PlatformLogEvent platformLogEvent = new P_PlatformLogEvent()
        {
            eventName = eventName,
            extra = extra
        };

        string jsonPlatformLogEvent = JsonUtility.ToJson(platformLogEvent);
        UnityOcBridge("PlatformLogEvent", jsonPlatformLogEvent);
    }

    public string GetInitTime()
    {
        // Constant "0" with no native call, so callers get "0" rather than an init time.
        return "0";
    }

    public string GetAppCountry()
    {
        return UnityOcBridge("getAppCountry", string.Empty);
    }


    public bool IsNeedSdkExit()
    {
        // Only an exact "1" counts as true; any other answer, including null, is false.
        return UnityOcBridge("PlatformIsNeedSdkExit", string.Empty) == "1";
    }

    public void DoSdkExit()
    {
        // "Main:DoExitGame" is the callback name carried in the JSON.
        P_SdkParamWithFunc param = new P_SdkParamWithFunc()
        {
            callback = "Main:DoExitGame",
            otherParams = string.Empty,
        };

        string json = JsonUtility.ToJson(param);
        UnityOcBridge("PlatformDoSdkExit", json);
    }

    public string GetClipBoardString()
    {
        return UnityOcBridge("getClipBoardString", string.Empty);
    }

    public string GetLogoType()
    {
        return UnityOcBridge("getLogoType", string.Empty);
    }

    public P_SDKConfig GetSDKConfig()
    {
        string json = UnityOcBridge("getSDKConfig", string.Empty);
        // Parsed with LitJson, which throws on malformed text rather than returning null.
        return LitJson.JsonMapper.ToObject<P_SDKConfig>(json);
    }



    public void OnGameLogout()
    {
        UnityOcBridge("onGameLogout", string.Empty);
    }

    public bool IsCoverRelogin()
    {
        // Same "1" test as IsNeedSdkExit.
        return UnityOcBridge("PlatformIsCoverRelogin", string.Empty) == "1";
    }

    #endregion


}
