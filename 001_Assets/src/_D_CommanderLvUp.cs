/*
 * Shows the commander's current level and lists the features that level unlocks, one list item
 * each. If there is nothing to list, the dialog closes itself.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

public class _D_CommanderLvUp : Dialog
{
	public override bool IsFullScreen()
	{
		return false;
	}

	#region UI字段

	[Tooltip("玩家等级")]
	private Text _userLv;

	ListView _listView;

	#endregion UI字段

	List<cfg_lv_feature> _featureList;

	protected override void InitRef()
	{
		_userLv = FindText("content/TextLv");
		_root = Find<Transform>("content/Scroll View");
		_listView = ListView.Create<_CommanderLvUpItem>(_root);
	}

	public override bool SkipWhenCloseAll()
	{
		return true;
	}

	Transform _root;
	protected override void OnCreate()
	{
		_listView.Clear();

		_featureList = new List<cfg_lv_feature>();
		Dirty = false;
		InitEvent();
	}

	private void InitEvent()
	{
	}

	protected override void OnClose()
	{
	}

	public void Show()
	{
		int ulevel = Uinfo.Instance.Player.Info.ulevel;
		_userLv.text = Lang.Get("指挥官") + "Lv." + ulevel;
		_listView.Clear();
		_featureList = Cfg.Feature.GetLvNoticekFeatureInfo(ulevel);
		// A null or empty feature list closes the dialog at once instead of showing an empty list.
		if (_featureList == null || _featureList.Count <= 0)
		{
			Close();
			return;
		}
		for (int i = 0; i < _featureList.Count; i++)
		{
			var item = _listView.AddItem<_CommanderLvUpItem>();
			item.RefreshUI(_featureList[i]);
		}
	}



	IEnumerator DoDelay(float delay, System.Action callback)
	{
		yield return new WaitForSeconds(delay);
		if (callback != null)
			callback();
	}

	private void Delay(float delay, System.Action callback)
	{
		// Coroutines cannot be started on an inactive GameObject, so the delayed callback is only
		// scheduled while the dialog is active in the hierarchy.
		if (gameObject.activeInHierarchy)
			StartCoroutine(DoDelay(delay, callback));
	}
}
