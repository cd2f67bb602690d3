/*
 * Calls a broad set of LINQ operators on ILTypeInstance sequences and on int, string and key-value
 * collections, using placeholder lambdas and arguments, and discards every result. Deferred
 * operators such as Where, OrderBy, Select and Distinct only build queries that are never
 * enumerated, so their lambdas never run.
 */
using ILRuntime.Runtime.Intepreter;
using System;
using System.Collections.Generic;
using System.Linq;

public class Generic_Ref_Linq
{
    /// <summary>
    /// 调用到这个函数便会运行报错无法解释IL代码
    /// 因为宿主工程中已经编译了代码 解释器并没有解释执行 而是像普通程序一样执行的
    /// 适配器的热更代码没法调用到此函数
    /// 另外只有开启了Linq Debug才会提示这个错误 否则就是摸鱼无效调用...
    /// </summary>
    public static void Method_Linq_Enumerable(IEnumerable<ILTypeInstance> ilTypeInstances,
        IEnumerable<ILTypeInstance> ins2)
    {
        ilTypeInstances.Count();
        ilTypeInstances.Count(a => true);
        // On an empty first argument ElementAt(0) throws ArgumentOutOfRangeException, so the call
        // gets no further.
        ilTypeInstances.ElementAt(0);
        ilTypeInstances.ElementAtOrDefault(0);
        ilTypeInstances.First();
        ilTypeInstances.First(a => true);
        ilTypeInstances.FirstOrDefault();
        ilTypeInstances.FirstOrDefault(a => true);
        // These lists are created empty, so Last throws InvalidOperationException and nothing
        // after it runs.
        IEnumerable<KeyValuePair<int, ILTypeInstance>> keyValuePairs = new List<KeyValuePair<int, ILTypeInstance>>();
        keyValuePairs.Last();

        IEnumerable<KeyValuePair<string, ILTypeInstance>> keyValuePairs2 = new List<KeyValuePair<string, ILTypeInstance>>();
        keyValuePairs2.Last();

        ilTypeInstances.Last();
        ilTypeInstances.Last(a => true);
        ilTypeInstances.LastOrDefault();
        ilTypeInstances.LastOrDefault(a => true);
        ilTypeInstances.OrderBy(a => 1).ThenBy(a => 0);
        // A null comparer makes these use the default comparer for the key type.
        ilTypeInstances.OrderBy(a => 1, null).ThenBy(a => 0, null);
        ilTypeInstances.OrderByDescending(a => 1).ThenByDescending(a => 0);
        ilTypeInstances.OrderByDescending(a => 1, null).ThenByDescending(a => 0, null);
        ilTypeInstances.Reverse();
        // Aggregate runs at once, and the unseeded form throws on an empty sequence.
        ilTypeInstances.Aggregate(string.Empty, (a, i) => a);
        ilTypeInstances.Aggregate(1, (a, i) => a);
        ilTypeInstances.Aggregate((a, i) => i);
        ilTypeInstances.Concat(ins2);
        ilTypeInstances.Distinct();
        ilTypeInstances.Distinct(null);
        ilTypeInstances.Where(a => true);
        ilTypeInstances.Where((a, i) => true);
        ilTypeInstances.All(a => true);
        ilTypeInstances.Any();
        ilTypeInstances.Any(a => true);
        ilTypeInstances.GroupBy(a => 0);
        ilTypeInstances.Select(a => true);
        IEnumerable<bool> bools = ilTypeInstances.Select((a, i) => true);
        ilTypeInstances.SelectMany(a => bools);
        ilTypeInstances.SelectMany((a, i) => bools);
        IEnumerable<int> ints = new int[]{};

        new List<int>().ToArray();
        ints.ToArray();
        IEnumerable<string> strings = new List<string>();

        new List<string>().ToArray();
        strings.ToArray();
        ilTypeInstances.ToArray();
        ilTypeInstances.ToList();
        ints.ToList();
        strings.ToList();
        // Every element maps to key 1, so two or more elements would make ToDictionary throw
        // ArgumentException for a duplicate key.
        ilTypeInstances.ToDictionary(a => 1);
        ilTypeInstances.ToDictionary(a => 1, a => 0);
        ilTypeInstances.ToDictionary(a => 1, (IEqualityComparer<int>)null);
        ilTypeInstances.ToDictionary(a => 1, a => 0, null);
        // Contains on these sequences uses default equality.
        ilTypeInstances.Contains(new ILTypeInstance(null, true));
        ints.Contains(1);
        strings.Contains("1");
    }
}
