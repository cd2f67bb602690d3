/*
 * Keeps the process-wide IPlatform. GetInstance creates one for the fixed PlatformType (Android)
 * on first use, and Switch can replace it at any time with a fresh object for another platform.
 * The remaining plain classes are the payloads passed between the game, the platform and
 * SDKInterface, as fields or as JSON.
 */
using System;

public class PlatformSdk
{
    public static readonly PlatformType PlatformType = PlatformType.Android;

    private static IPlatform mInstance;

    /// <summary>
    /// Each call builds a new instance, even for the current type. If a constructor throws, such as
    /// PlatformLocal without Main, the previous instance stays in place.
    /// </summary>
    public static IPlatform Switch(PlatformType type)
    {
        switch (type)
        {
            case PlatformType.Android:
                mInstance = new PlatformAndroid();
                break;
            case PlatformType.Local:
                mInstance = new PlatformLocal();
                break;
            case PlatformType.Ios:
                mInstance = new PlatformIos();
                break;
            default:
                // Any enum value without a case throws here.
                throw new Exception("Undefined platform type: " + type);
        }

        return mInstance;
    }

    public static IPlatform GetInstance()
    {
        return mInstance ?? (mInstance = Switch(PlatformType));
    }
}

public class P_SdkParamWithFunc
{
    public string callback;
    public string otherParams;
}

public class P_PayParams 
{
    public string callback;
    public string otherParams;
}

public class P_PlatformLogEvent
{
    /// <summary>
    /// These start empty rather than null, unlike the fields of the other payloads.
    /// </summary>
    public string eventName = string.Empty;
    public string extra = string.Empty;
}

public class P_PaymentSendData
{
    public string order_id;
    public string product_id;
    public string product_name;
    public float order_money;  // 元
    public int product_count;
    public int role_id;
    public string role_name;
    public int role_level;
    public int role_gold;
    public int role_vip;
    public string role_create_ts;
    public string server_id;
    public string server_name;
    public long server_time;
    public string login_id;
    public string login_serssion;
    public string login_account;
}

/// <summary>
/// Holds the role, server and login fields passed to SubmitUinfo and CreateUinfo; they are the same
/// as the tail of P_PaymentSendData.
/// </summary>
public class P_DTData 
{
    public int role_id;
    public string role_name;
    public int role_level;
    public int role_gold;
    public int role_vip;
    public string role_create_ts;
    public string server_id;
    public string server_name;
    public long server_time;
    public string login_id;
    public string login_serssion;
    public string login_account;
}

public class P_LoginData 
{
    public int code; // 0失败,1成功
    public string login_id;
    public string login_session;
    public string msg;
}

/// <summary>
/// Carries the url, mode and force values that DoPackageUpdate takes.
/// </summary>
public class P_UpdateParams
{
    public string url;
    public int mode;
    public int force;
}

public class P_ServiceParams
{
    public string sid;
    public string uid;
    public string uname;
    public string uversion;
    public string ulv;
    public string ustate;
    public string uvip;
}

public class P_SDKConfig
{
    public string DefaultLang;
    public int LangMode;//0通用  1 按配置来
}
