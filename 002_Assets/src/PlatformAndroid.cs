/*
 * Android implementation of IPlatform that forwards each member to static methods on one Java
 * class through a shared AndroidJavaClass handle. Every call passes one string, either empty or
 * JSON built with JsonUtility. Queries return the Java side's string unchanged, except the two
 * yes/no checks, which compare it with "1", and GetSDKConfig, which parses it with LitJson. Calls
 * that start login, account switching, payment and SDK exit embed a callback name in their JSON.
 */
using System;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class PlatformAndroid : IPlatform
{
    /// <summary>
    /// Snapshot of device details sent to gameInitSuccess; its fields are public, so JsonUtility
    /// writes each one as a JSON key of the same name.
    /// </summary>
    class DeviceInfo
    {
        public string Device;
        public string Gpu;
        public string GLESVersion;
        public string Cpu;
        public string TotalMemory;
        public string OS;
        public string Screen;
        public string Channel;
        public string Platform;
    }


    /// <summary>
    /// Static and assigned in the constructor, so an instance must be created before any member is
    /// used, and each new instance replaces the handle that all instances share.
    /// </summary>
    private static AndroidJavaClass _jc;

    public PlatformAndroid()
    {
        _jc = new AndroidJavaClass("com.rentarel.MyPlatform");
    }

    #region IPlatform

    public string getPlatformName()
    {
        return _jc.CallStatic<String>("PlatformGetName", string.Empty);
    }

    public string GetChannel()
    {
        return _jc.CallStatic<String>("PlatformGetChannel", string.Empty);
    }

    public string GetMainServerUrl()
    {
        return _jc.CallStatic<String>("getMainServerUrl", string.Empty);
    }

    public string GetPlatformOSType()
    {
        return _jc.CallStatic<String>("getPlatformOS", string.Empty);
    }

    public void DoLogin()
    {
        // The callback text travels inside the JSON, and SwitchAccount sends the same
        // "Main:OnLogin" value; the Java method's return string is discarded.
        P_SdkParamWithFunc param = new P_SdkParamWithFunc()
        {
            callback = "Main:OnLogin",
            otherParams = string.Empty,
        };

        String json = JsonUtility.ToJson(param);
        _jc.CallStatic<String>("PlatformLogin", json);
    }

    public void SwitchAccount()
    {
        P_SdkParamWithFunc param = new P_SdkParamWithFunc()
        {
            callback = "Main:OnLogin",
            otherParams = string.Empty,
        };

        String json = JsonUtility.ToJson(param);
        _jc.CallStatic<String>("PlatformSwitchAccount", json);
    }

    public void DoPay(P_PaymentSendData data)
    {
        // The payment data is serialized first and stored as a string field, so the outer JSON
        // carries the payment JSON as an escaped string value in otherParams.
        P_PayParams param = new P_PayParams()
        {
            callback = "Main:OnPay",
            otherParams = JsonUtility.ToJson(data),
        };

        String json = JsonUtility.ToJson(param);
        _jc.CallStatic<String>("PlatformPay", json);
    }

    public string GetDeviceModel()
    {
        return _jc.CallStatic<String>("getDeviceModel", string.Empty);
    }

    public string GetDevicePushId()
    {
        return _jc.CallStatic<String>("getDevicePushId", string.Empty);
    }

    public string GetDeviceId()
    {
        return _jc.CallStatic<String>("getDeviceId", string.Empty);
    }

    public string GetPackageName()
    {
        return _jc.CallStatic<String>("getPackageName", string.Empty);
    }

    public string GetDeviceIdIMEI()
    {
        return _jc.CallStatic<String>("getDeviceImei", string.Empty);
    }

    public string GetDeviceIdfa()
    {
        return _jc.CallStatic<String>("getDeviceIdfa", string.Empty);
    }

    public void DoPackageUpdate(string url, int mode, int force, Action callback = null)
    {
        P_UpdateParams param = new P_UpdateParams()
        {
            url = url,
            mode = mode,
            force = force
        };

        string json = JsonUtility.ToJson(param);
        _jc.CallStatic<string>("doPackageUpdate", json);
    }

    public void SubmitUinfo(P_DTData data)
    {
        string param = JsonUtility.ToJson(data);
        _jc.CallStatic<String>("PlatformSubmitUinfo", param);
    }

    public void CreateUinfo(P_DTData data)
    {
        string param = JsonUtility.ToJson(data);
        _jc.CallStatic<String>("PlatformCreateUinfo", param);
    }

    public void CompleteGuide()
    {
        string param = string.Empty;
        _jc.CallStatic<String>("PlatformCompleteGuide", param);
    }

    public void GameInitSuccess()
    {
        // Unlike the iOS bridge, which sends an empty string, this sends the device snapshot as
        // JSON.
        var devInfo = GetDeviceInfo();
        _jc.CallStatic<String>("gameInitSuccess", JsonUtility.ToJson(devInfo));
    }

    private static DeviceInfo GetDeviceInfo()
    {
        // Fills the snapshot from Unity's SystemInfo and Screen. GLESVersion holds the graphics
        // API name, such as "OpenGLES3" or "Vulkan", and Screen reads as width x height, e.g.
        // "1920x1080". Channel and Platform come through PlatformSdk rather than this instance.
        DeviceInfo devInfo = new DeviceInfo()
        {
            Device = SystemInfo.deviceModel,
            Gpu = SystemInfo.graphicsDeviceName,
            GLESVersion = SystemInfo.graphicsDeviceType.ToString(),
            Cpu = SystemInfo.processorType,
            TotalMemory = SystemInfo.systemMemorySize.ToString(),
            OS = SystemInfo.operatingSystem,
            Screen = String.Format("{0}x{1}", Screen.width, Screen.height),
            Channel = PlatformSdk.GetInstance().GetChannel(),
            Platform = PlatformSdk.GetInstance().getPlatformName()
        };
        return devInfo;
    }

    public string GetLanguage()
    {
        return _jc.CallStatic<String>("getLanguage", string.Empty);
    }

    public void OpenCustomerService(P_ServiceParams data)
    {
        string param = JsonUtility.ToJson(data);
        _jc.CallStatic<String>("PlatformOpenKefu", param);
    }

    public void PlatformLogEvent(string eventName, string extra)
    {
        P_PlatformLogEvent platformLogEvent = new P_PlatformLogEvent()
        {
            eventName = eventName,
            extra = extra
        };

        string jsonPlatformLogEvent = JsonUtility.ToJson(platformLogEvent);
        _jc.CallStatic<String>("PlatformLogEvent", jsonPlatformLogEvent);
    }

    public string GetInitTime()
    {
        // Passed through as text; the iOS bridge returns the constant "0" instead.
        return _jc.CallStatic<string>("getInitTimeMillis", string.Empty);
    }

    public string GetAppCountry()
    {
        return _jc.CallStatic<string>("getAppCountry", string.Empty);
    }


    public bool IsNeedSdkExit()
    {
        // Only the exact string "1" means true; a null or any other answer is false.
        return _jc.CallStatic<string>("PlatformIsNeedSdkExit", string.Empty) == "1";
    }

    public void DoSdkExit()
    {
        // Sends the "Main:DoExitGame" callback name in the JSON, in the same shape as DoLogin.
        P_SdkParamWithFunc param = new P_SdkParamWithFunc()
        {
            callback = "Main:DoExitGame",
            otherParams = string.Empty,
        };

        string json = JsonUtility.ToJson(param);
        _jc.CallStatic<String>("PlatformDoSdkExit", json);
    }

    public string GetClipBoardString()
    {
        return _jc.CallStatic<String>("getClipBoardString", string.Empty);
    }

    public string GetLogoType()
    {
        return _jc.CallStatic<String>("getLogoType", string.Empty);
    }

    public P_SDKConfig GetSDKConfig()
    {
        string json = _jc.CallStatic<String>("getSDKConfig", string.Empty);
        // LitJson maps the JSON keys onto P_SDKConfig members; text that is not valid JSON makes
        // it throw instead of returning null.
        return LitJson.JsonMapper.ToObject<P_SDKConfig>(json);
    }

    public void OnGameLogout()
    {
        _jc.CallStatic<String>("onGameLogout", string.Empty);
    }

    public bool IsCoverRelogin()
    {
        
        // Same "1" test as IsNeedSdkExit.
        return _jc.CallStatic<string>("PlatformIsCoverRelogin", string.Empty)=="1";
    }

    #endregion


}
