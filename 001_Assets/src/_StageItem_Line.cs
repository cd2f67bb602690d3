/*
 * Draws the dotted connector between two stage items as a row of segment children under
 * Line_Unlock, the lit segments, and Line_Lock, the background segments. Init points the line,
 * works out the segment count and shows, hides or clones segments to match; clones come from each
 * group's first child, and none are ever destroyed. InitByAnime lays the line, blanks the lit
 * segments and fades them back in one after another, refreshing the next stage when the fade
 * finishes. StopAnime ends a running fade early and redraws the line from the stored delta, which
 * stays at the _defaultPos sentinel until Init runs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _StageItem_Line
{
    private GameObject _lineItem;
    private GameObject _lineBackItem;
    private Transform _line;
    private Transform _lineBack;

    public Transform transform;
    private int _itemCount;
    Vector2 _posDelta;
    Tween _stepTween;
    _Stages_StageItem _next_Stage;

    private readonly float oneStepTime = 0.2f;
    private readonly int perStepHeight = 3;
    private readonly Color _clearColor = new Color(1, 1, 1, 0);
    /// <summary>
    /// Sentinel for the case where Init has never stored a delta; StepTween builds no animation
    /// while it holds.
    /// </summary>
    private readonly Vector2 _defaultPos = new Vector2(-999999, -999999);

    /// <summary>
    /// 初始化连线
    /// </summary>
    /// <param name="posDelta">两个关卡的坐标之差</param>
    public void Init(Vector3 posDelta, bool isUnlock = true)
    {
        // A zero delta returns at once, leaving segments and visibility as they were.
        if (posDelta == Vector3.zero)
        {
            return;
        }
        transform.gameObject.SetActive(true);
        Show();
        Vector3 normalVec;
        _posDelta = posDelta;
        Vector3 dirVec = posDelta - transform.position;
        normalVec = dirVec.normalized;
        transform.localPosition = normalVec * 30;
        // Subtracting 90 degrees turns the segments' up axis along the direction, e.g. a direction
        // of (1, 0) gives -90.
        transform.localEulerAngles = Vector3.forward * (Mathf.Atan2(normalVec.y, normalVec.x) * Mathf.Rad2Deg - 90);
        // One segment per 3 units, rounded to nearest: a length of 100 gives 33.33 + 0.5, so 33
        // segments.
        _itemCount = (int)((posDelta - transform.position).magnitude / perStepHeight + 0.5f);

        int _oldItemCount = _lineBack.childCount;

        // The pool only grows; extra segments from a longer earlier line are hidden rather than
        // removed.
        if (_oldItemCount >= _itemCount)
        {
            for (int i = 0; i < _oldItemCount; i++)
            {
                if (i < _itemCount)
                {
                    _line.GetChild(i).gameObject.SetActive(isUnlock);
                    _lineBack.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    _line.GetChild(i).gameObject.SetActive(false);
                    _lineBack.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        else if (_oldItemCount < _itemCount)
        {
            for (int i = 0; i < _oldItemCount; i++)
            {
                _line.GetChild(i).gameObject.SetActive(isUnlock);
                _lineBack.GetChild(i).gameObject.SetActive(true);
            }
            int n = _itemCount - _oldItemCount;
            for (int i = 0; i < n; i++)
            {
                // New lit segments follow isUnlock, while new background clones keep the
                // template's active state.
                GameObject newLine = GameObject.Instantiate(_lineItem, _line) as GameObject;
                newLine.gameObject.SetActive(isUnlock);
                GameObject newLineBack = GameObject.Instantiate(_lineBackItem, _lineBack) as GameObject;
            }
        }
    }

    public void InitByAnime(_Stages_StageItem beforeStage, _Stages_StageItem nextStage)
    {
        _next_Stage = nextStage;
        Vector3 posDelta = beforeStage.transform.position;
        Init(posDelta);
        // Lit segments are hidden so StepTween, which fades only inactive ones, animates them all.
        SetEmpty();
        _next_Stage.SetDefault();
        _stepTween = StepTween();
    }

    public void StopAnime()
    {
        if (_stepTween != null)
        {
            // Kill(true) completes the sequence, so OnComplete still refreshes the next stage and
            // clears the fields.
            _stepTween.Kill(true);
            _stepTween = null;
            // Redrawing from the stored delta restores every lit segment at once, since Init
            // defaults isUnlock to true.
            Init(_posDelta);
        }
    }

    public void SetEmpty()
    {
        int num = _line.childCount;
        for (int i = 0; i < num; i++)
        {
            _line.GetChild(i).gameObject.SetActive(false);
        }
    }

    private Tween StepTween()
    {
        if (_posDelta != _defaultPos)
        {
            var seq = DOTween.Sequence();
            // Each hidden segment adds 0.2 seconds, so 10 segments fade in over 2 seconds.
            for (int i = 0; i < _line.childCount && i < _itemCount; i++)
            {
                GameObject itemObj = _line.GetChild(i).gameObject;
                if (!itemObj.activeSelf)
                {
                    Image itemMask = itemObj.GetComponent<Image>();
                    // Set to transparent before activating, so a segment does not flash at full
                    // opacity before its turn.
                    itemMask.color = _clearColor;
                    itemObj.gameObject.SetActive(true);
                    seq.Append(itemObj.GetComponent<Image>().DOFade(1, oneStepTime));
                }
            }
            seq.OnComplete(() =>
            {
                if (_next_Stage != null)
                {
                    _next_Stage.RefreshUI();
                }
                _next_Stage = null;
                _stepTween = null;
            });
            return seq;
        }
        return null;
    }

    public void Hide()
    {
        _line.gameObject.SetActive(false);
        _lineBack.gameObject.SetActive(false);
    }

    public void Show()
    {
        _line.gameObject.SetActive(true);
        _lineBack.gameObject.SetActive(true);
    }

    public _StageItem_Line(Transform t)
    {
        transform = t;
        _lineItem = t.Find("Line_Unlock/01").gameObject;
        _lineBackItem = t.Find("Line_Lock/01").gameObject;
        _line = t.Find("Line_Unlock"); ;
        _lineBack = t.Find("Line_Lock");
        _posDelta = _defaultPos;
    }
}
