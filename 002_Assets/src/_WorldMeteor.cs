/*
 * Holds two inspector-set GameObject arrays and has no behaviour of its own.
 */
using UnityEngine;
public class _WorldMeteor : MonoBehaviour {
	[SerializeField]
	public GameObject[] _meteorList; //小行星
	[SerializeField]
	public GameObject[] _buildingList; //飞船行星
  }
