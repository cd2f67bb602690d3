/*
 * Scrolls a two-layer universe background at 0.2 of the scroll delta. Near either edge it swaps
 * the layers and repositions the root so the background wraps. A page counter changes once every
 * two swaps, and the earth object is shown only on page 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class _Stage_UniverseBg
{
    /// <summary>
    /// 背景列表
    /// </summary>
    [SerializeField, Tooltip("背景列表")]
    private List<RectTransform> _bgList;

    /// <summary>
    /// 背景根节点
    /// </summary>
    [Tooltip("背景根节点"), SerializeField]
    private RectTransform _bgRoot;

    [SerializeField, Tooltip("对应实体")]
    public Transform transform;

    /// <summary>
    /// 背景地球
    /// </summary>
    [SerializeField, Tooltip("背景地球")]
    private GameObject _earth;

    /// <summary>
    /// Distance from each edge at which the layers swap.
    /// </summary>
    int MinDistance = 100;

    float _y = 0;
    int _page = 1;
    int _halfPage = 0;

    public void OnCreate(Transform trans)
    {
        transform = trans;
        _bgRoot = transform.GetComponent<RectTransform>();
        _earth = transform.Find("Universe_blue/Start").gameObject;
        _bgList = new List<RectTransform>()
            {   transform.Find<RectTransform>("Universe_purple"), transform.Find<RectTransform>("Universe_blue") };
        SetSibling();
    }


    /// <summary>
    /// 背景对象控制
    /// </summary>
    /// <param name="delta">当前背景的移动距离</param>
    public void Move(float delta)
    {
        // At 11280 or above, only negative deltas move the root, which caps upward travel.
        if (transform.localPosition.y < 11280 || delta < 0)
        {
            transform.Translate(0, delta * 0.2f, 0);
        }
        _y = transform.localPosition.y;

        if (_y <= MinDistance)
        {
            ShowEarth(false);

            // _halfPage counts swaps, and the page advances on odd counts. From 0, the first swap
            // gives 1 and advances the page; the second gives 2 and does not.
            _halfPage += 1;
            if (Mathf.Abs(_halfPage) % 2 == 1)
            {
                _page += 1;
            }

            // 层叠顺序
            var t = _bgList[1];
            _bgList[1] = _bgList[0];
            _bgList[0] = t;

            SetSibling();

            // 位置
            transform.localPosition = Vector3.up * (t.rect.height + MinDistance);
        }
        else if (_y >= (_bgRoot.rect.height - MinDistance))
        {
            // The earth reappears only when scrolling back at the upper edge while on page 1.
            if (_page == 1)
            {
                ShowEarth();
            }

            _halfPage -= 1;
            // Mirrors the downward case. From 0, -1 leaves the page unchanged and -2 moves back
            // one page.
            if (Mathf.Abs(_halfPage) % 2 == 0)
            {
                _page -= 1;
            }

            var t = _bgList[0];
            _bgList[0] = _bgList[1];
            _bgList[1] = t;

            SetSibling();

            transform.localPosition = Vector3.up * (_bgRoot.rect.height - t.rect.height - MinDistance);
        }
    }

    // 初始位置
    public void Init(int row, float pos)//pos:0.3表示手指离顶部距离在屏幕0.3处
    {
        // 背景根
        _page = row / 356 + 1;
        // Page comes from 356 rows per page (rows 0 to 355 are page 1), and the swap parity
        // restarts here.
        _halfPage = 0;
        // The pos offset is scaled by 0.2 of a 1334 screen. Each row lowers the start by 206 * 0.2
        // = 41.2, with a further 60 removed.
        transform.localPosition = Vector3.up * (_bgRoot.rect.height * (1 + (pos * 0.2f - 0.5f) * 1334f / _bgRoot.rect.height) - (row + 1) * 206 * 0.2f - 60f);
        // The start is clamped to 14000.
        if (transform.localPosition.y > 14000)
        {
            transform.localPosition = Vector3.up * 14000f;
        }

        if (_page == 1)
        {
            ShowEarth();
        }
        else
        {
            ShowEarth(false);
        }
    }

    void ShowEarth(bool show = true)
    {
        _earth.SetActive(show);
    }

    void SetSibling()
    {
        _bgList[0].SetSiblingIndex(0);
        _bgList[1].SetSiblingIndex(1);
    }
}
