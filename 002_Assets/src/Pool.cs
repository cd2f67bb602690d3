using System;
using System.Collections.Generic;

/// <summary>
/// Object pool: makes initSize objects up front, hands them out with Get (running onGet) and takes
/// them back with Put (running onPut). An empty pool grows by ExpandRule.
/// </summary>
public class Pool<T>
{
    private readonly Func<T> _create;
    private readonly Action<T> _onGet;
    private readonly Action<T> _onPut;
    private readonly int _initSize;
    private readonly Stack<T> _free = new Stack<T>();
    private int _total;

    public PoolFactory.PoolExpandRule ExpandRule { get; set; }

    /// <summary>
    /// Objects handed out and not yet put back.
    /// </summary>
    public int UsingCount { get; private set; }

    public Pool(Func<T> create, Action<T> onGet, Action<T> onPut, int initSize)
    {
        _create = create;
        _onGet = onGet;
        _onPut = onPut;
        _initSize = Math.Max(1, initSize);
        Expand(_initSize);
    }

    private void Expand(int count)
    {
        for (int i = 0; i < count; i++)
        {
            _free.Push(_create());
        }
        _total += count;
    }

    public T Get()
    {
        if (_free.Count == 0)
        {
            switch (ExpandRule)
            {
                case PoolFactory.PoolExpandRule.Double:
                    Expand(Math.Max(1, _total));
                    break;
                case PoolFactory.PoolExpandRule.One:
                    Expand(1);
                    break;
                default:
                    Expand(_initSize);
                    break;
            }
        }
        var item = _free.Pop();
        UsingCount++;
        if (_onGet != null)
        {
            _onGet(item);
        }
        return item;
    }

    public void Put(T item)
    {
        if (_onPut != null)
        {
            _onPut(item);
        }
        _free.Push(item);
        UsingCount--;
    }

    /// <summary>
    /// Forgets the pooled objects; their owner destroys them.
    /// </summary>
    public void Clear()
    {
        _free.Clear();
        _total = 0;
        UsingCount = 0;
    }
}
