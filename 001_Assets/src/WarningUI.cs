/*
 * Shows and hides one looping attack-warning overlay, kept under a root object that survives scene
 * loads. Init, or the first show or close call, creates the root. The warning prefab is
 * instantiated once as the root's first child and then reused by switching it active or inactive.
 * A static Sequence drives the fade pulse: showing builds it only when none exists, and closing
 * kills and clears it so that the next show builds a new one.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static class WarningUI
{
	private static Transform _warningRoot;

	private static Sequence _seq;

	public static void Init()
	{
		WarningUI.CreateWarningRoot();
	}

	public static void ShowAttackWarning()
	{
		bool flag = WarningUI._warningRoot == null;
		if (flag)
		{
			WarningUI.CreateWarningRoot();
		}
		GameObject gameObject = WarningUI.FindAttackWarning();
		bool flag2 = gameObject != null;
		if (flag2)
		{
			gameObject.SetActive(true);
		}
		else
		{
			gameObject = UnityEngine.Object.Instantiate<GameObject>(JDResources.Load<GameObject>("pfb_attack_warning"));
			gameObject.transform.SetParent(WarningUI._warningRoot);
			gameObject.SetActive(true);
		}
		WarningUI.DoBreathAction(gameObject);
		float num = 1.7f;
		// Queues the warning sound twice, at 0 s and 1.7 s after the call.
		for (int i = 0; i < 2; i++)
		{
			_Scheduler.Instance.PerformWithDelay(num * (float)i, delegate
			{
				Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, 31, 1f, 0f, 1f, true);
			});
		}
	}

	private static void DoBreathAction(GameObject go)
	{
		// The guard keeps a single pulse running across repeated shows. The sequence fades the
		// child named Image from 0.1 up to full alpha, then back down, one second per leg, looping
		// forever.
		bool flag = WarningUI._seq == null;
		if (flag)
		{
			Image component = go.transform.Find<Image>("Image", true);
			component.color = new Color(1f, 1f, 1f, 0.1f);
			Tweener tweener = component.DOFade(0.1f, 1f).SetEase(Ease.Linear);
			Tweener tweener2 = component.DOFade(1f, 1f).SetEase(Ease.Linear);
			WarningUI._seq = (Sequence)DOTween.Sequence().Append(tweener2).Append(tweener).SetLoops(-1);
		}
	}

	public static void CloseAttackWarning()
	{
		bool flag = WarningUI._warningRoot == null;
		if (flag)
		{
			WarningUI.CreateWarningRoot();
		}
		GameObject gameObject = WarningUI.FindAttackWarning();
		bool flag2 = gameObject != null;
		if (flag2)
		{
			gameObject.SetActive(false);
		}
		bool flag3 = WarningUI._seq != null;
		if (flag3)
		{
			WarningUI._seq.Kill(false);
			WarningUI._seq = null;
		}
	}

	private static GameObject FindAttackWarning()
	{
		// Treats the root's first child as the warning instance. An empty root returns null, which
		// makes ShowAttackWarning instantiate the prefab.
		bool flag = WarningUI._warningRoot.childCount > 0;
		GameObject result;
		if (flag)
		{
			result = WarningUI._warningRoot.GetChild(0).gameObject;
		}
		else
		{
			result = null;
		}
		return result;
	}

	private static void CreateWarningRoot()
	{
		WarningUI._warningRoot = new GameObject("WarningRoot").transform;
		UnityEngine.Object.DontDestroyOnLoad(WarningUI._warningRoot);
	}

	public static void Destory()
	{
		// The bool conversion is Unity's check that the object is still alive, so a root that was
		// already destroyed is skipped.
		bool warningRoot = WarningUI._warningRoot;
		if (warningRoot)
		{
			UnityEngine.Object.Destroy(WarningUI._warningRoot.gameObject);
		}
		WarningUI._seq = null;
	}
}
