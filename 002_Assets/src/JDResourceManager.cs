/*
 * Declares the contract each platform bridge fulfils: string queries for channel, server, device
 * and locale details, plus requests for login, account switching, payment, package updates, player
 * data, event logging and SDK exit. The Android and iOS classes below implement it by sending a
 * function name and a text parameter, often JSON, to native code and returning its string answer.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using LitJson;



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
    /// <summary>
    /// Both implementations report true only when the native side answers exactly "1".
    /// </summary>
    bool IsNeedSdkExit();
    void DoSdkExit();

	string GetClipBoardString();
    string GetLogoType();

    P_SDKConfig GetSDKConfig();
    void OnGameLogout();

    bool IsCoverRelogin();

}
