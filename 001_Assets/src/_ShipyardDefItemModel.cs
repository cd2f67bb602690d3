/*
 * Places up to six ships into six fixed formation slots by battle weight. Weight-1 ships fill from
 * index 0, and weight-3 ships fill from index 3 or, in some cases, elsewhere. Weight-2 ships then
 * take the first empty indices. Each slot's _FleetDefItem is refreshed with its ship or null, and
 * the effect object can then be revealed after a short tween.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class _ShipYardDefItemModel
{
	private _FleetDefItem[] _fleets;

	private GameObject effectRoot;

	private Transform transform;

	//临时解决动画后舰队位置变化的bug
	private static float _durTime = 0.6f;

	private List<P_CopyShip> ShipInfo = new List<P_CopyShip>();

	public _ShipYardDefItemModel(Transform trans)
	{
		transform = trans;

		// Array index and slot name differ here: index 0 is pos2 and index 1 is pos1, so ships[0]
		// appears at pos2.
		_fleets = new _FleetDefItem[6];
		_fleets[0] = new _FleetDefItem(transform.Find("Main/pos2"), 2);
		_fleets[1] = new _FleetDefItem(transform.Find("Main/pos1"), 1);
		_fleets[2] = new _FleetDefItem(transform.Find("Main/pos3"), 3);
		_fleets[3] = new _FleetDefItem(transform.Find("Main/pos4"), 4);
		_fleets[4] = new _FleetDefItem(transform.Find("Main/pos5"), 5);
		_fleets[5] = new _FleetDefItem(transform.Find("Main/pos6"), 6);

		effectRoot = transform.Find("Main_ani").gameObject;
	}

	public void Refresh(List<P_CopyShip> info, bool show = false)
	{
		ShipInfo = info;
		// count1 counts weight-1 ships and count2 counts weight-3 ships; weight-2 ships are not
		// counted, and ships with any other weight are left out of the layout.
		int count1 = 0, count2 = 0;

		P_CopyShip[] ships = new P_CopyShip[6];

		for (int j = 0; j < ships.Length; j++)
		{
			ships[j] = null;
		}

		List<P_CopyShip> list1 = new List<P_CopyShip>();
		List<P_CopyShip> list2 = new List<P_CopyShip>();
		List<P_CopyShip> list3 = new List<P_CopyShip>();
		for (int i = 0; i < ShipInfo.Count; i++)
		{
			int weight = GetShipWeight(ShipInfo[i].ship_id);

			if (weight == 1)
			{
				list1.Add(ShipInfo[i]);
				count1++;
			}
			else if (weight == 2)
			{
				list2.Add(ShipInfo[i]);
			}
			else if (weight == 3)
			{
				list3.Add(ShipInfo[i]);
				count2++;
			}
		}

		// Example: four weight-1 and two weight-3 ships give weight-1 at indices 0–3 and weight-3
		// at indices 4–5.
		if (count1 > 3)        //当小战舰的数量大于3时
		{
			int index = 0;
			for (int i = 0; i < list1.Count; i++)
			{
				ships[i] = list1[i];
				index++;
			}

			for (int i = 0; i < list3.Count; i++)
			{
				ships[index] = list3[i];
				index++;
			}

			for (int i = 0; i < list2.Count; i++)
			{
				for (int j = 0; j < ships.Length; j++)
				{
					if (ships[j] == null)
					{
						ships[j] = list2[i];
						break;
					}
				}
			}
		}
		else if (count2 > 3)      //大战船的数量大于3
		{
			// Example: one weight-1 and four weight-3 ships place weight-1 at 0 and weight-3 at 3,
			// 4 and 5. The fourth weight-3 overflows to index 1, and a weight-2 ship would then
			// take index 2.
			int index1 = 0, index2 = 3;
			for (int i = 0; i < list1.Count; i++)
			{
				ships[i] = list1[i];
				index1++;
			}
			for (int i = 0; i < list3.Count; i++)
			{
				if (index2 < 6)
				{
					ships[index2] = list3[i];
					index2++;
				}
				else
				{
					ships[index1] = list3[i];
					index1++;
				}
			}

			for (int i = 0; i < list2.Count; i++)
			{
				for (int j = 0; j < ships.Length; j++)
				{
					if (ships[j] == null)
					{
						ships[j] = list2[i];
						break;
					}
				}
			}
		}
		else if (count1 <= 3 && count2 <= 3)
		{
			for (int i = 0; i < list1.Count; i++)
			{
				ships[i] = list1[i];
			}
			int index = 3;
			for (int i = 0; i < list3.Count; i++)
			{
				ships[index] = list3[i];
				index++;
			}
			for (int i = 0; i < list2.Count; i++)
			{
				for (int j = 0; j < ships.Length; j++)
				{
					if (ships[j] == null)
					{
						ships[j] = list2[i];
						break;
					}
				}
			}
		}

		for (int j = 0; j < _fleets.Length; j++)
		{
			_fleets[j].Refresh(ships[j]);
		}

		// On every refresh the effect is hidden and any tween on it killed. Only with show set
		// does it reappear, after its X position tweens to 0.
		effectRoot.SetActive(false);
		effectRoot.transform.DOKill();

		if (show)
		{
			effectRoot.transform.DOMoveX(0, _durTime * 0.9f).OnComplete(() => effectRoot.SetActive(true));
		}
	}

	/// <summary>
	/// 获取船的对比重量
	/// </summary> 
	/// <returns>The ship weight.</returns>
	/// <param name="shipid">Shipid.</param>
	public int GetShipWeight(int shipid)
	{
		int attr = Cfg.Ship.GetPlayerShipData(shipid).battle_weight;
		return attr;
	}
}
