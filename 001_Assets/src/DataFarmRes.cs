/*
 * Holds the user map resource table set by Init. GetDetail returns the row for an id, or null when
 * the id is absent.
 */
using System.Collections.Generic;//引用了"字典索引"命名空间
public class DataFarmRes
{
    private Dictionary<int, cfg_user_map_res> farmreslist;


    public void Init(Dictionary<int, cfg_user_map_res> data)
    {
        farmreslist = data;
    }
    public cfg_user_map_res GetDetail(int id)
    {
        cfg_user_map_res detail;
        farmreslist.TryGetValue(id, out detail);
        return detail;
    }
	
}
