/*
 * Drives one planet row in the state planets dialog. This plain class is not a ListItem. OnCreate
 * binds it to an ObjectGroup and the owning dialog, and must run before SetInfo. SetInfo fills the
 * name, owner, defence and icon from a P_StatePlanet. It then fetches the planet's details over
 * RPC and shows the allowed actions only after the reply arrives. Each action button calls back
 * into the dialog's Refresh when it completes.
 */
using UnityEngine.UI;

public class ListItem_StatePlanet {
    private _D_StatePlanets _mainPage;
    private ObjectGroup UI;
    
    private P_StatePlanet _planetInfo;
    private P_WorldUnitInfo _planet;
    private P_NpcPlanetParams _planetDetail;

    private Text _textName;
    private Text _textState;
    private Text _textDefense;
    private Image _imgPlanet;
    private Button _btnBeLord;
    private Button _btnQuit;
    private Button _btnRepair;

    /// <summary>
    /// Hides all three buttons first, so buttons left over from a previous planet don't show while
    /// the RPC is pending.
    /// </summary>
    public void SetInfo(P_StatePlanet info) {
        this._planetInfo = info;
        UI.gameObject.SetActive(true);
        
        _textName.text = string.Format("Lv.{0} {1} {2}",
            info.land_lv, 
            Cfg.CastleName.GetPlanetName(info.castle_id),
            WorldPositionCul.PlanetId_to_WorldPos_String(info.castle_id));
        // A rebuild_uid above 10 is shown as a player lord's name. Otherwise the row names the
        // player's state.
        if (info.rebuild_uid > 10) {
            _textState.text = string.Format(Lang.Get("所属 :") + " <Color=#84ffdeff>{0}</Color>", info.uname);
        } else {
            _textState.text = string.Format(Lang.Get("所属 :") + " <Color=#24d3ffff>{0}</Color>",
                GameText.GetStateName(Uinfo.Instance.Player.Info.ustate));
        }

        // Damaged planets show current defence in red, for example 300/500. At full defence the
        // text is uncoloured.
        if (info.hp < info.hp_max) {
            _textDefense.text = string.Format(Lang.Get("天体防御 :") + " <Color=#ff3333>{0}</Color>/{1}", info.hp,
                info.hp_max);
        } else {
            _textDefense.text = string.Format(Lang.Get("天体防御 :") + " {0}/{1}", info.hp, info.hp_max);
        }
        _imgPlanet.sprite = WorldUtils.GetPlanetIcon(info.land_type, info.land_lv, Uinfo.Instance.Player.Info.ustate, info.castle_id);

        _btnRepair.gameObject.SetActive(false);
        _btnQuit.gameObject.SetActive(false);
        _btnBeLord.gameObject.SetActive(false);

        // A minimal world-unit record built for the become-lord dialog and the retire call.
        _planet = new P_WorldUnitInfo();
        _planet.planet_id = _planetInfo.castle_id;
        _planet.land_lv = _planetInfo.land_lv;
        _planet.land_type = _planetInfo.land_type;
        _planet.planet_name2 = Cfg.CastleName.GetPlanetName(_planetInfo.castle_id);

        // The reply stores the details that the become-lord and repair buttons need. Unowned
        // planets offer becoming lord. Owned planets offer quitting to their lord and repair when
        // damaged.
        Rpc.Send<P_NpcPlanetParams>("getCastleInfo", Json.ToJsonString(new object[] { _planetInfo.castle_id }),
            data => {
                _planetDetail = data;
                if (info.rebuild_uid < 10) {
                    _btnBeLord.gameObject.SetActive(true);
                } else {
                    if (info.rebuild_uid == User.Uid) {
                        _btnQuit.gameObject.SetActive(true);
                    } 
                    if (info.hp < info.hp_max) {
                        _btnRepair.gameObject.SetActive(true);
                    }
                }
            }, true, false, 0
        );
    }

    public void Hide() {
        UI.gameObject.SetActive(false);
    }

    public void OnCreate(ObjectGroup ui, _D_StatePlanets mainpage) {
        _mainPage = mainpage;
        this.UI = ui;
        _textName = ui.Get<Text>("TextName");
        _textState = ui.Get<Text>("TextState");
        _textDefense = ui.Get<Text>("TextDefense");
        _imgPlanet = ui.Get<Image>("ImgPlanet");
        _btnBeLord = ui.Get<Button>("Btn_BeLord");
        _btnQuit = ui.Get<Button>("Btn_Quit");
        _btnRepair = ui.Get<Button>("Btn_Repair");

        // The handlers read _planet, _planetInfo and _planetDetail at click time, so they act on
        // the most recent SetInfo.
        _btnQuit.onClick.AddListener(() => {
            WorldUtils.Inst.PlanetLordRetire(_planet.planet_id, RefreshMainPage);
        });
        _btnBeLord.onClick.AddListener(() => {
            DialogManager.Show<_D_Top_BeNpcPlanetLord>().OnShow(_planet,_planetDetail,RefreshMainPage);
        });
        _btnRepair.onClick.AddListener(() => {
            WorldUtils.Inst.RepairPlanet(_planetInfo.castle_id, _planetInfo.hp, _planetInfo.hp_max, _planetDetail.repairItem, () => {
                RefreshMainPage();
            }); 
        });
        
    }

    void RefreshMainPage() {
        _mainPage.Refresh();
    }
}
