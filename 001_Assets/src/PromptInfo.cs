/*
 * Keeps one on/off prompt flag for each PromptOpcode value, 0 through 29, in a dictionary that is
 * mirrored to PlayerPrefs. Each key is the user id, then "PromptOpcode", then the index. On a
 * user's first creation every flag is set to true and saved. After that, flags are read back and
 * default to true, and a 2041 push resets them all to true.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Each constant is a key into PromptInfo.Info; the highest, 29, matches PROMPTNUMBER.
/// </summary>
public class PromptOpcode
{
    public const int SpeedupTehc = 0;           //科技协助完成
    public const int SpeedupBuild = 1;          //建筑协助完成
    public const int SpeedupRobot = 2;          //机器人协助完成
    public const int SpeedupProduce = 3;        //建造协助完成
    public const int Recall = 4;                //随行舰队召回
    public const int FleetWarp = 5;             //舰队扭曲
    public const int BuySpeedupProp = 6;        //时间道具
    public const int BuyProtect = 7;            //护罩道具
    public const int BuyResBox = 8;             //资源箱子
    public const int BuyBuildingQueue = 9;      //增加建筑队列道具
    public const int BuyAutoBuilding = 10;      //建筑托管功能
    public const int BuyTili = 11;              //行动力
    public const int RefreshDailyTasks = 12;    //刷新日常奖励
    public const int ResetDailyTasks = 13;      //重置日常任务
    public const int FinishDailyTasks = 14;     //完成日常任务
    public const int SpaceTrader = 15;          //外星商人
    public const int TradeShip = 16;            //补货中心商船
    public const int Scout = 17;                //侦查舰
    public const int BuyMonthCard = 18;         //月卡道具
    public const int WashShip = 19;             //舰队整备
    public const int BuyMat = 20;               //拍卖所道具购买
    public const int ChangeCommanderFace = 21;  //头像
    public const int BuyShipExp = 22;           //舰队经验补充
    public const int BuyBroadcast = 23;         //全服广播
    public const int BuyDefensive = 24;         //防御阵型
    public const int Teleport = 25;             //舰队跳跃
    public const int RemoveOffice = 26;         //清除官衔
    public const int ShareBattleResult = 27;    //战斗结束后炫耀功能
    public const int SendEmail = 28;            //写邮件是否符合剔除反馈的选项
    public const int BuySkillBook = 29;            //战斗技能书
}

[Serializable]
public class PromptInfo : DataModel
{
    /// <summary>
    /// The highest index, so there are 30 flags, indices 0 through 29.
    /// </summary>
    private const int PROMPTNUMBER = 29;
    public Dictionary<int, bool> Info { get; set; }
    private bool hasInit;

    public PromptInfo()
    {
        
    }

    public override void OnCreate()
    {
        Info = new Dictionary<int, bool>();
        // The key ends with the text of hasInit's current value. It is false both here and when
        // Reset runs from OnCreate, so the write in Reset sets the same key read here.
        hasInit = PlayerPrefs.GetInt(User.Uid + "PromptOpcode" + hasInit, 0) == 1;
        if (!hasInit)
        {
            Reset();
            hasInit = true;
        }

        Init();
        // 添加推送
        EventCenter.Instance.Push.AddListener(OnPromptInfoChangeByPush);
    }

    private void Init()
    {
        ReadFromLocal();
    }

    private void OnPromptInfoChangeByPush(int opCode, string data)
    {
        if (Info == null)
        {
            return;
        }

        if (opCode == 2041)
        {
            Reset();
        }
    }

    public void SetPrompt(int opcade , bool prompt )
    {
        if (Info != null)
        {
            // Adds or overwrites the flag, then saves the whole set.
            Info[opcade] = prompt;
            WriteToLocal();
        }
    }

    public bool GetValue(int index)
    {
        // Indexes outside 0..29 return false. Inside that range the entry always exists, because
        // Reset or ReadFromLocal fills every key.
        if (index < 0 || index > PROMPTNUMBER)
        {
            return false;
        }
        return Info[index];
    }


    private void Reset()
    {
        Info = new Dictionary<int, bool>(PROMPTNUMBER);
        for (int i = 0; i <= PROMPTNUMBER; i++)
        {
            Info.Add(i, true);
        }
        PlayerPrefs.SetInt(User.Uid + "PromptOpcode" + hasInit, 1);
        WriteToLocal();
    }

    private void WriteToLocal()
    {
        // Relies on the keys being exactly 0 to Count-1.
        for (int i = 0; i < Info.Count; i++)
        {
            PlayerPrefs.SetInt(User.Uid + "PromptOpcode" + i, Info[i] ? 1 : 0);
        }
    }

    private void ReadFromLocal()
    {
        for (int i = 0; i < (PROMPTNUMBER+1); i++)
        {
            // A key that was never saved reads as 1, so an unsaved prompt counts as on.
            int value = PlayerPrefs.GetInt(User.Uid + "PromptOpcode" +i, 1);
            Info[i] = value == 1;
        }
    }


    public void SetPrompt(PromptOpcode opcode, bool set)
    {
        SetPrompt(opcode, set);
    }
}
