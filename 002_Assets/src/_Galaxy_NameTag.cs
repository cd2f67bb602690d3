/*
 * Shows a galaxy's name with a production countdown and a progress slider. SetInfo stores the
 * finish timestamp and the label text, and Update then rechecks the remaining time every frame.
 * Below five minutes it switches the fill and text colour. Show fades the listed UI elements in or
 * out over one second.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class _Galaxy_NameTag : MonoBehaviour {
	[SerializeField]
	private Text _txtName;
	[SerializeField]
	private Slider _sliderTime;
	[SerializeField]
	private _TextCountTime _txtTime;
	[SerializeField]
	private RectTransform[] _sliderFills;
	[SerializeField]
	private MaskableGraphic[] _visibleUIElements;

	private int _harvestTs;
	private int _harvest;
	/// <summary>
	/// Because it is static, this holds the RectTransform of whichever instance ran Awake last.
	/// </summary>
	private static RectTransform _rectTransform;

	public static RectTransform rectTransform {
		get   {
			return _rectTransform;
		}
	}

	void Awake() {
		_rectTransform = GetComponent<RectTransform>();
	}

	public void SetInfo(string name, int time) {
		// The value -1 matches neither flag, so the next SetHarvest call always applies its
		// colours and fills.
		_harvest = -1;
		_harvestTs = time;
		_txtName.text = name;  
		if (_harvestTs > 0) {
			_txtTime.Set(time, "{0}", Lang.Get("生产完成"), null);
		} else {
			_txtTime.Set(-1, "{0}", Lang.Get("海盗占领\n停产中"), null);
		}
		CheckHarvestTime();
	}

	public void Show(bool x) {
		if (x) {
			ShowTag();
		} else {
			HideAll();
		}
	}

	private void ShowTag() {
		SetUIVisible(true);
	}

	private void HideAll() {
		SetUIVisible(false);
	}

	private void SetUIVisible(bool visible) {
		foreach (var ui in _visibleUIElements) {
			if (visible) {
				ui.DOKill();
				ui.DOFade(1f, 1f); ;
			} else {
				ui.DOKill();
				ui.DOFade(0, 1f);
			}
		}
	}

	private void CheckHarvestTime() {
		if (_harvestTs > 0) {
			var ts = Mathf.Max(0, _harvestTs - (int)TimeManager.ServerTimestamp);
			// This uses integer division by 7200 seconds. For example, 9000 seconds left gives 100
			// - 1 = 99.
			_sliderTime.value = 100 - ts / (2 * 60 * 60);
			// Only a remaining time under 300 seconds applies the harvest look here.
			if (ts < 5 * 60) {
				SetHarvest(ts < 5 * 60);
			}
		} else {
			SetHarvest(false);
		}
	}

	private void SetHarvest(bool harvest) {
		int flag = 0;
		if (harvest) {
			flag = 1;
		}
		// Returning early when the state is unchanged means the per-frame call touches the UI only
		// on a change.
		if (_harvest == flag) {
			return;
		}
		_harvest = flag;
		if (_harvest == 1) {
			_txtTime._text.color = new Color(0.4f, 1f, .6f);
			_sliderTime.fillRect = _sliderFills[1];
			_sliderFills[0].gameObject.SetActive(false);
			// A fill is shown only while a positive timestamp is set.
			_sliderFills[1].gameObject.SetActive(_harvestTs > 0);
		} else {
			_txtTime._text.color = new Color(1f, 0.8901961f, 0.14509805f);
			_sliderTime.fillRect = _sliderFills[0];
			_sliderFills[0].gameObject.SetActive(_harvestTs > 0);
			_sliderFills[1].gameObject.SetActive(false);
		}
	}

	void Update() {
		CheckHarvestTime();
	}
}
