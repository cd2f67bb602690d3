/*
 * Base class for UI dialogs. Awake runs the subclass's InitRef, then looks up the standard canvas,
 * close, recharge and help buttons from the ObjectGroup and wires them. Full-screen dialogs, and
 * those without a scale root, are hidden at once by Close. Others squash the scale root, show a
 * flash effect and block input until the sequence ends, then restore scale and input. Both paths
 * set IsShowing false, raise EventClose and call OnClose; IsFullScreen also drives background
 * blur.
 */
using System;
using UnityEngine;
using Stopwatch = System.Diagnostics.Stopwatch;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public abstract class Dialog : JDBehaviour
{
    protected bool Dirty = true;
    protected ObjectGroup UI;
    public Button BtnClose;
    public Button BtnRecharge;
    public Button BtnHelp;
    public Transform ScaleRoot;
    private Canvas _canvas;
    
    public System.Action<Dialog> EventClose;

    protected HelpType helpType;

    private Sequence _closeTween;
    private EventSystem _eventSystem;
    private BaseInputModule[] _baseInputModule;

    private GameObject _closeEffect;

    protected float DialogCloseScaleTime = 0.3f;
    protected float DialogCloseHideTime = 0.3f;

    public Canvas Canvas
    {
        get;
        private set;
    }
    public bool IsShowing
    {
        get;
        set;
    }
    public string Name
    {
        get;
        set;
    }
    public override void Awake()
    {
        UI = gameObject.GetComponent<ObjectGroup>();
        // InitRef runs before the lookups, so subclasses cannot rely on the shared buttons inside
        // it.
        InitRef();
        if (UI != null)
        {
            _canvas = UI.Get<Canvas>("__Canvas");
            BtnClose = UI.Get<Button>("__BtnClose");
            BtnRecharge = UI.Get<Button>("__BtnRecharge");
            BtnHelp = UI.Get<Button>("__BtnHelp");
            ScaleRoot = UI.Get<Transform>("__ScaleRoot");
        }
        // When no canvas is registered under __Canvas, or there is no ObjectGroup, the first
        // Canvas found in the children is used.
        if (_canvas != null)
        {
            Canvas = _canvas;
        }
        else
        {
            Canvas = gameObject.GetComponentInChildren<Canvas>();
        }
        
        // BtnClose is used unchecked here, so it must be assigned by this point, either in the
        // inspector, by InitRef or under __BtnClose.
        BtnClose.onClick.AddListener(Close);
        if(BtnClose.GetComponent<SoundTrigger>() == null){
            //If not attach SoundTrigger, play sound automatically
            BtnClose.onClick.RemoveListener(PlayBtnCloseSound);
            BtnClose.onClick.AddListener(PlayBtnCloseSound);
        }

        if(BtnRecharge)
        {
            BtnRecharge.onClick.AddListener(()=>{
                DialogManager.Show<_D_Pay>().OnShow(0);
            });
            Text money = BtnRecharge.GetComponentInChildren<Text>();
            if(money){
                // The label shows the current gold and is rewritten on each UpdateGold broadcast
                // for as long as the listener stays registered.
                money.text = Uinfo.Instance.Player.Info.ugold + "";
				EventCenter.Instance.UpdateGold.AddListener(()=>{
                    money.text = Uinfo.Instance.Player.Info.ugold + "";
                });
            }
        }

        if(BtnHelp)
        {
            BtnHelp.onClick.AddListener(()=>{
                // Help opens only when a subclass has set helpType to something other than None.
                if(helpType != HelpType.None){
				    DialogManager.Show<_D_Top_HelpDesc>().OnShow(helpType);
                }
            });
        }
    }

    public void DoCreate()
    {
        OnCreate();
    }


    private void PlayBtnCloseSound(){
        if(Game.Instance == null){
            return;
        }
        Game.Instance.AudioManager.PlaySound(AudioType.AS_UI, (int)SoundType.ID_3009);
    }

    public void ResetScaleRoot()
    {
        if (_closeTween != null)
        {
            // Kill(true) completes the sequence before killing it, so its OnComplete still runs
            // and the dialog finishes closing.
            _closeTween.Kill(true);
            _closeTween = null;
        }
    }
    public virtual void Close()
    {
        IsShowing = false;
        if (IsFullScreen() || ScaleRoot == null)
        {
            SetVisible(false);
            
            if (EventClose != null)
            {
                EventClose(this);
            }
            OnClose();
        }
        else
        {

            // A close animation already running finishes on its own.
            if (_closeTween != null && _closeTween.IsActive())
            {
                return;
            }

            GameObject effect = AddCloseFlashEffect();

            CloseInputEvent();

            _closeTween = DOTween.Sequence();

            // The starting scale is saved so it can be reapplied after hiding, leaving the dialog
            // ready for its next show.
            Vector3 scale = ScaleRoot.localScale;

            // Y scale goes to 0 over DialogCloseScaleTime, then a 1-to-1 tween only holds for
            // DialogCloseHideTime. With the defaults the dialog hides 0.6 s after Close.
            Tweener shrink = ScaleRoot.DOScaleY(0, DialogCloseScaleTime).SetEase(Ease.OutQuart);

            Tweener waitForFlashEnd = DOTween.To(() => 1, value => { }, 1, DialogCloseHideTime);

            _closeTween.Append(shrink).Append(waitForFlashEnd).OnComplete(() =>
            {
                effect.SetActive(false);
                SetVisible(false);
                
                if (EventClose != null)
                {
                    EventClose(this);
                }

                // Restore scale
                ScaleRoot.localScale = scale;
                OnClose();

                // Restore input event
                ResumeInputEvent();
            });
        }
    }

    protected void CloseInputEvent()
    {
        // Input modules are read again only when the current EventSystem differs from the cached
        // one; otherwise the cached array is reused.
        if(_eventSystem == null || _eventSystem != EventSystem.current){
            _eventSystem = EventSystem.current.transform.GetComponent<EventSystem>();
            _baseInputModule = _eventSystem.gameObject.GetComponents<BaseInputModule>();
        }
        foreach(BaseInputModule inputModule in _baseInputModule){
            inputModule.enabled = false;
        }
        _eventSystem.enabled = false;
        _eventSystem.enabled = true;
    }

    protected void ResumeInputEvent(){
        // This relies on the modules cached by CloseInputEvent, so it must follow a call to it.
        foreach(BaseInputModule inputModule in _baseInputModule){
            inputModule.enabled = true;
        }
    }

    private GameObject AddCloseFlashEffect()
    {
        // The flash effect is built once, then reactivated on later closes and deactivated when
        // each close completes.
        GameObject effect = _closeEffect;
        if (effect != null)
        {
            effect.SetActive(true);
        }
        else
        {
            effect = new TopDialogCloseEffect(transform).GetObject();
            _closeEffect = effect;
        }

        return effect;
    }
    
    protected virtual void OnClose()
    {
        
    }
    
    public virtual void OnChangeCanvasSortingOrder(int zorder)
    {

    }
    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }
    public bool IsVisible()
    {
        return gameObject.activeSelf;
    }
    public virtual bool IsScreenSpaceCameraMode()
    {
        return true;
    }
    public virtual bool ShouldHideScene()
    {
        return true;
    }
    public virtual bool NeedBlurBackground()
    {
        // By default only non-full-screen dialogs blur, so IfHideBelow is true for every dialog
        // unless a subclass overrides NeedBlurBackground.
        return IsFullScreen() ? false : true;
    }
    public virtual bool SkipWhenCloseAll()
    {
        return false;
    }
    public bool IfHideBelow()
    {
        return IsFullScreen() || NeedBlurBackground();
    }

    protected T Find<T>(string path) where T : UnityEngine.Object
    {
        return transform.Find<T>(path);
    }
    
    protected Transform Find(string path)
    {
        return transform.Find(path);
    }
    
    protected Button FindButton(string path)
    {
        return transform.FindButton(path);
    }
    
    protected Text FindText(string path)
    {
        return transform.FindText(path);
    }
    protected abstract void InitRef();
    public abstract bool IsFullScreen();
    protected abstract void OnCreate();
}
