/*
 * Turns the current tech levels and server buffs into gameplay multipliers. Tech values and buff
 * values are integers in units of 1/10000, so 2000 means 0.2.
 */
using System;

public class BuffInfo : DataModel
{
    public bool Dirty
    {
        get;
        set;
    }

    /// <summary>
    /// 仓储增益 = 科技值 / 10000
    /// </summary>
    public float GetStorageEnhanceBuff()
    {
        float num = 0f;
        P_Tech currentTech = Uinfo.Instance.Tech.GetCurrentTech(4000);
        if (currentTech != null)
        {
            num = (float)Cfg.Tech.GetTechValue(currentTech.tid) / 10000f;
        }
        JDDebug.Dump(num,"GetStorageEnhanceBuff");
        return num;
    }

    /// <summary>
    /// 科技 加速行军
    /// </summary>
    public float GetFleetReachTimeBuff()
    {
        // Tech speeds the fleet up, and the server buff shortens the time. For tech 2000 and buff
        // 1000 the result is (1 - 0.1) / (1 + 0.2) = 0.75.
        float buf1 = 0f;
        P_Tech currentTech = Uinfo.Instance.Tech.GetCurrentTech(8000);
        if (currentTech != null)
        {
            buf1 = (float)Cfg.Tech.GetTechValue(currentTech.tid);
        }

        // The GetBuffInfo result is dereferenced without a null check.
        var value = Uinfo.Instance.ServBuff.GetBuffInfo(UserBuffType.BUFF_REDUCE_MARCH_TIME).value;
        var buf2 = (float) value;
        JDDebug.Dump(Tuple.Create(buf1,buf2),"GetFleetReachTimeBuff");
        buf1 /= 10000.0f;
        buf2 /= 10000.0f;

        var ret = (1.0f - buf2) / (1.0f + buf1); 
        return ret;
    }

    /// <summary>
    /// 士兵 生产速度增益
    /// </summary>
    public float GetSoldierProduceSpeedBuff()
    {
        float buf = 0f;
        P_Tech currentTech = Uinfo.Instance.Tech.GetCurrentTech(11000);
        if (currentTech != null)
        {
            buf = (float)Cfg.Tech.GetTechValue(currentTech.tid) / 10000f;
        }

        float addition = Uinfo.Instance.ServBuff.GetBuffInfo(UserBuffType.BUFF_ADD_PRODUCE_SOLDIER).value;
        addition = addition / 10000f;

        // The buff applies only when positive, and an active RecruitX2 doubles the result. For
        // tech 5000, buff 2000 and the event on: 1.5 × 1.2 × 2 = 3.6.
        var ret = 1 + buf;

        if (addition > 0)
        {
            ret *= 1 + addition;
        }

        if (ActivityManager.Instance.IsActDuration(Act.RecruitX2))
        {
            ret *= 2;
        }
        return ret;
    }
    /// <summary>
    /// 只有科技加成
    /// </summary>
    public float GetResProduceBuffByTech(ResType type)
    {
        // Metal reads tech group 2000, Crystal 1000 and Energy 3000, and any other type throws.
        // The result is the bare fraction, not 1 + fraction, and it is 0 when no tech is
        // researched.
        int techType = 0;
        float num2 = 0f;
        switch (type)
        {
            case ResType.Metal:
                techType = 2000;
                break;

            case ResType.Crystal:
                techType = 1000;
                break;

            case ResType.Energy:
                techType = 3000;
                break;

            default:
                throw new Exception("Undefiend res type: " + type);
        }
        P_Tech currentTech = Uinfo.Instance.Tech.GetCurrentTech(techType);
        if (currentTech != null)
        {
            num2 = (float)Cfg.Tech.GetTechValue(currentTech.tid) / 10000f;
        }
        return num2;
    }
}
