/*
 * Holds the monthly privilege table passed to Init and answers lookups by ID. It turns a row into
 * localized text through Lang.Get, and into an item name or icon through Cfg.Item using the row's
 * item field.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 月特权
/// </summary>
public class DataMonthPrivilege
{
	public void Init(Dictionary<int, cfg_month_privilege> data)
	{
		_data = data;
	}
	/// <summary>
	/// 根据ID获得特权数据
	/// </summary>
	public cfg_month_privilege GetPrivilegeById(int id)
    {
		// Lookups made before Init return null instead of throwing, and an unknown ID also gives
		// null.
		if (_data == null)
		{
			return null;
		}
		if (_data.ContainsKey(id))
		{
			return _data[id];
		}
		return null;
    }
	/// <summary>
	/// 测试表数据的个数
	/// </summary>
	public int GetPrivilegeCount()
	{
		if (_data == null)
			return 0;
		else
			return _data.Count;
	}

	/// <summary>
	/// 根据ID获得特权数据内容
	/// </summary>
	public string GetPrivilegeContentById(int id)
	{
		var data = GetPrivilegeById(id);
		return data == null ? null : Lang.Get(GetPrivilegeById(id).name);
	}

	/// <summary>
	/// 根据ID获得特权显示的资源名
	/// </summary>
	public string GetPrivilegeNameById(int id)
	{
		var data = GetPrivilegeById(id);
		return data == null ? null : Cfg.Item.GetItemName(data.item);
	}
	/// <summary>
	/// 根据ID获得特权显示的图标
	/// </summary>
	public Sprite GetPrivilegeIconById(int id)
	{
		var data = GetPrivilegeById(id);
		return data == null ? null : Cfg.Item.GetItemIcon(data.item);
	}
	/// <summary>
	/// Exposes the same dictionary that was handed to Init.
	/// </summary>
	public Dictionary<int, cfg_month_privilege> _data { get; private set; }
}
