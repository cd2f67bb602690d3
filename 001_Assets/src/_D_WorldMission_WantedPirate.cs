/*
 * Shows a wanted-pirate world mission: the title, advice, description and rewards come from the
 * mission and world-mission config looked up by mission.tid, and a 3D preview pairs a target
 * planet with the player's ship. InitRef must resolve the UI references before OnShow runs. Each
 * OnShow call stores the confirm callback, replaces the planet and ship instances under their
 * roots, and turns on the 3D root. Close turns that root off again. The confirm button runs the
 * stored callback and then closes the dialog.
 */
using System;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class _D_WorldMission_WantedPirate : Dialog
{
    protected override void InitRef()
    {
        _BtnConfirm = UI.Get<Button>("_BtnConfirm");
        _TextTitle = UI.Get<Text>("_TextTitle");
        _TextDesc1 = UI.Get<Text>("_TextDesc1");
        _TextDesc2 = UI.Get<Text>("_TextDesc2");
        _itemMod = UI.Get<GameObject>("ItemMod").AddBehaviour<_RewardItemMod>();
        _itemMod.Init(new Vector2(4, 1), new Vector2(120, 0));

        _3Droot = UI.Get<Transform>("3D");
        _TargetName = UI.Get<Text>("_TextPlanetName");
        _PlanetRoot = UI.Get<Transform>("PlanetRoot");
        _ShipRoot = UI.Get<Transform>("ShipRoot");
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        // Registered once, but the lambda reads callback only when clicked, so it runs whatever
        // the most recent OnShow stored.
        _BtnConfirm.onClick.AddListener(() =>
        {
            if(callback != null)
            {
                callback();
            }
            Close();
        });
    }

    /// <summary>
    /// Starts as an empty action; OnShow may overwrite it with null, which the null check in the
    /// click handler covers.
    /// </summary>
    private System.Action callback = () => { };
    public void OnShow(P_Mission mission, System.Action Callback)
    {
        cfg_world_mission_detail wmd = Cfg.WorldMissionDetail.GetWMissionDetail(mission.tid);
        cfg_mission data = Cfg.Mission.GetData(mission.tid);
        callback = Callback;
        _TextTitle.text = data.name;
        _TextDesc1.text = wmd.mission_advise;
        // With a second description, the text becomes mission_desc, then a progress line, then
        // mission_desc2. For example, do_number 3 and mission_finish 10 show "3/10" with the 3 in
        // green.
        if (string.IsNullOrEmpty(wmd.mission_desc2))
        {
            _TextDesc2.text = wmd.mission_desc;
        }
        else
        {
            _TextDesc2.text = string.Format(Lang.Get("{2}\n当前进度 : <Color=#00ff33ff>{0}</Color>/{1} \n{3}\n"), mission.do_number, data.mission_finish, wmd.mission_desc, wmd.mission_desc2);
        }
        _itemMod.SetItemInfo(data.reward);

        // A local object that only carries level, land type and display name, used to choose the
        // planet prefab and the label.
        P_WorldUnitInfo worldInfo = new P_WorldUnitInfo();
        // Index 0 is used for every listed mission id; index 1 is used only for the default pirate
        // case.
        Vector3[] poss = new Vector3[2] { new Vector3(-39.4f, -145.5f, 207.3f), new Vector3(-18.39f, -70.29f, 101.13f) };
        // Each listed mission id maps to a fixed planet level and land type; for example, 20160
        // gives level 15, land type 1001 and the label "Lv15.". Any other id gets level 1, land
        // type 201 and the pirate label.
        switch (mission.tid)
        {
            case 20030:
                worldInfo.land_lv = 1;
                worldInfo.land_type = 1001;
                worldInfo.planet_name2 = string.Format(Lang.Get("Lv{0}.星球"), 1);
                _PlanetRoot.transform.localPosition = poss[0];
                break;
            case 20060:
                worldInfo.land_lv = 5;
                worldInfo.land_type = 1001;
                worldInfo.planet_name2 = string.Format(Lang.Get("Lv{0}.星球"), 5);
                _PlanetRoot.transform.localPosition = poss[0];
                break;
            case 20090:
                worldInfo.land_lv = 9;
                worldInfo.land_type = 1001;
                worldInfo.planet_name2 = string.Format(Lang.Get("Lv{0}.星球"), 9);
                _PlanetRoot.transform.localPosition = poss[0];
                break;
            case 20140:
                worldInfo.land_lv = 11;
                worldInfo.land_type = 1001;
                worldInfo.planet_name2 = string.Format(Lang.Get("Lv{0}.星球"), 11);
                _PlanetRoot.transform.localPosition = poss[0];
                break;
            case 20160:
                worldInfo.land_lv = 15;
                worldInfo.land_type = 1001;
                worldInfo.planet_name2 = string.Format(Lang.Get("Lv{0}.星球"), 15);
                _PlanetRoot.transform.localPosition = poss[0];
                break;
            case 20190:
                worldInfo.land_lv = 19;
                worldInfo.land_type = 1001;
                worldInfo.planet_name2 = string.Format(Lang.Get("Lv{0}.星球"), 19);
                _PlanetRoot.transform.localPosition = poss[0];
                break;
            case 20270:
                worldInfo.land_lv = 21;
                worldInfo.land_type = 1101;
                worldInfo.planet_name2 = string.Format(Lang.Get("Lv{0}.星球"), 21);
                _PlanetRoot.transform.localPosition = poss[0];
                break;
            case 20300:
                worldInfo.land_lv = 25;
                worldInfo.land_type = 1301;
                worldInfo.planet_name2 = string.Format(Lang.Get("Lv{0}.星球"), 25);
                _PlanetRoot.transform.localPosition = poss[0];
                break;
            case 20330:
                worldInfo.land_lv = 29;
                worldInfo.land_type = 1201;
                worldInfo.planet_name2 = string.Format(Lang.Get("Lv{0}.星球"), 29);
                _PlanetRoot.transform.localPosition = poss[0];
                break;

            default:
                worldInfo.land_lv = 1;
                worldInfo.land_type = 201;
                worldInfo.planet_name2 = Lang.Get("海盗");
                _PlanetRoot.transform.localPosition = poss[1];
                break;
        }
        _TargetName.text = worldInfo.planet_name2;
        // Only the first child is removed, because each OnShow adds exactly one planet; Destroy
        // takes effect at the end of the frame.
        if (_PlanetRoot.childCount > 0)
        {
            UnityEngine.Object.Destroy(_PlanetRoot.GetChild(0).gameObject);
        }
        // The prefab path is "Planets/" plus the name that WorldObjPool derives from worldInfo.
        GameObject go = UnityEngine.Object.Instantiate(JDResources.Load<GameObject>("Planets/" + WorldObjPool.Inst.GetPlanetType_name(worldInfo)));
        go.transform.SetParent(_PlanetRoot, false);
        go.SetActive(true);

        // Picks the used ship with the highest type. The strict > keeps the first ship on a tie,
        // so types [2,4,4] pick the first type-4 ship. With no ships, or none above type 0, shipId
        // stays 10101000 and maxLv stays 0.
        List<P_ShipInfo> ships = Uinfo.Instance.ShipYard.UsedShips;
        int shipId = 10101000;
        int maxLv = 0;
        foreach (var i in ships)
        {
            if (i.type > maxLv)
            {
                maxLv = i.type;
                shipId = i.ship_id;
            }
        }
        float scale;
        // Smaller ship types get a larger preview: types 1 and 2 use 2.0, type 3 uses 1.5, type 4
        // uses 1.3, and everything else, including 0, uses 1.0.
        switch (maxLv)
        {
            case 1:
                scale = 2.0f;
                break;
            case 2:
                scale = 2.0f;
                break;
            case 3:
                scale = 1.5f;
                break;
            case 4:
                scale = 1.3f;
                break;
            case 5:
                scale = 1.0f;
                break;
            default:
                scale = 1.0f;
                break;

        }
        _ShipRoot.localScale = new Vector3(scale, scale, scale);
        if (_ShipRoot.childCount > 0)
        {
            UnityEngine.Object.Destroy(_ShipRoot.GetChild(0).gameObject);
        }
        // SetParent with false keeps local values, so the ship takes the scale set on _ShipRoot
        // just above.
        Cfg.Ship.GetShipObject4Show(shipId, true).transform.SetParent(_ShipRoot, false);
        _3Droot.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the 3D preview before the base dialog closes.
    /// </summary>
    public override void Close()
    {
        _3Droot.gameObject.SetActive(false);
        base.Close();
    }

    Button _BtnConfirm;
    Text _TextTitle;
    Text _TextDesc1;
    Text _TextDesc2;
    _RewardItemMod _itemMod;

    Transform _3Droot;
    Text _TargetName;
    Transform _PlanetRoot;
    Transform _ShipRoot;
}
