/*
 * Shows one guide conversation step from Cfg.Conversation. It displays a title and text, plus
 * either an animated guide NPC or a static figure sprite, laid out according to the entry's place.
 * OnShow stores the id, optional format parameters and close callback, then UpdateUI builds the
 * view. The next button closes through DialogManager, and OnClose then runs the callback, which
 * lets callers chain steps. The entry's icon value is 1-based: a value that matches a guider
 * prefab shows that prefab, and any other value indexes _cfgSprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_NoviceBoot : Dialog
{
    Text _textTitle;
    Text _textContent;
    Button _btnNext;
    Transform _content;
    Image _frame;
    Image _figure;

    /// <summary>
    /// Static figure sprites, indexed by icon - 1 in GetFigureSprite.
    /// </summary>
    Sprite[] _cfgSprites;
    /// <summary>
    /// Animated guider prefabs; only the one whose index equals icon - 1 stays active.
    /// </summary>
    GameObject[] _pfbGuiders;
    GameObject _showGuideNpc;
    bool _useAniFigure;

    System.Action _onClose;
    int _id;
    /// <summary>
    /// Used only when exactly two are given, in which case they fill {0} and {1} of the
    /// conversation text.
    /// </summary>
    string[] _parms;

    protected override void InitRef()
    {
        _textTitle = UI.Get<Text>("Text_Title");
        _textContent = UI.Get<Text>("Text_Content");
        _btnNext = UI.Get<Button>("Btn_Next");
        _content = UI.Get<Transform>("Root_Content");
        _frame = UI.Get<Image>("Img_Frame");
        _figure = UI.Get<Image>("Img_Figure");

        _cfgSprites = new Sprite[] { 
            JDResources.Load<Sprite>("Image/img_278"),
            JDResources.Load<Sprite>("Image/img_413")
        };
        _pfbGuiders = new GameObject[]{
            UI.Get<GameObject>("PFB_npc_guider")
        };
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    public override bool NeedBlurBackground()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _btnNext.onClick.AddListener(() =>
        {
            DialogManager.CloseDialog(this);
        });
    }

    public void OnShow(int id, System.Action onClose = null, string[] parms = null)
    {
        _id = id;
        _parms = parms;
        _onClose = onClose;
        UpdateUI();
    }

    protected override void OnClose()
    {
        // Invokes the callback passed to OnShow; a null callback means nothing runs.
        if (_onClose != null)
            _onClose();
    }

    void UpdateUI()
    {
        var cfg = Cfg.Conversation.GetConversationData(_id);
        _textTitle.text = cfg.title;
        // Any other count, including null, shows the raw text without formatting, so a single
        // parameter is ignored.
        if (_parms != null && _parms.Length == 2)
        {
            _textContent.text = string.Format(cfg.word, _parms[0], _parms[1]);
        }
        else
        {
            _textContent.text = cfg.word;
        }

        _useAniFigure = false;
        // Worked example: icon 1 activates _pfbGuiders[0] and hides the static image. Icon 2
        // matches no prefab, so every prefab is hidden and _cfgSprites[1] is shown.
        for (int i = 0; i < _pfbGuiders.Length; ++i)
        {
            if (i == cfg.icon - 1)
            {
                _pfbGuiders[i].SetActive(true);
                _pfbGuiders[i].SetRenderQueueToChildren(3000);
                _showGuideNpc = _pfbGuiders[i];
                _useAniFigure = true;
            }
            else
            {
                _pfbGuiders[i].SetActive(false);
            }
        }

        _figure.gameObject.SetActive(!_useAniFigure);
        if (!_useAniFigure)
        {
            _figure.sprite = GetFigureSprite(cfg.icon);
        }

        // Must run after _useAniFigure and _showGuideNpc are set, because SetUIMode moves the NPC
        // only when the animated figure is in use.
        SetUIMode(cfg.place);
    }

    /// <summary>
    /// Places 1 and 2 put the content box low (y -90), and places 3 and 4 put it high (y 300). Odd
    /// places put the figure on the left and the text on the right; even places mirror the x
    /// positions. Any other value leaves the previous positions unchanged.
    /// </summary>
    void SetUIMode(int mode)
    {
        switch (mode)
        {
            case 1:
            case 2:
                _content.localPosition = new Vector3(0f, -90f, 0f);
                break;
            case 3:
            case 4:
                _content.localPosition = new Vector3(0f, 300f, 0f);
                break;
        }

        switch (mode)
        {
            case 1:
            case 3:
                _figure.gameObject.transform.localPosition = new Vector3(-230f, -69f, 0f);
                _textTitle.gameObject.transform.localPosition = new Vector3(130f, -64f, 0f);
                _textContent.gameObject.transform.localPosition = new Vector3(130f, -169f, 0f);
                _btnNext.gameObject.transform.localPosition = new Vector3(219f, -276f, 0f);
                _frame.gameObject.transform.localPosition = new Vector3(60f, -162f, 0f);
                if (_useAniFigure)
                {
                    _showGuideNpc.transform.localPosition = new Vector3(-270f, -288f, 100);
                }
                break;
            case 2:
            case 4:
                _figure.gameObject.transform.localPosition = new Vector3(230f, -69f, 0f);
                _textTitle.gameObject.transform.localPosition = new Vector3(-130f, -64f, 0f);
                _textContent.gameObject.transform.localPosition = new Vector3(-130f, -169f, 0f);
                _btnNext.gameObject.transform.localPosition = new Vector3(-219f, -276f, 0f);
                _frame.gameObject.transform.localPosition = new Vector3(-60f, -162f, 0f);
                if (_useAniFigure)
                {
                    _showGuideNpc.transform.localPosition = new Vector3(270f, -288f, 100); 
                }
                break;
        }
    }

    /// <summary>
    /// An icon of 0, or one beyond the array, throws an index error.
    /// </summary>
    Sprite GetFigureSprite(int iconId)
    {
        //根据图片的配表ID，得到ICON
        return _cfgSprites[iconId - 1];
    }
}
