/*
 * Lists the planets held by the player's state. A motto is chosen from the player's ustate, and
 * values other than 1 to 3 leave the text unchanged. The planet list comes from an RPC. Item views
 * are cloned from the List_01 template into Content only when more are needed, reused on later
 * refreshes, and hidden when there are surplus ones. NoneLog is shown when the list is empty.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class _D_StatePlanets : Dialog
{
	GameObject item0;

	List<ListItem_StatePlanet> _itemList;
	List<P_StatePlanet> _planetList;

	Text _textRah;

	Transform _noneLog;

	protected override void InitRef ()
	{
		item0 = UI.Get<Transform>("List_01").gameObject;
	}

	public override bool IsFullScreen ()
	{
		return false;
	}

	protected override void OnCreate ()
	{
		_itemList = new List<ListItem_StatePlanet> ();

		_planetList = new List<P_StatePlanet> ();

		_textRah = UI.Get<Text>("TextRah");

		_noneLog = UI.Get<Transform>("NoneLog");
	}

	public void OnShow ()
	{
		switch (Uinfo.Instance.Player.Info.ustate) {
		case 1:
			_textRah.text = Lang.Get ("舰队所至，皆为我帝国疆域");
			break;
		case 2:
			_textRah.text = Lang.Get ("血与火的联盟将我们团结一致");
			break;
		case 3:
			_textRah.text = Lang.Get ("亿万星光归于共和");
			break;
		}

		Refresh();
	}

	public void Refresh()
	{
		_noneLog.gameObject.SetActive(false);
		Rpc.Send<List<P_StatePlanet>> ("getStatePlanetInfo", null, (list)=> {
			_planetList = list;
			_noneLog.gameObject.SetActive( _planetList.Count <= 0 );
			for(int i = 0;i<_planetList.Count ;i++)
			{
				JDDebug.Dump( _planetList[i] , "");
				if (i >= _itemList.Count) {
					var g = GameObject.Instantiate(item0);
					_itemList.Add (new ListItem_StatePlanet ());
					g.transform.SetParent (UI.Get<Transform>("Content"), false);
					_itemList [i].OnCreate (g.GetComponent<ObjectGroup> (),this);
				}
				_itemList [i].SetInfo (_planetList [i]);
			}

			// Views beyond the current planet count stay pooled but hidden.
			for (int i = _planetList.Count; i < _itemList.Count; i++) {
				_itemList [i].Hide ();
			}
		}, true, false, 0);
	}
}

public class P_StatePlanet
{
	public int land_type;
	public int castle_id;
	public int land_lv ;
	public int rebuild;
	public int rebuild_uid;
	public string uname;
	public int hp ;
	public int hp_max;
}
