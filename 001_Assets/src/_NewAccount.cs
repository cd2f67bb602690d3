/*
 * Runs the account-creation screen on an instantiated prefab, where players choose a head icon, a
 * name and one of three factions numbered 1 to 3, then confirm. The constructor finds the UI by
 * path, makes sure a _ChangePlayerImg picker exists, copies recommendation data from
 * User.Recomend.Info, wires the buttons and preselects the recommended faction. Confirming sends
 * createUinfo. On success it destroys the picker and its own root and then calls
 * OnNewAccountCreateFinish; on failure it shows the server's message and stays open.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using DG.Tweening.Plugins.Core.PathCore;
using LitJson;
using System;
using UnityEngine;
using UnityEngine.UI;

public class _NewAccount
{
    private readonly GameObject[] _tips = new GameObject[3];
    private readonly GameObject[] _recommend = new GameObject[3];
    private readonly GameObject[] _textSelects = new GameObject[3];
    private readonly GameObject[] _imgSelects = new GameObject[3];
    private readonly Image _headIcon;

    private readonly Text _text;
    private readonly Button[] _stateBtns = new Button[3];
    private readonly Button _headBtn;
    private readonly Button _rankNameBtn;
    private readonly Button _intoGameBtn;
    private readonly InputField _nameInput;

    /// <summary>
    /// Invoked only after a successful createUinfo response, once this screen's objects are
    /// destroyed.
    /// </summary>
    public System.Action OnNewAccountCreateFinish;

    private int _head;
    /// <summary>
    /// The default of 3 is replaced by the recommended faction when InitUI selects it.
    /// </summary>
    private int _country = 3;
    private int _sum;
    private int _RecommendCountry;
    private string _name;
    private readonly Transform _transform;

    public int Head
    {
        get { return _head; }
        set
        {
            // Values outside 0 to 5 are ignored, leaving the current icon unchanged.
            if (value >= 0 && value <= 5)
            {
                _head = value;
                SetHeadIcon();
            }
        }
    }

    public _NewAccount(Transform transform)
    {
        this._transform = transform;
        this._tips[1] = transform.Find("UI/Main/02_Tips").gameObject;
        this._tips[2] = transform.Find("UI/Main/03_Tips").gameObject;
        for (var i = 0; i < 3; i++)
        {
            // Paths use i + 1 twice, so i = 0 gives UI/Main/01_Tips and
            // UI/Main/btn01/01/Text_Free.
            _tips[i] = transform.Find(string.Format("UI/Main/0{0}_Tips", i + 1)).gameObject;
            _recommend[i] = transform.Find<Transform>(string.Format("UI/Main/Inf_0{0}", i + 1)).gameObject;
            _textSelects[i] = transform.Find<Transform>(string.Format("UI/Main/btn0{0}/0{0}/Text_Free", i + 1)).gameObject;
            _imgSelects[i] = transform.Find<Transform>(string.Format("UI/Main/btn0{0}/0{0}/Image_Free", i + 1)).gameObject;
            _stateBtns[i] = transform.Find<Button>(string.Format("UI/Main/btn0{0}", i + 1));
        }

        _headIcon = transform.Find<Image>("UI/Login/Head/Image");
        _text = transform.Find<Text>("UI/Text/Text");
        _headBtn = transform.Find<Button>("UI/Login/Head");
        _rankNameBtn = transform.Find<Button>("UI/Login/RankNameButton");
        _intoGameBtn = transform.Find<Button>("UI/Login/IntoGameButton");
        _nameInput = transform.Find<InputField>("UI/Login/InputField");
        Awake();
        Start();
    }

    void Awake()
    {
        if (_ChangePlayerImg.Instance == null)
        {
            var obj = JDResources.LoadInstance<GameObject>("pfb_NewAccount_ChangePlayerImg");
            obj.SetActive(false);
        }
    }

    void Start()
    {
        // InitData must run before InitUI, which reads the recommended faction, reward and name
        // that InitData copies.
        InitData();
        InitListener();
        InitUI();
    }

    private void InitListener()
    {
        _rankNameBtn.onClick.AddListener(OnClickRankNameBtn);
        _intoGameBtn.onClick.AddListener(OnClickIntoGameBtn);
        _headBtn.onClick.AddListener(OnClickHeadBtn);
        for (var i = 0; i < _stateBtns.Length; i++)
        {
            // Copied into a local so each closure keeps its own faction number instead of the
            // final loop value.
            var state = i + 1;
            _stateBtns[i].onClick.AddListener(() =>
            {
                OnSelectCountry(state);
            });
        }
    }

    private void InitUI()
    {
        for (var i = 0; i < 3; i++)
        {
            _tips[i].SetActive(false);
            _recommend[i].SetActive(false);
            _textSelects[i].SetActive(false);
            _imgSelects[i].SetActive(false);
        }

        // Next(0, 5) excludes 5, so the random head is 0 to 4. Seeding with the frame count gives
        // the same choice for the same frame.
        _head = new System.Random(Time.frameCount).Next(0, 5);
        SetHeadIcon();
        SetRecommandUI();
        OnSelectCountry(_RecommendCountry);
        _nameInput.text = _name;
    }

    private void InitData()
    {
        RequestRecommendState();
    }
        
    void SetHeadIcon()
    {
        _headIcon.sprite = Cfg.Role.GetHeadIcon(_head);
    }

    void ChooseCountry(int country)
    {
        // Request arguments are the name, the constant 1, the faction and the head index, in this
        // order.
        var json = Json.ToJsonString(_nameInput.text, 1, country, _head);
        var alert = Alert.Loading(Lang.Get("正在创建角色..."));
        Rpc.SendWithTouchBlocking("createUinfo", json, (data) =>
        {
            alert.Close();
            // The first response element is a status. Anything other than 1 is a failure, and its
            // second element is translated and shown.
            if((int)data[0] != 1)
            {
                MessageManager.Show(Lang.TranslateJsonString((string)data[1])); 
            }
            else
            {
                User.role_create_ts = ((object)data[1]).ToString();
                PlatformSdk.GetInstance().CreateUinfo(SdkHelper.CreateNewPlayerInfo(this._nameInput.text));
                PlatformSdk.GetInstance().PlatformLogEvent("_tdSelectForce", User.Uid + "|" + _nameInput.text);                            
                UnityEngine.Object.Destroy(_ChangePlayerImg.Instance.gameObject);
                UnityEngine.Object.Destroy(_transform.gameObject);
                if (this.OnNewAccountCreateFinish != null)
                {
                    this.OnNewAccountCreateFinish();
                }
            }    
        });
    }

    void OnSelectCountry(int country)
    {
        _country = country;
        for (var i = 0; i < 3; i++)
        {
            // Factions are 1-based while slots are 0-based, so faction 2 lights slot 1; a faction
            // outside 1 to 3 lights none.
            _textSelects[i].SetActive(i == _country - 1);
            _imgSelects[i].SetActive(i == _country - 1);
            _text.text = string.Format(Lang.Get("指挥官，你当前选择加入<Color={0}>{1}</Color>"), _ColorConfig.GetStateColor(_country), GameText.GetStateName(_country));
            // The tip shows only on the recommended slot, and only while the recommended faction
            // is the one selected.
            _tips[i].SetActive(i == _RecommendCountry - 1 && _country == _RecommendCountry);
        }
    }

    void SetRecommandUI()
    {
        for (var i = 0; i < 3; i++)
        {
            _recommend[i].SetActive(i == _RecommendCountry - 1);
            if (i == _RecommendCountry - 1)
            {
                // The tip text names the reward amount _sum offered for joining the recommended
                // faction.
                _tips[i].GetComponentInChildren<Text>().text = string.Format(Lang.Get("推荐势力，赠送{0}氪晶！"), _sum);
            }
        }
    }

    void OnClickIntoGameBtn()
    {
        this.ChooseCountry(_country);
    }

    void OnClickRankNameBtn()
    {
        RequestRankName();
    }

    void OnClickHeadBtn()
    {
        _ChangePlayerImg.Instance.OnShow(Head, (headIconIndex) =>
        {
            // Goes through the Head setter, so the picked index is range-checked and the icon
            // refreshed.
            Head = headIconIndex;
        });
    }

    void RequestRankName()
    {
        User.Recomend.RequestRankName((nickName) =>
        {
            _nameInput.text = nickName;
        });
    }

    void RequestRecommendState()
    {
        var info = User.Recomend.Info;
        _RecommendCountry = info.state;
        _sum = info.rewardKr;
        _name = info.name;
    }
}
