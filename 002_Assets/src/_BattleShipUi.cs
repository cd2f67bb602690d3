/*
 * Drives a ship's screen-space name label and HP bar. Each frame it projects the ship's world
 * position through the cached main camera and places Root 40 pixels below that point. DOTween
 * sequences slide and fade the name in or out, and _tweener tracks the one name tween that may run
 * at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;

public class _BattleShipUi : MonoBehaviour {
	
	public Vector2 Offset {get;set;}

	private Camera _camera;

	public Text TextName;

	[SerializeField]public Slider Slider;

	[SerializeField]public Image SliderFillImg;

	[SerializeField]public RectTransform Root;

	private Tween _tweener;


	private void OnEnable()
	{
		_camera = Camera.main;
	}

	public void OnCamreaSwitch()
	{
		// Call this after Camera.main changes, because Update keeps using the camera cached in
		// OnEnable.
		_camera = Camera.main;
	}

	public void OnShowNameText()
	{
		TextName.gameObject.SetActive(true);
		DoNameTweenFadeIn();
	}

	public void OnHideShipText()
	{
		// There is nothing to fade when the name is already hidden, as after InitUI or a finished
		// fade-out.
		if (!TextName.gameObject.activeSelf) {
			return;
		}

		DoNameTweenFadeOut();
	}

	public void OnShowHpSlider()
	{
		Slider.gameObject.SetActive(true);
	}

	private void DoNameTweenFadeIn()
	{
		StopTween();
		TextName.gameObject.SetActive(true);

		TextName.transform.localPosition = new Vector3(0, 40, 0);
		var oriColor = TextName.color;
		oriColor.a = 0;
		TextName.color = oriColor;

		var seq = DOTween.Sequence();
		seq.Append(TextName.DOFade(1, 0.2f))
			.Join(TextName.transform.DOLocalMoveY(100, 0.2f))
			.OnComplete(() => {
				var endColor = TextName.color;
				endColor.a = 1; TextName.color = endColor;
				_tweener = null;
			});

		_tweener = seq;
	}

	private void DoNameTweenFadeOut()
	{
		StopTween();

		TextName.transform.localPosition = new Vector3(0, 100, 0);
		var oriColor = TextName.color;
		oriColor.a = 1;
		TextName.color = oriColor;

		var seq = DOTween.Sequence();
		seq.Append(TextName.DOFade(0, 0.2f))
			.Join(TextName.transform.DOLocalMoveY(140, 0.2f))
			.OnComplete(() => {
				var endColor = TextName.color;
				endColor.a = 0; TextName.color = endColor;
				TextName.gameObject.SetActive(false);
				_tweener = null;
			});
		_tweener = seq;
	}

	public void StopTween()
	{
		if (_tweener != null) {
			// Kill(true) completes the tween first, so its OnComplete snaps alpha and visibility
			// to the end state and clears _tweener.
			_tweener.Kill(true);
		}
	}

	public void InitUI( string shipName, Color shipColor )
	{
		TextName.text = shipName;
		TextName.color = shipColor;
		this.TextName.gameObject.SetActive(false);
	}

	public void RefreshHp(int curHp, int maxHp)
	{
		var ratio = curHp / (float)maxHp;
		Slider.normalizedValue = ratio;

		// For example, 30 of 100 HP gives 0.3 and fill sprite 1; exactly half also uses sprite 1.
		if (ratio <= 0.5f) {
			SliderFillImg.sprite = _BattlePreload.Instance.GetHpBarFillSprite(1);
		} else {
			SliderFillImg.sprite = _BattlePreload.Instance.GetHpBarFillSprite(0);
		}
	}

	public void Update()
	{
		var p = RectTransformUtility.WorldToScreenPoint(_camera, this.transform.position);
		p.y -= 40;
		Root.position = p;
	}
}
