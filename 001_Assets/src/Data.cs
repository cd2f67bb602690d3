/*
 * Builds the payload objects passed to the SDK for payment, role reporting and customer service.
 * Each builder reads the user session, the server and the player info at the moment of the call,
 * so the result is a snapshot. Two serializable records describing production items are also
 * declared here.
 */
using System;
using LitJson;

public static class SdkHelper
{
    /// <summary>
    /// Combines the order fields from the caller with a snapshot of the role; role_vip is set to 0
    /// here and in both role builders.
    /// </summary>
    public static P_PaymentSendData CreatePayData(string orderId, string prodectId, string productName, float price, int buyCount)
    {
        var data = new P_PaymentSendData
        {
            order_id = orderId,
            product_id = prodectId,
            product_name = productName,
            order_money = price,
            product_count = buyCount,

            role_id = User.Uid,
            role_create_ts = User.role_create_ts,
            role_gold = Uinfo.Instance.Player.Info.ugold,
            role_level = Uinfo.Instance.Player.Info.ulevel,
            role_name = Uinfo.Instance.Player.Info.uname,
            role_vip = 0,
            server_id = User.Server.index,
            server_name = User.Server.name,
            server_time = TimeManager.ServerTimestamp,

            login_id = User.login_id,
            login_serssion = User.login_session,
            login_account = User.login_account
        };

        return data;
    }

    public static P_DTData CreatePlayerInfo()
    {
        var data = new P_DTData
        {
            role_id = User.Uid,
            role_create_ts = User.role_create_ts,
            role_gold = Uinfo.Instance.Player.Info.ugold,
            role_level = Uinfo.Instance.Player.Info.ulevel,
            role_name = Uinfo.Instance.Player.Info.uname,
            role_vip = 0,
            server_id = User.Server.index,
            server_name = User.Server.name,
            server_time = TimeManager.ServerTimestamp,

            login_id = User.login_id,
            login_serssion = User.login_session,
            login_account = User.login_account
        };
        return data;
    }

    /// <summary>
    /// Reads no player info: gold and level are fixed at 0 and 1, and the name comes from the
    /// argument.
    /// </summary>
    public static P_DTData CreateNewPlayerInfo(string name)
    {
        var data = new P_DTData
        {
            role_id = User.Uid,
            role_create_ts = User.role_create_ts,
            role_gold = 0,
            role_level = 1,
            role_name = name,
            role_vip = 0,
            server_id = User.Server.index,
            server_name = User.Server.name,
            server_time = TimeManager.ServerTimestamp,

            login_id = User.login_id,
            login_serssion = User.login_session,
            login_account = User.login_account
        };
        return data;
    }

    /// <summary>
    /// Every field except sid is converted to a string, and the version comes from the version
    /// manager rather than the session.
    /// </summary>
    public static P_ServiceParams CreateCustomServiceData()
    {

        var data = new P_ServiceParams
        {
            uid = User.Uid.ToString(),
            uname = Uinfo.Instance.Player.Info.uname,
            sid = User.Server.index,
            ulv = Uinfo.Instance.Player.Info.ulevel.ToString(),
            ustate = Uinfo.Instance.Player.Info.ustate.ToString(),
            uversion = _VersionManager.GetVersion(),
            uvip = Uinfo.Instance.Player.Info.vip.ToString()
        };
        return data;
    }

    

   
}

/// <summary>
/// Serializable production entry whose timing, state, talent, position and reward data are carried
/// as plain fields and strings.
/// </summary>
[Serializable]
public class P_ProduceItem
{
    public int id;
    public int left_time;
    public int total_time;
    public int other_free;
    public ProduceState used;
    public int talent_id;
    public int count;
    public int building_pos;
    public int pid;
    public string pre_json_data;
    public string out_put_rewards;

    public bool __isFinishing__;
}

/// <summary>
/// One produced output type with its count and total production time.
/// </summary>
[Serializable]
public class P_PreProduceItem
{
    public int out_put_type;
    public int out_put_count;
    public int total_time;
}
