/*
 * Maps item quality, equipment quality and state numbers to sprites. Each sprite array is loaded
 * on first use and cached in a static field. Quality lookups accept 1 to MaxQua and read index qua
 * - 1 of a six-entry array, state lookups accept -1 to 3, and any other value throws.
 */
using System;

using UnityEngine;

public static class SpriteConfig
{
    [Tooltip("道具品质框")]
    static Sprite[] _qua;

    [Tooltip("装备品质框")]
    static Sprite[] _equipQua;

    [Tooltip("国家icon-大")]
    static Sprite[] _state;

    /// <summary>
    /// Must match the six sprites built into SquareQua and HexagonQua, or the bound checks in
    /// GetQuaIcon and GetEquipQuaIcon stop matching the arrays.
    /// </summary>
    const int MaxQua = 6;

    private static Sprite[] SquareQua
    {
        get 
        {
            // The ?? with assignment loads the array only once; later reads return the cached
            // array.
            return _qua ?? (_qua = new Sprite[]
            {
                JDResources.Load<Sprite>("ItemQua/img_102"),
                JDResources.Load<Sprite>("ItemQua/img_101"),
                JDResources.Load<Sprite>("ItemQua/img_100"),
                JDResources.Load<Sprite>("ItemQua/img_99"),
                JDResources.Load<Sprite>("ItemQua/img_98"),
                JDResources.Load<Sprite>("ItemQua/img_97")
            });
        }
    }

    private static Sprite[] HexagonQua
    {
        get
        {
            return _equipQua ?? (_equipQua = new Sprite[]
            {
                JDResources.Load<Sprite>("ItemQua/img_583"),
                JDResources.Load<Sprite>("ItemQua/img_584"),
                JDResources.Load<Sprite>("ItemQua/img_585"),
                JDResources.Load<Sprite>("ItemQua/img_586"),
                JDResources.Load<Sprite>("ItemQua/img_587"),
                JDResources.Load<Sprite>("ItemQua/img_588")
            });
        }
    }

    private static Sprite[] StateIcon
    {
        get
        {
            return _state ?? (_state = new Sprite[]
            {
                //蜀
                 JDResources.Load<Sprite>("State/icon_89"),
                //魏
                 JDResources.Load<Sprite>("State/icon_86"),
                //吴
                 JDResources.Load<Sprite>("State/icon_87"),
                 //群
                 JDResources.Load<Sprite>("State/icon_88")
            });
        }
    }

    /// <summary>
    /// Example: qua 1 returns the first sprite of SquareQua and qua 6 the last, while 0 or 7
    /// throws.
    /// </summary>
    public static Sprite GetQuaIcon(int qua)
    {
        if (qua < 1 || qua > MaxQua)
        {
            throw new Exception("Undefined qua icon: qua = " + qua);
        }
        return SquareQua[qua - 1];
    }

    /// <summary>
    /// Same bounds and indexing as GetQuaIcon, but it reads the HexagonQua array.
    /// </summary>
    public static Sprite GetEquipQuaIcon(int qua)
    {
        if (qua < 1 || qua > MaxQua)
        {
            throw new Exception("Undefined qua icon: qua = " + qua);
        }
        return HexagonQua[qua - 1];
    }
    /// <summary>
    /// state == -1 : 群
    ///     0 : 蜀
    ///     1: 魏
    ///     2: 吴
    /// </summary>
    public static Sprite GetStateIcon(int state)
    {
        // -1 is folded into 0 before the range check, so it returns the same sprite as state 0; 4
        // or -2 throws.
        if (state == -1)
        {
            state = 0;
        }
        if (state < 0 || state > 3)
        {
            throw new Exception("Undefined state icon: state = " + state);
        }
        return StateIcon[state];
    }
}
