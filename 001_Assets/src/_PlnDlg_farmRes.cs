/*
 * Panel for starting resource production on a farm planet. It is not a component: InitRef binds
 * widgets and wires the two buttons once, and Show fills it for a given world unit. SetInfo stores
 * the resource entry and cost, which the confirm handler reads later, so Show must run before
 * confirm is clicked. Confirm either sends the start request or, when the player lacks the cost
 * resource, opens the jump dialog for that resource.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class _PlnDlg_farmRes {

    private ObjectGroup UI;

    private Text _Title;
    private Text _Name;
    private Text _Desc;
    private Text _CountCost;
    private Image _Item;
    private Image _ItemCost;
    private Button _BtnClose;
    private Button _BtnConfirm;

    private Dialog mainDialog;

    private P_FarmRes resInfo;
    /// <summary>
    /// 0 means the production costs nothing. SetInfo resets it to 0 for free entries, so a cost
    /// from a previously shown planet does not carry over.
    /// </summary>
    private int costId;
    private int costNum;
    private P_WorldUnitInfo planetInfo;

    public void InitRef(ObjectGroup obj,Dialog main){
        mainDialog         = main;
        UI                 = obj;
        _Title             = UI.Get<Text>("_Title");
        _Name              = UI.Get<Text>("_Name");
        _Desc              = UI.Get<Text>("_Desc");
        _CountCost         = UI.Get<Text>("_CountCost");
        _Item              = UI.Get<Image>("_Item");
        _ItemCost          = UI.Get<Image>("_ItemCost");
        _BtnClose          = UI.Get<Button>("_BtnClose");
        _BtnConfirm        = UI.Get<Button>("_BtnConfirm");
        _BtnClose.onClick.AddListener(Close);
        _BtnConfirm.onClick.AddListener(()=>{
            // Free entries, or entries whose resource count covers costNum, go to the server.
            // Otherwise the jump dialog opens for the missing resource type.
            if(costId == 0 || Uinfo.Instance.Res.GetResNum(DataItem.GetResType(costId)) >= costNum){
                Rpc.SendWithTouchBlocking<P_None> ("startUserResProduce", Json.ToJsonString (resInfo.id), 
                    (P_None data) => {
                        // After a successful start, a non-empty cost string is passed to AddItem,
                        // the farm entry is refreshed by id, and the owning dialog closes.
                        if(!string.IsNullOrEmpty(resInfo.GetDetailInfo().cost))
                        {
                            Uinfo.Instance.AddItem(resInfo.GetDetailInfo().cost, false, false);
                        }
                        Uinfo.Instance.FarmRes.RefreshId(resInfo.id);
                        Close();
                });
            }else{
                DialogManager.Show<_D_JumpConfirm>().DoRes((DataItem.GetResType(costId)));
            }
        });
    }

    private void Close(){
        mainDialog.Close();
    }

    private void SetInfo(P_WorldUnitInfo info){
        planetInfo         = info;
        // The farm entry is looked up by the planet's cqr_uid, not its planet id.
        resInfo            = Uinfo.Instance.FarmRes.GetResInfo(planetInfo.cqr_uid);
        cfg_user_map_res res = resInfo.GetDetailInfo();
        var lstOutput      = new List<string>(res.output.Split ('|'));
        string Icon="";
        // Each listed land_type has its own icon; any other type falls back to staricon_035.
        switch (planetInfo.land_type) {
        case 502:
            Icon="staricon_035";
            break;
        case 503:
            Icon="staricon_036";
            break;
        case 511:
            Icon="staricon_037";
            break;
        case 512:
            Icon="staricon_038";
            break;
        case 513:
            Icon="staricon_039";
            break;
        default:
            Icon="staricon_035";
            break;
        }
        _Item.sprite  = JDResources.Load<Sprite> ("World/PlanetIcon/" + Icon);
        _Name.text    = resInfo.GetDetailInfo().name;
        _Desc.text    = resInfo.GetDetailInfo().desc;
        _BtnConfirm.GetComponentInChildren<Text>().text = res.cost;
        if(!string.IsNullOrEmpty(res.cost))
        {
            // Cost is stored as id|count. Example: "7|500" gives costId 7 and costNum 500, and the
            // label shows padding followed by 500. int.Parse throws if either part is not an
            // integer.
            lstOutput         = new List<string> (res.cost.Split ('|'));
            costId = int.Parse(lstOutput [0]);
            costNum = int.Parse(lstOutput [1]);
            _ItemCost.sprite = Cfg.Item.GetItemIcon2(costId);
            _CountCost.text = "      " + costNum;
            _ItemCost.gameObject.SetActive(true);
        }else{
            costId = 0;
            _ItemCost.gameObject.SetActive(false);
            _CountCost.text = "   " + Lang.Get("采集");
        }
        _Title.text   = string.Format (Lang.Get ("采集") + " {0}", resInfo.GetDetailInfo().name);   

        JDDebug.Dump(resInfo,"ShowFarmResInfo");
    }

    public void Show(P_WorldUnitInfo info){
        UI.gameObject.SetActive (true);
        SetInfo(info);
    }

    public void OnClose(){
        UI.gameObject.SetActive (false);
    }

}
