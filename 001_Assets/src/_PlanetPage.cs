/*
 * Abstract base for a planet detail page that a _D_Top_Star dialog owns. Init binds the shared
 * widgets; OnShow creates an info module from the planet's land type the first time only, stores
 * the planet, refreshes it and calls the subclass SetFunction before showing. Later OnShow calls
 * reuse that first module even if the land type differs. OnClose lets the module clear its info
 * and hides the page, while OnCreate wires the detail button.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class _PlanetPage : JDBehaviour
{
    protected ObjectGroup UI;
    private _D_Top_Star _mainDialog;
    private Button _btnCollection;
    abstract public void SetFunction();
    private _PlanetInfoMod_base _infoMod;

    private Button _btn_ShowDetail;
    private GameObject _mod_Default;
    private GameObject _mod_Detail;
    
    public virtual void Init(GameObject obj, _D_Top_Star a)
    {
        JDDebug.Dump(obj.name,"");
        _mainDialog = a;
        this.gameObject = obj;
        UI = ObjectGroup.AddOrGet(obj);
        _btnCollection = UI.Get<Button>("_btnCollection");
        _btn_ShowDetail = UI.Get<Button>("_btn_ShowDetail");
        _mod_Default = ((Transform)UI.Get<Transform>("_mod_Default")).gameObject;
        _mod_Detail = ((Transform)UI.Get<Transform>("_mod_Detail")).gameObject;
    }

    public _D_Top_Star GetMainPage()
    {
        return _mainDialog;
    }

    public virtual void RefreshInfoUI()
    {
        // _infoMod exists only after the first OnShow, so this must not run before it.
        _infoMod.RefreshInfoUI(GetPlanetInfo());
    }

    public void ShowDetail(bool x = true)
    {
        _mod_Default.SetActive(!x);
        _mod_Detail.SetActive(x);
    }

    public void OnShow(P_WorldUnitInfo planetInfo)
    {
        if (_infoMod == null)
        {
            // Types not matched, including any new planet type, get the pirate module.
            switch (PlanetTypeID.GetPlanetType(planetInfo.land_type))
            {
                case PlanetType.Player:
                    _infoMod = new _PlanetInfoMod_player();
                    break;
                case PlanetType.NPC:
                    _infoMod = new _PlanetInfoMod_npc();
                    break;
                case PlanetType.Res:
                    _infoMod = new _PlanetInfoMod_res();
                    break;
                case PlanetType.Grid:
                    _infoMod = new _PlanetInfoMod_Grid();
                    break;
                default:
                    _infoMod = new _PlanetInfoMod_pirate();
                    break;
            }
            _infoMod.InitUI(UI.Get<ObjectGroup>("_infoMod"));
        }
        _mainDialog.InitCollectButton(_btnCollection);

        // Every show starts on the default view, not the detail view.
        ShowDetail(false);
        // Stored before RefreshInfoUI and SetFunction, which read it through GetPlanetInfo.
        _planetInfo = planetInfo;
        RefreshInfoUI();
        SetFunction();
        gameObject.SetActive(true);
    }

    public void OnClose()
    {
        CleanInfo();
        gameObject.SetActive(false);
    }

    public P_WorldUnitInfo GetPlanetInfo()
    {
        return _planetInfo;
    }
    
    private P_WorldUnitInfo _planetInfo;

    public void Close()
    {
        // Unity's bool conversion also rejects a destroyed dialog object, so DoClose is called
        // only on a live one.
        if ((JDBehaviour) _mainDialog)
        {
            _mainDialog.DoClose();
        }
    }

    public virtual void SetButtonClick()
    {
        // ShowDetail's default argument true switches to the detail view; each call of this method
        // adds another listener.
        _btn_ShowDetail.onClick.AddListener(() => { ShowDetail(); });
    }

    public virtual void OnCreate()
    {
        SetButtonClick();
    }

    protected virtual void CleanInfo()
    {
        if (_infoMod != null)
        {
            _infoMod.CleanInfo();
        }
    }
}
