/*
 * Drives a planet name label in the world view. InitUI binds one image, an icon and five name
 * texts, ShowInfo stores a unit record, and ShowInfoUI picks which text to show from the planet
 * type and ownership. Show and hide come in an instant form and a one-second fade form, and each
 * first calls StopAni so any running fade is killed and alpha is restored. InitUI must run before
 * any other call, because the gameObject and transform properties and every text read the bound
 * group.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NameMe_pp {

	private Text[] _nameText;
	private Image _img;

	private int text_type;

	private P_WorldUnitInfo planetInfo;
    private Image _imgFarmRes;
    ObjectGroup UI;
	public GameObject gameObject
	{
		get { return UI.gameObject; }
	}
	
	public Transform transform
	{
		get { return UI.transform; }
	}

	public void InitUI(ObjectGroup ui)
	{
        UI = ui;

		_img = UI.Get<Image> ("Image");

		// Index order matters: ShowInfoUI uses 0 for default, 1 for own, 2 for NPC, 3 for enemy
		// and 4 for the farm-resource style.
		_nameText = new Text[5];
		_nameText [0] = UI.Get<Text> ("UserName_Default");
		_nameText [1] = UI.Get<Text> ("UserName_Mine");
		_nameText [2] = UI.Get<Text> ("UserName_NPC");
		_nameText [3] = UI.Get<Text> ("UserName_Enemy");
		_nameText [4] = UI.Get<Text> ("UserName_FarmRes");
        _imgFarmRes =  UI.Get<Image>("Icon");
	}

	void ShowEmpty()
	{
	}

	public virtual void ShowInfoUI()
	{

		// A land_type of -1 returns before any text is touched, so the labels from the previous
		// record stay as they were.
		if(planetInfo.land_type == -1)
		{
			ShowEmpty();
			return;
		}
		
		
		string tmp_name = "";
		if(planetInfo.land_type == 10001)
		{
			tmp_name = planetInfo.planet_name.ToString();
		}else{
			tmp_name = planetInfo.planet_name2.ToString();
		}
		
		// All five texts are hidden first, so only the one chosen below ends up visible.
		for (int i = 0; i < _nameText.Length; i++) {
			_nameText [i].gameObject.SetActive (false);
		}

		// Level and name are joined by a dot, so land_lv 5 and the name Terra give 5.Terra.
		string tmp_text = string.Format ("{0}.{1}", planetInfo.land_lv.ToString (), tmp_name);

		if (PlanetTypeID.GetPlanetType (planetInfo.land_type) == PlanetType.Pirate) {
			if (PlanetTypeID.GetPlanetType (planetInfo.land_type) == PlanetType.Pirate &&
				planetInfo.land_lv > WorldUtils.Inst.GetEnableAttackPritateLv ()) {
				text_type = 3;
			} else {
				text_type = 0;
			}
		} else if (PlanetTypeID.GetPlanetType (planetInfo.land_type) == PlanetType.NPC) {
			text_type = 2;
		} else if (PlanetTypeID.GetPlanetType (planetInfo.land_type) == PlanetType.Player) {
			if (planetInfo.cqr_uid == User.Uid) {
				text_type = 1;
			} else {
				text_type = 0;
			}
        }
        else if (PlanetTypeID.GetPlanetType(planetInfo.land_type) == PlanetType.FarmRes)
        {
            text_type = 4;
            _nameText[text_type].gameObject.SetActive(true);
            // Farm resources fill their own text and return early, so tmp_text is not used on this
            // path.
            var res = Uinfo.Instance.FarmRes.GetResInfo(planetInfo.cqr_uid);
            if (res.GetDetailInfo().name_type == 0)
            {
                _nameText[text_type].text = string.Format("{0}", tmp_name);
                _imgFarmRes.gameObject.SetActive(false);
            }else
            {
                //只需要显示产量的
                var arrys = res.GetDetailInfo().output.Split('|');
                int itemid = int.Parse(arrys[0]);
                int count = int.Parse(arrys[1]);
                _imgFarmRes.gameObject.SetActive(true);
                _imgFarmRes.sprite = Cfg.Item.GetItemIcon2(itemid);
                _nameText[text_type].text = string.Format("{0}", count);
            }
            return;
        } else if (PlanetTypeID.GetPlanetType(planetInfo.land_type) == PlanetType.Res)
        {
            text_type = 0;
            if (!string.IsNullOrEmpty(planetInfo.in_res_uname))
            {
                // A resource node with an occupant replaces the level text with [state]occupant,
                // colored by the occupant's state.
                tmp_text = string.Format("<color={2}>[{0}]{1}</color>", GameText.GetStateName(planetInfo.state), planetInfo.in_res_uname, _ColorConfig.GetStateColor(planetInfo.state));
            }
        }else {
			text_type = 0;
		}

		_nameText [text_type].gameObject.SetActive (true);
		_nameText [text_type].text = tmp_text;
	}


	public void ShowInfo(P_WorldUnitInfo info)
	{
		planetInfo = info;
		this.ShowInfoUI(); 
    }
	
	public P_WorldUnitInfo getPlanetInfo()
	{
		return planetInfo;	
	}

	public  void ShowUI()
	{
        this.StopAni();
		gameObject.SetActive (true );
	}

	public  void HideUI()
	{
        this.StopAni();
        gameObject.SetActive(false);
	}

    public void StopAni()
    {
        // DOKill(false) stops tweens without jumping them to their end values, so alpha is forced
        // back to 1 here.
        _img.DOKill(false);
        _img.color = new Color(_img.color.r, _img.color.g, _img.color.b, 1);
        for (int i = 0; i < _nameText.Length; i++)
        {
            _nameText[i].DOKill(false);
            _nameText[i].color = new Color(_nameText[i].color.r, _nameText[i].color.g, _nameText[i].color.b, 1);
        }
    }

    public void ShowUI_fade()
    {
        this.StopAni();
        gameObject.SetActive(true);

        _img.color = new Color(_img.color.r, _img.color.g, _img.color.b, 0);
        _img.DOFade(1, 1f);
        for (int i = 0; i < _nameText.Length; i++)
        {
            _nameText[i].color = new Color(_nameText[i].color.r, _nameText[i].color.g, _nameText[i].color.b, 0);
            _nameText[i].DOFade(1, 1f);
        }
    }

    public void HideUI_fade()
    {
        this.StopAni();
        // Deactivation waits for the image fade to finish, while the texts fade in parallel over
        // the same second.
        _img.DOFade(0, 1f).OnComplete(()=> {
            gameObject.SetActive(false);
        });


        for (int i = 0; i < _nameText.Length; i++)
        {
            _nameText[i].DOFade(0, 1f);
        }
    }
}
