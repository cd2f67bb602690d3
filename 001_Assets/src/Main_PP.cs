/*
 * Builds and refreshes the overlay shown on a selected world unit: a name panel, an empty-area
 * click panel, join-battle, summons and resource buttons, an NPC production panel and a farm
 * loading bar. InitUI must run first, because it fetches every widget and then calls Awake to
 * attach the button listeners. The listeners read _planetInfo only when clicked, so they act on
 * whatever SetPlanetInfo stored last. SetPlanetInfo feeds RefreshUIs, which works out which
 * buttons are visible. The click methods then switch between the name panel and the empty-area
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class NameNpc_pp : NameMe_pp
{
}

public class NamePlayer_pp : NameMe_pp
{

}



public class Main_PP
{
    _WorldUnit worldUnit;
    ObjectGroup UI;
    /// <summary>
    /// Index 0 is the join button for non-NPC planets and index 1 is the one for NPC planets, as
    /// chosen in RefreshUIs.
    /// </summary>
    Button[] _btnJoinBattle;
    Button _acceptCall;
    Button _btnRes;
    Button _btnRes_InHarvest;

    NameMe_pp _nameMe;
	 OnClickEmpty _clickEmpty;
    P_WorldUnitInfo _planetInfo;

	public void InitUI(ObjectGroup obj,_WorldUnit unit){

		UI=obj;
        worldUnit = unit;
        _btnJoinBattle = new Button[2];
        _btnJoinBattle[0] = UI.Get<Button>("Button_UnderAttack0");
        _btnJoinBattle[1] = UI.Get<Button>("Button_UnderAttack");
		_acceptCall=UI.Get<Button>("Button_CallAllies");
        _btnRes = UI.Get<Button>("Button_Res");
        _btnRes_InHarvest = UI.Get<Button>("Button_ResInHarvest");
		_nameMe=new NameMe_pp();
		_nameMe.InitUI(UI.Get<ObjectGroup>("MyName"));

		_clickEmpty=new OnClickEmpty();
		_clickEmpty.InitUI(UI.Get<ObjectGroup>("EmptyArea"));
		
		// On an empty-area click, a land_type above zero switches to the City scene; otherwise the
		// base warps to the planet. Either way, _planetInfo must already be set.
		_clickEmpty.InitButtonClick(()=>{
            Game.Instance.AudioManager.PlaySound(AudioType.AS_Operation, (int)SoundType.ID_3009, 1f, 0f, 1f);
            if (_planetInfo.land_type > 0)
            {
                _GameSceneManager.Instance.SwitchScene("City");
            }else {
                WorldUtils.Inst.BaseWarp(_planetInfo.planet_id);
            }
		});
        _myNpcPlanetPrdc = new _NpcPlanetPrdc();
        _myNpcPlanetPrdc.InitUI(UI.Get<ObjectGroup>("NpcPlanetPrdc"));

        
        _farmResLoading = new _FarmResLoading();
        _farmResLoading.Init(UI.Get<ObjectGroup>("FarmResLoading"));

		// Runs after every button has been fetched, since Awake adds listeners to them.
		Awake();
    }
	
	public void HideNamePanel()
	{
		_nameMe.HideUI_fade();
	}
	
	public void ShowNamePanel()
	{
		_nameMe.ShowUI_fade();
	}

	

    /// <summary>
    /// Each call adds another listener to every button, so it should run once per InitUI.
    /// </summary>
    public void Awake() {


        _btnRes.onClick.AddListener(delegate()
        {
            DialogManager.Show<_D_Top_Star>().OnShow(_planetInfo, false);

        });

        _btnRes_InHarvest.onClick.AddListener(delegate()
        {
            DialogManager.Show<_D_Top_Star>().OnShow(_planetInfo, false);

        });

        foreach (var button in _btnJoinBattle)
        {
            button.onClick.AddListener(delegate()
            {
                JDDebug.Dump(_planetInfo);
                DialogManager.Show<_D_JoinBattle>().OnShow(_planetInfo);
            });
        }

		_acceptCall.onClick.AddListener(delegate()
		{
            
            // When the summoning planet belongs to another user, the player confirms first and
            // then acceptSummons is sent. The returned id becomes the player's castle_id and a
            // world refresh is flagged. For the player's own planet, the star dialog opens
            // instead.
            if (_planetInfo.cqr_uid != User.Uid)
            {
                var alert = Alert.YesNo(Lang.Get("响应召唤将迁移基地至该星域的随机位置,是否确定？"));
                alert.SetYesCallback(delegate
                {
                    Rpc.Send<int>("acceptSummons", Json.ToJsonString(_planetInfo.planet_id), delegate(int pid)
                    {
                        Uinfo.Instance.Player.Info.castle_id = pid;
                        WorldTrigger.Inst.SetWorldUpdate(true);
                    });
                    // The alert closes as soon as the request is sent, without waiting for the
                    // reply.
                    alert.Close();

                }).SetNoCallback(delegate
                {


                });
            }
            else
            {
                DialogManager.Show<_D_Top_Star>().OnShow(_planetInfo);
            }
		});

	}

    public void SetPlanetInfo(P_WorldUnitInfo info)
    {
        _planetInfo = info;
        RefreshUIs();
    }

    public void HideAll()
    {
        _clickEmpty.HideUI();
        _nameMe.HideUI();
    }
	public void OnClickNull()
	{
        
        _clickEmpty.HideUI();
		_nameMe.HideUI();
	}

	public void OnClick()
	{
        
		_clickEmpty.ShowUI();
		_nameMe.HideUI();

	}

    public void OnClickGrid(P_WorldUnitInfo p)
    {
        
        _clickEmpty.HideUI();
        _nameMe.HideUI();

    }
	
	public void QuitClick()
	{
        
        _clickEmpty.HideUI();
		_nameMe.ShowUI();
	}

    /// <summary>
    /// atks is a comma-separated list of ints. For example, "2,5" with ustate 5 returns true. Any
    /// entry that is not a number, including an empty one, makes int.Parse throw.
    /// </summary>
    bool CheckAtkState(string atks, int ustate)
    {
        var arr = atks.Split(',');
        foreach(var str in arr)
        {
            if(int.Parse(str) == ustate)
            {
                return true;
            }
        }
        return false;        
    }

    _NpcPlanetPrdc _myNpcPlanetPrdc;

    _FarmResLoading _farmResLoading;

    void RefreshUIs()
    {   
        HideAll();

        // For land_type 501, only HideAll runs. The buttons keep their previous active state and
        // QuitClick is skipped, so both panels stay hidden.
        if (_planetInfo.land_type == 501)
        {
            return;
        }
        
        _myNpcPlanetPrdc.SetInfo(_planetInfo);

        foreach (var button in _btnJoinBattle)
        {
            button.gameObject.SetActive(false);
        }

        var joinBtn = PlanetTypeID.GetPlanetType(_planetInfo.land_type) == PlanetType.NPC ? _btnJoinBattle[1] : _btnJoinBattle[0];
        if (!string.IsNullOrEmpty(_planetInfo.atk_state))
        {
            // The join button is shown only when atk_state is non-empty and the player's ustate
            // either equals the planet state or appears in the atk_state list.
            if (_planetInfo.state == Uinfo.Instance.Player.Info.ustate || CheckAtkState(_planetInfo.atk_state, Uinfo.Instance.Player.Info.ustate))
            {
                joinBtn.gameObject.SetActive(true);
            }
        }

        // The summons button is shown only while there is at least one summons and its expiry
        // timestamp is later than the server time.
        if (_planetInfo.sms_count > 0 && _planetInfo.sms_ets > TimeManager.ServerTimestamp)
        {
            _acceptCall.gameObject.SetActive(true);
        }
        else
        {
            _acceptCall.gameObject.SetActive(false);
        }

        _btnRes_InHarvest.gameObject.SetActive(false);
        _btnRes.gameObject.SetActive(false);

        // Applies to land_type 301 to 399 with a conqueror, for example 350. The owner gets
        // _btnRes and everyone else gets _btnRes_InHarvest.
        if (_planetInfo.land_type > 300 && _planetInfo.land_type < 400 && _planetInfo.cqr_uid > 0)
        {
            if (_planetInfo.cqr_uid == User.Uid)
            {

                _btnRes.gameObject.SetActive(true);
            }
            else
            {
                _btnRes_InHarvest.gameObject.SetActive(true);
            }
        }

		_clickEmpty.ShowInfo(_planetInfo);

		_nameMe.ShowInfo(_planetInfo);

        if (PlanetTypeID.GetPlanetType(_planetInfo.land_type) == PlanetType.FarmRes)
        {
            //开采loading
            if (_farmResLoading.Show(_planetInfo, worldUnit))
            {
                _nameMe.HideUI();
            }
        }
        else
        {
            _farmResLoading.Hide();
        }

		// Ends in the default click state: empty-area panel hidden, name panel shown.
		QuitClick();

    }


}
