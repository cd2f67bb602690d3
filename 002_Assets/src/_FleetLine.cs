/*
 * Draws a dotted path between two points from a pool of _LightPotRunner copies spaced dis apart.
 * SetPath hides the whole pool first, then reuses or clones one entry per dot and starts each at
 * its own offset along the path.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class _FleetLine : MonoBehaviour {
	[SerializeField]
	private _LightPotRunner _ligthPot;
	[SerializeField]
	private Transform _lineRoot;
	[SerializeField]
	private float dis;
	public List<_LightPotRunner> _lightPotList = new List<_LightPotRunner>();
	public void SetVisible(bool x) {
		gameObject.SetActive(x);
	}

	public void SetPath(Vector3 pend, Vector3 pstart) {
		for (int i = 0; i < _lightPotList.Count;i++) {
			_lightPotList[i].gameObject.SetActive(false);
		}
		_LightPotRunner rd;
		float spathdis = Vector3.Distance(pstart, pend);
		// The dot count is floor(distance / dis). For example, a distance of 10 with dis 3 gives 3
		// dots at offsets 0, 3 and 6.
		for (int i = 0; i < Mathf.FloorToInt(spathdis / dis); i++) {

			if(i >= _lightPotList.Count) {
				rd = Instantiate(_ligthPot.gameObject).GetComponent<_LightPotRunner>();
				rd.transform.SetParent(_lineRoot);
				_lightPotList.Add(rd);
			}
			// Only x and z are passed, so height is ignored.
			_lightPotList[i].RunBabyRun(new Vector2(pstart.x, pstart.z), new Vector2(pend.x, pend.z), i * dis);
			_lightPotList[i].gameObject.SetActive(true);
		}
	}
}
