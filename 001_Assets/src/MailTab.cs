/*
 * The base for mail tabs, each filled from a P_Mail through OnShow.
 */
using UnityEngine;

public abstract class MailTab : MonoClass {

	public abstract void OnShow(P_Mail info);

	protected MailTab(Transform trans) : base(trans) {
	}
}
