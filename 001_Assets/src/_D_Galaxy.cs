/*
 * Star-map dialog for picking an area and entering it. Each button under `_galaxyRoot` stands for
 * one area, and its child order is the area index. The first click on an area moves the `_tagRoot`
 * marker there and shows the area's name. A second click on that area, or either enter button,
 * passes `_clickIndex` to the `_Galaxy` given in `OnShow` through `Refresh` and closes the dialog.
 * `OnShow` needs the buttons that `OnCreate` collected: it resets the selection, preselects the
 * given area, marks the player's base area, and shows only the buttons whose indices the server
 * returns.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class _D_Galaxy : Dialog
{
    [SerializeField]
    Button[] _galaxies;
    [SerializeField]
    Button _btnReturnToGalaxy;
    [SerializeField]
    Button _btnEnterLeft;
    [SerializeField]
    Button _btnEnterRight;
    [SerializeField]
    Text _txtGalaxy;
    [SerializeField]
    Text _tagTxtLeft;
    [SerializeField]
    Text _tagTxtRight;
    [SerializeField]
    GameObject _tagLeft;
    [SerializeField]
    GameObject _tagRight;
    [SerializeField]
    GameObject _tagLeft_me;
    [SerializeField]
    GameObject _tagRight_me;
    [SerializeField]
    RectTransform _tagRoot_me;
    [SerializeField]
    GameObject _galaxyRoot;
    [SerializeField]
    RectTransform _tagRoot;

    /// <summary>
    /// Selected area index; `SetDefaultArea` sets it to -1 to mean "nothing selected yet".
    /// </summary>
    int _clickIndex;
    int _baseIndex;
    _Galaxy _myGalaxy;
    int _areaIndex;
    protected override void InitRef()
    {
        _btnReturnToGalaxy = UI.Get<Button>("_btnReturnToGalaxy");
        _btnEnterLeft = UI.Get<Button>("_btnEnterLeft");
        _btnEnterRight = UI.Get<Button>("_btnEnterRight");
        _txtGalaxy = UI.Get<Text>("_txtGalaxy");
        _tagTxtLeft = UI.Get<Text>("_tagTxtLeft");
        _tagTxtRight = UI.Get<Text>("_tagTxtRight");
        _tagLeft = UI.Get<Transform>("_tagLeft").gameObject;
        _tagRight = UI.Get<Transform>("_tagRight").gameObject;
        _tagLeft_me = UI.Get<Transform>("_tagLeft_me").gameObject;
        _tagRight_me = UI.Get<Transform>("_tagRight_me").gameObject;
        _galaxyRoot = UI.Get<Transform>("_galaxyRoot").gameObject;
        _tagRoot_me = UI.Get<RectTransform>("_tagRoot_me");
        _tagRoot = UI.Get<RectTransform>("_tagRoot");
      
    }

    public override bool IsFullScreen()
    {
        return true;
    }
    protected override void OnCreate()
    {
        // The order returned here fixes each area's index. `j` is copied inside the loop because
        // `i` is declared outside it, so capturing `i` would give every lambda the final count.
        _galaxies = _galaxyRoot.GetComponentsInChildren<Button>();
        int i = 0;
        foreach(Button but in _galaxies)
        {
            int j = i;
            but.onClick.AddListener(() => ClickArea(j));
            i += 1;
        }
        _btnEnterLeft.onClick.AddListener(EnterArea);
        _btnEnterRight.onClick.AddListener(EnterArea);
        _btnReturnToGalaxy.onClick.AddListener(Close);
        helpType = HelpType.StarMap;
    }
    void EnterArea()
    {
        _myGalaxy.Refresh(_clickIndex);
        Close();
    }
    public void ClickArea(int areaIndex)
    {
        // A click on the area that is already selected counts as a request to enter it.
        if(_clickIndex == areaIndex)//就是当前选择的，可以进入
        {
            EnterArea();
            return;
        }
        _tagRoot.anchoredPosition3D = _galaxies[areaIndex].GetComponent<RectTransform>().anchoredPosition3D;
        _tagTxtLeft.text = Cfg.CastleName.GetAreaName(areaIndex);
        _tagTxtRight.text = Cfg.CastleName.GetAreaName(areaIndex);
        _clickIndex = areaIndex;
        _tagRight.SetActive(false);
        _tagLeft.SetActive(false);
        // The marker's anchored x picks the tag side: for example x = -350 shows `_tagRight`, and
        // x = 0 shows `_tagLeft`. Both tags are switched off first so only one stays visible.
        if(_tagRoot.anchoredPosition3D.x < -200)
        {
            _tagRight.SetActive(true);
        } else
        {
            _tagLeft.SetActive(true);
        }
        // The base-area marker is hidden while the base area itself is selected, and shown for any
        // other selection.
        if(_clickIndex == _baseIndex)
        {
            _tagRoot_me.gameObject.SetActive(false);
        } else
        {
            _tagRoot_me.gameObject.SetActive(true);
        }
    }
    void SetBaseArea()
    {
        // Places the base marker on the base area's button and uses the same -200 side rule as
        // `ClickArea`.
        _tagRoot_me.anchoredPosition3D = _galaxies[_baseIndex].GetComponent<RectTransform>().anchoredPosition3D;
        _tagRight_me.SetActive(false);
        _tagLeft_me.SetActive(false);
        if(_tagRoot_me.anchoredPosition3D.x < -200)
        {
            _tagRight_me.SetActive(true);
        }
        else
        {
            _tagLeft_me.SetActive(true);
        }
    }
    void SetDefaultArea()
    {
        // With -1 stored, the following `ClickArea(_areaIndex)` always takes the selection path
        // instead of entering at once, even when the dialog reopens on the area picked last time.
        _clickIndex = -1;
        // This must be set before `ClickArea` runs, because `ClickArea` compares against
        // `_baseIndex` to toggle the base marker.
        _baseIndex = WorldPosition.GetPlayerBaseAreaIndex();
        ClickArea(_areaIndex);
        SetBaseArea();
    }
    public void OnShow(_Galaxy _galaxy, int areaIndex)
    {
       
        _myGalaxy = _galaxy;
        _areaIndex = areaIndex;
        _txtGalaxy.text = Cfg.CastleName.GetAreaName(areaIndex);
        SetDefaultArea();
        // Every area button stays hidden until the server answers. The reply is a comma-separated
        // list of indices, so "0,3" shows buttons 0 and 3; each entry goes through `int.Parse` and
        // is used directly as an index into `_galaxies`.
        foreach (Button but in _galaxies)
        {
            but.gameObject.SetActive(false);
        }
        Rpc.Send<string>("getUnlockMapPosStr", Json.ToJsonString(), (string str) =>
        {
            string st = str;
            foreach (string s in st.Split(','))
            {
                int a = int.Parse(s);
                _galaxies[a].gameObject.SetActive(true);
            }
        });

    }
}
