/*
 * Holds help entries keyed by index after Init. The getters index the dictionary directly, so an
 * absent key throws KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Linq;
public class DataHelp
{
    public Dictionary<int, cfg_help> Data { get; private set; }

    public void Init(Dictionary<int, cfg_help> data)
    {
        Data = data;
    }

    public int GetHelpLastIndex()
    {
        // LINQ Last takes the final entry in the dictionary's enumeration order, which is not
        // necessarily the largest key, and throws InvalidOperationException on an empty table.
        return Data.Last().Key;
    }

    public string GetTitle(int index)
    {
        return Data[index].title;
    }

    public string GetDesc(int index)
    {
        return Data[index].desc;
    }

    public cfg_help GetData(int index)
    {
        return Data[index];
    }
}
