/*
 * Caches the state store's contributions, the exchanger count and the exchange resources. The
 * exchange data is kept both as the raw string and parsed into a map.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StateStoreInfo : DataModel
{
	public P_StateStore _storeInfo;
	public int exchanger_count;
	public Dictionary<int,int> exchange_res = new Dictionary<int, int>();
	public string exchange_res_str;
	public void Refresh(Action callback)
	{
		Rpc.Send<P_StateStoreParam>("getStateStoreInfo",null,(data)=>
		{
			_storeInfo = data.store_info;
			exchanger_count = data.exchanger_count;
			// The map is cleared first so a refresh does not mix in pairs from the previous one.
			exchange_res.Clear();
			exchange_res_str = data.exchange_res;
			if(!string.IsNullOrEmpty(data.exchange_res))
			{
				// Parses "id|count" pairs separated by commas; for example "1|200,3|50" becomes
				// {1:200, 3:50}. A repeated id makes Add throw.
				foreach (var chargeInfo in data.exchange_res.Split(','))
				{
					var item = chargeInfo.Split('|');
					exchange_res.Add(int.Parse(item[0]), int.Parse(item[1]));
				}
			}
			callback();
		});
	}
	public Dictionary<int,int> GetExchangeRes()
	{
		return exchange_res;
	}
	public string GetExchangeRes_str()
	{
		return exchange_res_str;
	}

	public P_StateStore GetStoreStatu()
	{
		return _storeInfo;
	}
}

[Serializable]
public class P_StateStoreParam
{
	public P_StateStore store_info;
	public string exchange_res;
	public int exchanger_count;
}
[Serializable]
public class P_StateStore
{
	public int uid;
	public int store_energy;	//进行联盟科技研究时，投入的能源数	
	public int store_metal;		//进行联盟科技研究时，投入的金属数量
	public int store_crystal;	//进行联盟科技研究时，投入的水晶数量
}
