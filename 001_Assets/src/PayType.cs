using UnityEngine;

    /// <summary>
    /// 支付类型
    /// </summary>
    public enum PayType
    {
        /// <summary>
        /// Starts at 1.
        /// </summary>
        Normal = 1,         //普通充值
        MonthCard = 2,      //月卡
    }
