using UnityEngine;

//窗口的ZOrder 范围定义
public class ZOrder
{
    // 100-199
    public const int Dialog = 100;

    // 400-499
    public const int Loading = 400;

    // 500-600
    public const int Alert = 500;

    // 1000+
    public const int Message = 1000;
}
