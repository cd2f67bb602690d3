/*
 * Scrolls a space background by shifting three texture offsets on the active renderer's material.
 * SetBG swaps between the first two Bgs entries and deactivates the previous one. ScrollSpace
 * accumulates scaled drag deltas and gives each layer its own rate.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _SpaceScroll : MonoBehaviour
{
	private Renderer Bg;
	[SerializeField]
	private Renderer[] Bgs;
	[SerializeField]
	private Vector2 spd_bg;
	[SerializeField]
	private float _bgMoveScale = 1;
	[SerializeField]
	private float _speedValueBgTexture = 0.5f;
	[SerializeField]
	private float _speedValueStarsMask = 1;
	[SerializeField]
	private float _speedValueTheStars = 1;

	private Vector2 dis_bg = Vector2.zero;

	private void Awake() {
		Bg = Bgs[0];
	}

	public void SetBG(bool x) {
		if (Bg != null) {
			Bg.gameObject.SetActive(false);
		}
		if (x) {
			Bg = Bgs[1];
		} else {
			Bg = Bgs[0];
		}
		Bg.gameObject.SetActive(true);
	}

	public void ScrollSpace(float dx ,float dy) {
		if (Bg != null) {
			// dis_bg survives background swaps, so a swapped-in renderer gets the same offset on
			// the next scroll.
			dis_bg.x += spd_bg.x * dx * _bgMoveScale;
			dis_bg.y += spd_bg.y * dy * _bgMoveScale;
			// material gives this renderer its own instance, so the shared asset stays unchanged.
			Bg.material.SetTextureOffset("_bg_Texture", dis_bg * _speedValueBgTexture);
			Bg.material.SetTextureOffset("_stars_mask", dis_bg * _speedValueStarsMask);
			Bg.material.SetTextureOffset("_Thestars", dis_bg * _speedValueTheStars);
		}
	}
}
