using System;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using LitJson;



/// <summary>
/// Role data passed to the platform SDK as JSON; every field is a string, even the numbers.
/// </summary>
public class P_DTData
{
    public string level;     //用户等级（如果没有等级概念，上报0.
    public string vip;      //VIP等级（如果没有VIP概念，上报0
    public string uRoleName;    //角色名称
    public string uRoleId;      //角色Id
    public string uBattlePoint;     //战力
    public string uServerName;     // 服务器名字
    public string uServerId;       // 服务器ID
    public string uMoney;
    public string uPartyName;
}


/// <summary>
/// The callback is a "Class:Method" style handler name the native SDK calls back with the result.
/// </summary>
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

/// <summary>
/// JsonUtility serializes these public fields by their exact names, so renaming a field changes the
/// JSON keys.
/// </summary>
public class P_PaymentSendData
{
    public int Lmb;         //获得Diamond数	
    public float Money;		//现实货币（元
    public string ChannelIDAndPayCode;	//暂定。平台方提供，支付商品编码
    public string UserId;       //userid==为玩家所在游戏服务器中的唯一标识
    public string orderId; 	//游戏方订单Id,用于透传
}

public class P_UpdateParams
{
    public string url;
    public int mode; //外部下载（1）或平台下载（2）
    public int force;	//是否在线提示升级
}

public class P_ServiceParams
{
    public string serverName; //游戏区服
    public string userID; //玩家在游戏中的唯一ID
    public string roleName;//游戏角色名称
    public string roleId;//游戏角色ID
    public string vipLevel;//游戏角色Vip

    public string level;//玩家当前游戏角色等级
    public string gold;//玩家拥有的钻石数量
    public string money;//玩家拥有的金币数量
    public string Hp;//当前玩家拥有的HP值
}

public class P_PlatformLogEvent
{
    public string eventName;
    public string extra;
}




/// <summary>
/// Implemented per platform by PlatformAndroid and PlatformIos; values come straight from the
/// native SDK.
/// </summary>
public interface IPlatform
{

    string getPlatformName();

    string GetChannel();
    string GetMainServerUrl();
    string GetPlatformOSType();

    string GetDeviceModel();
    string GetDevicePushId();            //平台推送注册DeviceToken
    string GetDeviceId();                //UniqueIdentifirt
    string GetPackageName();
    string GetDeviceIdIMEI();
    string GetDeviceIdfa();

    string GetLanguage();

    void DoLogin();                      //请求用户登录
    void SwitchAccount();                //请求用户注销当前登录，切换至登录界面
    void DoPay(P_PaymentSendData data);
    void DoPackageUpdate(string url, int mode, int force, Action callback = null);     //请求更新
    void SubmitUinfo(P_DTData data);				//用户用户信息
    void CreateUinfo(P_DTData data);				//请求新玩家角色创建完毕
    void CompleteGuide();
    void GameInitSuccess();

    void OpenCustomerService(P_ServiceParams data);
    void PlatformLogEvent(string eventName, string extra);
    /// <summary>
    /// 获取SDK初始化时间
    /// </summary>
    /// <returns></returns>
    string GetInitTime();

    string GetAppCountry();
    bool IsNeedSdkExit();
    void DoSdkExit();

	string GetClipBoardString();
    string GetLogoType();

    P_SDKConfig GetSDKConfig();
    void OnGameLogout();

    bool IsCoverRelogin();

}
