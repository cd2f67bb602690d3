/*
 * Shows a popup with another player's profile, opened from a chat message. OnShow first fills the
 * name, level and nation from the chat entry. It then asks the server for the full profile, and
 * the reply callback fills power, area, portrait, office and up to two planet slots. Each planet
 * slot's name text is also a button that jumps to that planet on the world map. Only one planet
 * base model is kept alive at a time: SetBaseImg destroys the previous one before creating the
 * next.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 共享 - 查看玩家信息 (从聊天界面打开)
/// </summary>
public class _D_CheckPlayerInfo : Dialog
{
	private Button _btnSendMsg; // 向Ta发送邮件
	private Image _imgPlayer; // 玩家图片
	private Text _txtName; // 名称
	private Text _txtLevel; // 官阶
	private Text _txtPower; // 战力
	private Text _txtState; // 国家
	private Text _txtArea; // 区域
	/// <summary>
	/// Three slots, found as Planet0 to Planet2; slot 0 is used on its own, slots 1 and 2 are used
	/// together.
	/// </summary>
	private Transform[] _itemPlanets; // 卫星
	private Text[] _txtPlanets; //星球名
	private Button[] _BtnPlanets; //星球跳转按钮

	/// <summary>
	/// Set only when the server reply arrives, so it stays null until then on the first open.
	/// </summary>
	P_TargetPlayer _playerInfo; //从服务器获得的玩家信息
	P_Chat _playerMsg; //聊天面板获得的玩家基础信息
	/// <summary>
	/// The one spawned base model; SetBaseImg replaces it on each call.
	/// </summary>
	GameObject playerBase; //玩家星球底座
	Image _imgPlanet; //玩家星球

	public override bool IsFullScreen()
	{
		return false;
	}

	protected override void InitRef()
	{
		_itemPlanets = new Transform[3];
		_txtPlanets = new Text[3];
		_BtnPlanets = new Button[3];
		Transform tfAll = Find("GameObject");
		_btnSendMsg = tfAll.Find<Button>("_btnSendMsg"); // 向Ta发送邮件
		_imgPlayer = tfAll.Find<Image>("Head/_imgPlayer"); // 玩家图片
		_txtName = tfAll.FindText("Text/_txtName"); // 名称
		_txtLevel = tfAll.FindText("Text/_txtLevel"); // 官阶
		_txtPower = tfAll.FindText("Text/_txtPower"); // 战力
		_txtState = tfAll.FindText("Text/_txtState"); // 国家
		_txtArea = tfAll.FindText("Text/_txtArea"); // 区域
		_itemPlanets[0] = tfAll.Find<Transform>("Planet0"); // 卫星
		_itemPlanets[1] = tfAll.Find<Transform>("Planet1"); // 卫星
		_itemPlanets[2] = tfAll.Find<Transform>("Planet2"); // 卫星
		_txtPlanets[0] = tfAll.Find<Text>("Planet0/Text"); //星球名
		_txtPlanets[1] = tfAll.Find<Text>("Planet1/Text"); //星球名
		_txtPlanets[2] = tfAll.Find<Text>("Planet2/Text"); //星球名

		// The jump button sits on the same child as the planet name text, so clicking the name
		// triggers the jump.
		_BtnPlanets[0] = tfAll.Find<Button>("Planet0/Text"); //星球跳转按钮
		_BtnPlanets[1] = tfAll.Find<Button>("Planet1/Text"); //星球跳转按钮
		_BtnPlanets[2] = tfAll.Find<Button>("Planet2/Text"); //星球跳转按钮

		_imgPlanet = tfAll.Find<Image>("Planet2/Image"); //星球图片
	}

	protected override void OnCreate()
	{
		// The listener reads _playerInfo, which is only filled by the server reply, so this button
		// stays hidden until that reply has arrived.
		_btnSendMsg.onClick.AddListener(() => {
			DialogManager.Show<_D_Tips_SendMail>()
						 .OnShow(_playerMsg.uid, _playerInfo.uinfo.uname, _playerMsg.ustate, 0);
		   });
	}

	private void CleanInfo()
	{
		_btnSendMsg.gameObject.SetActive(false);
		_imgPlayer.gameObject.SetActive(false);
		_txtArea.text = "";
		_txtName.text = "";
		_txtLevel.text = "";
		_txtPower.text = "";
		_txtState.text = "";
		// Removing listeners matters because OnShow adds new ones on every open; without this, one
		// click would jump once for every earlier open.
		_BtnPlanets[0].onClick.RemoveAllListeners();
		_BtnPlanets[1].onClick.RemoveAllListeners();
		_BtnPlanets[2].onClick.RemoveAllListeners();
		_itemPlanets[0].gameObject.SetActive(false);
		_itemPlanets[1].gameObject.SetActive(false);
		_itemPlanets[2].gameObject.SetActive(false);
	}

	public void OnShow(P_Chat _msg)
	{
		CleanInfo();
		_playerMsg = _msg;
		_btnSendMsg.gameObject.SetActive(false);
		_imgPlayer.gameObject.SetActive(false);
		int state = _msg.ustate;
		string stateName = GameText.GetStateName(state);
		_txtName.text = _msg.uname;
		// The office part is left blank here and filled once the server reply gives uchief.
		_txtState.text = string.Format(Lang.Get("{0}官职：{1}"), stateName, "");
		_txtLevel.text = string.Format("Lv：{0}", _msg.ulevel);
		// Everything below runs asynchronously when the reply arrives; data and _msg are captured
		// by the listeners added below.
		Rpc.Send<P_TargetPlayer>("getTargetPlayerInfo", Json.ToJsonString(_msg.uid), (data) => {
			JDDebug.Dump(data);
			_playerInfo = data;
			//星球信息
			_itemPlanets[0].gameObject.SetActive(false);
			int castleLv = data.castle.land_lv;
			// With no cqr entries only the home base is shown, in slot 0; otherwise slot 1 shows
			// the home base and slot 2 shows cqr[0]; any further cqr entries are ignored.
			if (data.cqr == null || data.cqr.Length == 0)
			{
				//主城
				_itemPlanets[0].gameObject.SetActive(true);
				_txtPlanets[0].text = string.Format("{0}{1}", WorldPositionCul.PlanetId_to_WorldPos_String(data.castle.planet_id), _msg.uname);
				_BtnPlanets[0].onClick.AddListener(() => { 
					JumpToPos(data.castle.planet_id);
				});
				SetBaseImg(_itemPlanets[0], castleLv, state);
			}
			else
			{
				_itemPlanets[1].gameObject.SetActive(true);
				_itemPlanets[2].gameObject.SetActive(true);
				_txtPlanets[1].text = string.Format("{0}{1}", WorldPositionCul.PlanetId_to_WorldPos_String(data.castle.planet_id), _msg.uname);
				_BtnPlanets[1].onClick.AddListener(() => {
					JumpToPos(data.castle.planet_id);
				});
				SetBaseImg(_itemPlanets[1], castleLv, state);

				_txtPlanets[2].text = string.Format("{0}{1}", WorldPositionCul.PlanetId_to_WorldPos_String(data.cqr[0].planet_id), Cfg.CastleName.GetPlanetName(data.cqr[0].planet_id));
				_BtnPlanets[2].onClick.AddListener(() => {
					JumpToPos(data.cqr[0].planet_id);
				});

				
				P_TargetPlayerPlanet cqrData = data.cqr[0];
				// Slot 2 gets a static sprite built from that planet's type, level and the owner's
				// nation instead of a spawned model.
				_imgPlanet.sprite = WorldUtils.GetPlanetIcon(cqrData.land_type, cqrData.land_lv, data.uinfo.ustate, cqrData.planet_id);
			}
			_txtPower.text = Lang.Get("战力") + ":" + data.uinfo.upower;
			_txtArea.text = string.Format(Lang.Get("所在星区：{0}"), Cfg.CastleName.GetAreaName(data.castle.world_pos));
			_imgPlayer.sprite = Cfg.Role.GetBodyIcon(data.uinfo.uphoto);

			_txtState.text = string.Format(Lang.Get("{0}官职：{1}"), stateName, Constans.ChiefName[data.uinfo.uchief]);
			_imgPlayer.gameObject.SetActive(true);
			_btnSendMsg.gameObject.SetActive(true);
		});
	}

	/// <summary>
	/// 根据星球信息，设置对应的玩家星球
	/// </summary>
	void SetBaseImg(Transform parent, int castleLv, int state)
	{
		// Choose the prefab by nation and castle level, then spawn it under the given slot with
		// its local transform kept (worldPositionStays is false).
		string path = GetPlayerPlanet(state, castleLv);
		if (playerBase != null) Destroy(playerBase);
		playerBase = GameObject.Instantiate<GameObject>(JDResources.Load<GameObject>("Planets/" + path), parent, false);
		ResetGoState(playerBase.transform);
		playerBase.AddComponent<EffectOrderUtil>().MeshType = MeshTypeFliter.OrderNormal;
		playerBase.SetActive(true);
		playerBase.SetLayerToChildren(12);
	}

	/// <summary>
	/// Forces a fixed local offset and scale, and zeroes every direct child's rotation, so the
	/// model looks the same whichever slot it is placed under.
	/// </summary>
	private void ResetGoState(Transform trans)
	{
		trans.localPosition = new Vector3(-5, 17, 0);
		trans.localScale = new Vector3(10, 10, 1);
		for (int i = 0; i < trans.childCount; i++)
		{
			trans.GetChild(i).localEulerAngles = Vector3.zero;
		}
	}

	/// <summary>
	/// 跳转到坐标
	/// </summary>
	/// <param name="cid">目标星球id</param>
	void JumpToPos(int cid)
	{
		// Closes every open dialog before the jump. The scene is switched only when not already in
		// World; the target set just before is used either way.
		DialogManager.CloseAllDialog();
		WorldTrigger.Inst.SetNextTargetPos(cid);
		if (_GameSceneManager.Instance.CurrentScene.Name != "World")
		{
			_GameSceneManager.Instance.SwitchScene("World");
		}

	}

	/// <summary>
	/// 获得玩家星球
	/// </summary>
	string GetPlayerPlanet(int state, int castleLv)
	{
		// Builds a prefab name from nation and level band, e.g. Republic with castleLv 10 gives
		// PFB_world_player_REPUBLIC02. An unknown nation falls back to EMPIRE. Levels 0-6, 7-12
		// and 13-18 map to 01, 02 and 03; anything else, including negative levels, maps to 04.
		string planetName = "PFB_world_player_";
		switch (STATE_Utils.GetState(state))
		{
			case PLANET_STATE.Empire:
				planetName += "EMPIRE";
				break;
			case PLANET_STATE.Republic:
				planetName += "REPUBLIC";
				break;
			case PLANET_STATE.Union:
				planetName += "UNITY";
				break;
			default:
				planetName += "EMPIRE";
				break;
		}

		if (castleLv >= 0 && castleLv <= 6)
		{
			planetName += "01";
		}
		else if (castleLv > 6 && castleLv <= 12)
		{
			planetName += "02";
		}
		else if (castleLv > 12 && castleLv <= 18)
		{
			planetName += "03";
		}
		else
		{
			planetName += "04";
		}
		return planetName;
	}
}

/// <summary>
/// Shape of the getTargetPlayerInfo reply: profile, home base planet, and an optional cqr array
/// that may be null or empty.
/// </summary>
class P_TargetPlayer
{
	public P_PlayerInfo uinfo;
	public P_TargetPlayerPlanet castle;
	public P_TargetPlayerPlanet[] cqr;
}
[System.Serializable]
class P_TargetPlayerPlanet
{
	public int world_pos;
	public int planet_id;
	public int land_type;
	public int land_lv;
}
