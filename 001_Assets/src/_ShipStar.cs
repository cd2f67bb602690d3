/*
 * Shows a current and a maximum star count by toggling icon objects. SetStar activates the first
 * num entries of _star and SetMaxStar the first num of _starBack; for example, SetStar(2) with
 * five stars shows two and hides three.
 */
using UnityEngine;

public class _ShipStar
{
	public GameObject[] _star;

	public GameObject[] _starBack;

	public Transform transform;

	public int Star { get; private set; }

	public int MaxStar { get; private set; }

	public void SetStar(int num)
	{
		Star = num;

		for (int i = 0; i < _star.Length; i++)
		{
			_star[i].SetActive(i < num);
		}
	}

	public void SetMaxStar(int num)
	{
		MaxStar = num;

		for (int i = 0; i < _starBack.Length; i++)
		{
			_starBack[i].SetActive(i < num);
		}
	}

	public _ShipStar(Transform t, string[] stars, string[] backs)
	{
		transform = t;

		_star = new GameObject[stars.Length];
		_starBack = new GameObject[backs.Length];

		// Both arrays are filled up to the length of backs, so stars needs at least that many
		// names.
		for (int i = 0, imax = backs.Length; i < imax; i++)
		{
			_star[i] = t.Find(stars[i]).gameObject;
			_starBack[i] = t.Find(backs[i]).gameObject;
		}
	}
}
