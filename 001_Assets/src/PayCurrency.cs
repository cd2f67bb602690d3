using UnityEngine;

    /// <summary>
    /// 支付地区，港台还是大陆
    /// 不能这样结构定死数量,改成服务器配置
    /// 目前0是大陆，1是港台
    /// 左右务必和服务器一致
    /// </summary>
    public enum PayCurrency
    {
        /// <summary>
        /// The number must match the server.
        /// </summary>
        RMB = 0,
        DOLLOR = 1,
    }
