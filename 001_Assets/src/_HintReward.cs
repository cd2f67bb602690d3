/*
 * Animates one reward hint entry. Show loads an item's icon, name and count and parks the entry
 * off screen, Update counts the delay down each frame and then runs DoShow once, and DoShow plays
 * a slide-in, a pause and a fading rise before handing the entry to the destroy callback.
 * SetDestroyCallback must be set before the rise finishes, since it is invoked without a null
 * check.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class _HintReward : JDBehaviour, IUpdate {

    public static readonly float InitY = 80;
    public static readonly float Height = 85;
    
    private const int RightX = 100;
    private const int LeftX = -20;
    private const int MiddleX = 0;

    private const int DefaultDistance = 300;

    private Image _icon;
    private Text _text;
    private Text _textNum;

    private Action<_HintReward> _onDestroy;

    private bool _toShow;

    public Transform Root { get; set; }

    private Action _onShow;

    private float _delayTime;
    private float _runningTime;

    private float _offsetY;

    public override void Awake()
    {
        Root = transform.GetChild(0);
        _icon = transform.Find<Image>("01/Img_Icon", true);
        _text = transform.Find<Text>("01/Text_Name", true);
        _textNum = transform.Find<Text>("01/Text_Count", true);
    }

    public void Show(P_Item item, float delay)
    {
        // Killing tweens and restoring alpha lets a reused entry start clean even if an earlier
        // fade was cut short.
        DOTween.Kill(Root);

        var gs = Root.GetComponentsInChildren<Graphic>();
        for (int i = 0; i < gs.Length; i++)
        {
            var c = gs[i].color;
            gs[i].color = new Color(c.r, c.g, c.b, 1);
        }

        _offsetY = 0;
        IItemForShow tmp = ItemHelper.CreateItemForShow(item.id, item.count);
        _icon.sprite = tmp.GetIcon();
        _text.text = tmp.GetName();
        _textNum.text = "x" + GLobal.NumFormat(tmp.GetCount());
        // x -2000 keeps the entry out of view during the delay, and DoShow then moves it to
        // RightX.
        Root.localPosition = new Vector3(-2000, InitY, 0);
        _delayTime = delay;
        _runningTime = 0;
        _toShow = true;
    }

    private void DoShow()
    {
        if (_onShow != null)
        {
            _onShow();
        }

        if (_offsetY > 0)
        {
            Root.DOLocalMoveY(_offsetY, 0.2f).SetRelative();
        }
        Root.localPosition = new Vector3(RightX, Root.localPosition.y, 0);
        Tweener toLeft = Root.DOLocalMoveX(LeftX, 0.3f).SetEase(Ease.InOutQuad);
        Tweener toMiddle = Root.DOLocalMoveX(MiddleX, 0.1f).SetEase(Ease.InOutQuad);
        Tweener upwards = Root.DOLocalMoveY(DefaultDistance, 0.7f).SetRelative();
        // Timeline: 0.3s to LeftX, 0.1s back to MiddleX, a 0.5s wait, then a 0.7s rise by 300,
        // which makes 1.6s in all.
        Sequence seq = DOTween.Sequence().Append(toLeft).Append(toMiddle).AppendInterval(0.5f).Append(upwards);

        // The fade starts together with the rise, so the graphics reach zero alpha just as the
        // destroy callback runs.
        upwards.OnComplete(() => { _onDestroy(this); }).OnStart(() =>
        {
            foreach (var g in Root.GetComponentsInChildren<Graphic>())
            {
                g.DOFade(0, 0.7f);
            }
        });
    }

    public void Update()
    {
        if (_delayTime > 0)
        {
            _delayTime -= Time.deltaTime;
            return;
        }

        if (_toShow)
        {
            DoShow();
            _delayTime = 0f;
            _toShow = false;
            return;
        }

        _runningTime += Time.deltaTime;
    }

    public void SetOffsetY(float deltaY)
    {
        Root.localPosition += new Vector3(0, deltaY, 0);
    }

    public void SetDestroyCallback(Action<_HintReward> callback)
    {
        _onDestroy = callback;
    }

    public void SetOnShowCallback(Action callback)
    {
        _onShow = callback;
    }

    public float GetStartTime()
    {
        // Negative while waiting and positive afterwards. With a delay of 0.4 and 0.1s gone it
        // returns -0.3, and once shown it returns the time since showing.
        return _runningTime - _delayTime;
    }
}
