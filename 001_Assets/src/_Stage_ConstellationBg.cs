/*
 * Scrolls a three-layer constellation background at one third of the list's scroll speed. Near
 * either edge it rotates the layers, snaps back, and shifts the constellation id, so the layers
 * wrap endlessly. Layer alpha follows each layer's vertical viewport position while moving. Once
 * input has stopped for 0.25 seconds, Update fades the layers to a resting alpha of 0.4.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class _Stage_ConstellationBg : JDBehaviour, IUpdate
{
    List<RectTransform> _bgList;
    RectTransform _bgRoot;
    Sprite[] _imgConstellation;

    /// <summary>
    /// Distance from each wrap edge at which the layers rotate.
    /// </summary>
    int MinDistance = 200;

    /// <summary>
    /// One fade tween per layer slot. Move kills them, and SetAlphaWhenStopScroll restarts them.
    /// </summary>
    Tweener[] _constellationTween = new Tweener[3];

    float _y = 0;
    int _currentConstellationId = 0;
    readonly float StopAlpha = 0.4f;

    Camera _dialogCamera;

    public override void Awake()
    {
        _bgRoot = transform.GetComponent<RectTransform>();
        _bgList = new List<RectTransform>()
            {transform.Find<RectTransform>("Stars1"), transform.Find<RectTransform>("Stars2"), transform.Find<RectTransform>("Stars3")};
        _imgConstellation = new Sprite[12];
        for (int i = 0; i < 12; i++)
        {
            // Sprite names are zero-padded: 1 gives StarSign_01 and 12 gives StarSign_12.
            _imgConstellation[i] = JDResources.Load<Sprite>("Constellation/StarSign_" + NumToStr(i + 1));
        }
        SetSibling();
    }

    string NumToStr(int i)
    {
        return (i <= 9 ? "0" : "") + i;
    }

    // 初始位置
    public void Init(int row, float pos)
    {
        // Each constellation spans 18 rows: rows 0 to 17 give id 1, and row 18 gives id 2.
        _currentConstellationId = row / 18 + 1;
        RefreshConstellationImage();
        // Offset within the 18-row band, shifted by pos as a fraction of 1334 units and divided by
        // 3 for parallax. Row 0 with pos 0.5 gives height * 0.5 / 3.
        transform.localPosition = Vector3.up * _bgRoot.rect.height * (0.5f - row % 18f / 18f + (pos - 0.5f) * 1334f / _bgRoot.rect.height) / 3f;
    }

    public void Move(float delta)
    {
        transform.Translate(0, delta / 3, 0);
        _y = transform.localPosition.y;
        // Resets the idle timer so Update doesn't start a resting fade mid-scroll.
        interval = 0;
        for (int i = 0; i < _constellationTween.Length; i++)
        {
            if (_constellationTween[i] != null)
            {
                if (_constellationTween[i].IsPlaying())
                {
                    // Kill(false) drops the fade without jumping to its end, so the per-frame
                    // alpha below takes over.
                    _constellationTween[i].Kill(false);
                }
            }
        }

        // At the lower edge the last layer moves to the front, the root snaps to +MinDistance, and
        // the id advances. The upper edge mirrors this with -MinDistance and id - 1.
        if (_y <= (MinDistance - _bgRoot.rect.height / 3))
        {
            // 层叠顺序
            var t = _bgList[2];
            _bgList[2] = _bgList[1];
            _bgList[1] = _bgList[0];
            _bgList[0] = t;

            SetSibling();

            transform.localPosition = Vector3.up * MinDistance;
            _currentConstellationId += 1;
            RefreshConstellationImage();
        }
        else if (_y >= (_bgRoot.rect.height / 3 - MinDistance))
        {
            var t = _bgList[0];
            _bgList[0] = _bgList[1];
            _bgList[1] = _bgList[2];
            _bgList[2] = t;

            SetSibling();

            transform.localPosition = Vector3.down * MinDistance;
            _currentConstellationId -= 1;
            RefreshConstellationImage();
        }
        else
        {
            if (_dialogCamera == null)
            {
                _dialogCamera = DialogManager.GetDialogCamera();
            }
            if (_dialogCamera == null)
            {
                return;
            }
            for (int i = 0; i < _bgList.Count; i++)
            {
                var img = _bgList[i].GetComponentInChildren<Image>();
                float r = _dialogCamera.WorldToViewportPoint(_bgList[i].position).y;
                // Alpha is 0.6 - 0.8 * |r - 0.5|. It is 0.6 at screen centre and 0.2 at the top or
                // bottom edge.
                img.DOFade(1f * (0.6f - 0.8f * Mathf.Abs(r - 0.5f)), 0);
            }
        }
    }

    void SetSibling()
    {
        _bgList[0].SetSiblingIndex(0);
        _bgList[1].SetSiblingIndex(1);
        _bgList[2].SetSiblingIndex(2);
    }

    void SetConstellationImage(int index, int num)
    {
        // The true argument includes inactive objects, so a hidden layer's image is still found.
        var img = _bgList[index].GetComponentInChildren<Image>(true);
        // Ids outside 1 to 12 blank the layer. With id 1, layer 2 (id - 1 = 0) is empty.
        if (num >= 1 && num <= 12)
        {
            img.sprite = _imgConstellation[num - 1];
            img.enabled = true;
        }
        else
        {
            img.sprite = null;
            img.enabled = false;
        }
    }

    void RefreshConstellationImage()
    {
        // Layer 0 shows the next constellation, layer 1 the current one, and layer 2 the previous
        // one.
        SetConstellationImage(0, _currentConstellationId + 1);
        SetConstellationImage(1, _currentConstellationId);
        SetConstellationImage(2, _currentConstellationId - 1);
        if (_dialogCamera == null)
        {
            _dialogCamera = DialogManager.GetDialogCamera();
        }
        if (_dialogCamera == null)
        {
            return;
        }
        for (int i = 0; i <_bgList.Count; i++)
        {
            var img = _bgList[i].GetComponentInChildren<Image>();
            float r = _dialogCamera.WorldToViewportPoint(_bgList[i].position).y;
            // This is a steeper curve than Move's: alpha 1 at centre and 0.25 at the edges.
            img.DOFade(1f * (1f - 1.5f * Mathf.Abs(r - 0.5f)), 0);
        }
    }

    // 移动结束
    public void SetAlphaWhenStopScroll()
    {
        for (int i = 0, n = _constellationTween.Length; i < n; i++)
        {
            var t = _constellationTween[i];
            var img = _bgList[i].GetComponentInChildren<Image>();
            // A new fade starts only when none is running and alpha is more than 0.02 away from
            // 0.4.
            if (t == null || !t.IsPlaying())
            {
                if (System.Math.Abs(img.color.a - StopAlpha) > 0.02f)
                {
                    _constellationTween[i] = img.DOFade(StopAlpha, 1);
                }
            }
        }
    }

    /// <summary>
    /// Time without mouse or touch input. A press over UI resets it, and a press elsewhere leaves
    /// it unchanged.
    /// </summary>
    float interval = 0;
    public void Update()
    {
        // Does nothing unless the _D_Stages dialog is open.
        if (!DialogManager.IsDialogShown("_D_Stages")) { return; }
        if (Input.GetMouseButton(0) || Input.touchCount > 0)
        {
            if (EventSystem.current.IsPointerOverGameObject())
            {
                interval = 0;
            }
        }
        else
        {
            interval += Time.deltaTime;
            if (interval >= 0.25f)
            {
                interval = 0;
                // Only the middle layer's alpha decides whether the fade is needed.
                var a = _bgList[1].GetComponentInChildren<Image>();
                if (System.Math.Abs(a.color.a - StopAlpha) > 0.02f)
                {
                    SetAlphaWhenStopScroll();
                }
            }
        }
    }
}
