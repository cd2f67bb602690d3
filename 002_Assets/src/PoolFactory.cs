 /*
  * Builds a Pool of T from a required creation function plus get and put hooks, throwing when the
  * creator is null and fixing the expand rule to InitSize.
  */
 #region 对象池类

using System;

/// <summary>
/// For 创建对象池.
/// </summary>
public class PoolFactory
{
    public enum PoolExpandRule { InitSize, Double, One }

    public static Pool<T> Create<T>(Func<T> creatFunc, Action<T> onGet, Action<T> onPut, int initSize = 4)
    {
        if (creatFunc == null)
        {
            throw new Exception("createFunc must not be null!");
        }

        var p = new Pool<T>(creatFunc, onGet, onPut, initSize);
        p.ExpandRule = PoolExpandRule.InitSize;
        return p;
    }
}
#endregion
