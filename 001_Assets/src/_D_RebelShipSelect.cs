/*
 * A dialog that lets the player search a rebel dungeon for ship rewards, showing one ship node or
 * two depending on how many entries the dungeon's ship_reward config holds. OnShow stores the
 * rebel state and a close callback, then UpdateUI picks the layout, decides whether the next
 * search is free, and sets the price and button look. The main button sends the dungeon id to
 * Stage.GetRebelShip, and OnSearchShip copies the returned found flags into the stored state. Once
 * every ship is found, OnSearchShip shows the result and closes the dialog; otherwise it punches
 * the found node and then refreshes. The callback passed to OnShow runs from OnClose.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
public class _D_RebelShipSelect : Dialog
{
    Button _btnMain;
    /// <summary>
    /// OnSearchShip writes the found flags into this object, so the object passed to OnShow is
    /// updated in place.
    /// </summary>
    P_Rebel_state _rebelInfo;
    /// <summary>
    /// UpdateUI recomputes these each time, and OnClose resets them to free and 0.
    /// </summary>
    bool _isFree;
    int _price;
    System.Action _callback;

    _RebelShipItem[] shipNodes;

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnClose()
    {
        _isFree = false;
        _price = 0;
        if (_callback != null)
        {
            _callback();
        }
    }

    protected override void InitRef()
    {
        _btnMain = UI.Button("Btn_Main");

        // Node 1 is used by the single-ship layout, and nodes 2 and 3 by the two-ship layout.
        // UpdateUI and PlayCardAnimation both depend on this order.
        shipNodes = new _RebelShipItem[]
        {
            new _RebelShipItem(ObjectGroup.AddOrGet(UI["ShipNode_1"])),
            new _RebelShipItem(ObjectGroup.AddOrGet(UI["ShipNode_2"])),
            new _RebelShipItem(ObjectGroup.AddOrGet(UI["ShipNode_3"]))
        };
    }

    protected override void OnCreate()
    {
        _btnMain.onClick.AddListener(() =>
        {
            // Clicks are ignored until OnShow has supplied a state.
            if (_rebelInfo == null)
                return;

            Uinfo.Instance.Stage.GetRebelShip(_rebelInfo.mid, OnSearchShip);
        });
    }

    public void OnShow(P_Rebel_state rebelInfo, Action callback)
    {
        _rebelInfo = rebelInfo;
        _callback = callback;
        UpdateUI();
    }

    // 向服务器索取了星舰数据（但可能未得到）
    private void OnSearchShip(P_GetRebelShip data)
    {
        _rebelInfo.get_first_ship = data.get_first_ship;
        _rebelInfo.get_second_ship = data.get_second_ship;

        cfg_rebel_dungeon dungeonData = Cfg.Rebel.GetRebelDugeonData(_rebelInfo.mid);
        // The number of parsed entries is the number of ships the dungeon offers. Each entry's
        // field 3 is later read as its search price.
        string[][] ship_rewards = GLobal.ParseWithMarks(dungeonData.ship_reward, ',', '|');

        // 只有1条星舰
        if (ship_rewards.Length == 1)
        {
            // With one ship whose flag is still 0, nothing happens here and the dialog stays open
            // for another try.
            if (_rebelInfo.get_first_ship == 1)
            {
                ShowShipDisplay(data);
                Close();
                return;
            }
        }
        // 只有2条星舰
        else
        {
            // 两条星舰都搜过了
            if (_rebelInfo.get_first_ship == 1 && _rebelInfo.get_second_ship == 1)
            {
                ShowShipDisplay(data);
                Close();
                return;
            }
            // 搜到了第一条
            else if (_rebelInfo.get_first_ship == 1)
            {
                // Only the first of two ships is found: its node is animated, then the reward is
                // shown, and UpdateUI switches to a paid search priced from the second entry.
                PlayCardAnimation(1, () =>
                {
                    ShowShipDisplay(data);
                    UpdateUI();
                });
                return;
            }
            // 搜到了第二条
            else if (_rebelInfo.get_second_ship == 1)
            {
                PlayCardAnimation(2, () =>
                {
                    ShowShipDisplay(data);
                    UpdateUI();
                });
                return;
            }
        }
    }

    void PlayCardAnimation(int shipIndex, Action onFinish)
    {
        // Input stays blocked until the punch tween completes, so the player cannot search again
        // mid-animation.
        CloseInputEvent();

        Transform targetTransform = null;

        switch (shipIndex)
        {
            // Ship 1 maps to ShipNode_2 and ship 2 to ShipNode_3, the two nodes of the two-ship
            // layout.
            case 1: targetTransform = UI["ShipNode_2"].transform; break;
            case 2: targetTransform = UI["ShipNode_3"].transform; break;
            default: return;
        }

        // Punch of 0.3 on every axis for 0.5 seconds, with vibrato 1 and elasticity 0.
        targetTransform
            .DOPunchScale(new Vector3(0.3f, 0.3f, 0.3f), 0.5f, 1, 0)
            .OnComplete(() =>
            {
                ResumeInputEvent();

                if (onFinish != null)
                    onFinish();
            });
    }

    private void ShowShipDisplay(P_GetRebelShip data)
    {
        // 0 means no ship. The first non-empty entry in get_ships decides which ship is displayed,
        // and any later ones are not shown.
        int shipType = 0;

        if (data.get_ships != null && Uinfo.Instance != null)
        {
            for (int i = 0; i < data.get_ships.Length; ++i)
            {
                P_ShipInfo shipInfo = data.get_ships[i];
                if (!shipInfo.IsEmpty())
                {
                    shipType = shipInfo.ship_id;
                    break;
                }
            }
        }

        if (shipType != 0)
        {
            _D_ShipDisplay display = DialogManager.Show<_D_ShipDisplay>();
            display.OnShow(shipType, false, () =>
            {
                // Item rewards appear only after the ship display finishes. They are sent as
                // itemid|count pairs joined by commas, so two items give "101|5,202|1".
                List<P_Item3> itemRewards = data.get_items;
                string items = string.Empty;

                foreach (var item in itemRewards)
                {
                    if (items != string.Empty)
                    {
                        items += ",";
                    }
                    items += string.Format("{0}|{1}", item.itemid, item.count);
                }

                MessageManager.ShowRewards(items);
            });
        }
        else
        {
            // With no ship to display, the item list is shown immediately through the list
            // overload.
            MessageManager.ShowRewards(data.get_items);
        }
    }

    private void UpdateUI()
    {
        cfg_rebel_dungeon dungeonData = Cfg.Rebel.GetRebelDugeonData(_rebelInfo.mid);
        // An empty reward config closes the dialog before any layout is built.
        if (string.IsNullOrEmpty(dungeonData.ship_reward))
        {
            Close();
            return;
        }

        // 星舰奖励数据
        string[][] ship_rewards = GLobal.ParseWithMarks(dungeonData.ship_reward, ',', '|');

        switch (ship_rewards.Length)
        {
            case 1:
                UI.Get<GameObject>("Main_1").SetActive(true);
                UI.Get<GameObject>("Main_2").SetActive(false);
                shipNodes[0].Show(ship_rewards, 0, _rebelInfo);

                _isFree = true;
                _price = 0;
                break;

            case 2:
                UI.Get<GameObject>("Main_1").SetActive(false);
                UI.Get<GameObject>("Main_2").SetActive(true);
                shipNodes[1].Show(ship_rewards, 0, _rebelInfo);
                shipNodes[2].Show(ship_rewards, 1, _rebelInfo);

                // The search is free only while neither of the two ships has been found.
                _isFree = (_rebelInfo.get_first_ship == 0 && _rebelInfo.get_second_ship == 0);

                if (_isFree)
                {   // 是免费的
                    _price = 0;
                    UI.Get<Text>("Text_Desc_2").text = Lang.Get("叛军藏匿了两艘强力战舰，尽力搜寻吧！");
                }
                else
                {
                    UI.Get<Text>("Text_Desc_2").text = Lang.Get("再次搜寻，定能找到！");

                    // The price is field 3 of the entry for whichever ship is still missing. For
                    // example, with the first found and the second not, it is ship_rewards[1][3].
                    if (_rebelInfo.get_first_ship == 0)
                    {
                        _price = Convert.ToInt32(ship_rewards[0][3]);
                    }
                    else if (_rebelInfo.get_second_ship == 0)
                    {
                        _price = Convert.ToInt32(ship_rewards[1][3]);
                    }
                }
                break;

            // Any count other than 1 or 2, including 0, closes the dialog.
            default: // 根本没有星舰
                Close();
                return;
        }

        // The price icon and text are hidden for free searches, while the button sprite and label
        // switch between the free and paid looks.
        UI.Get<GameObject>("Icon_Kr").SetActive(!_isFree);
        UI.Get<GameObject>("Text_Price").SetActive(!_isFree);
        UI.Get<Text>("Text_Price").text = _price.ToString();
        if (_isFree)
        {
            _btnMain.GetComponent<Image>().sprite = JDResources.Load<Sprite>("Button/btn_31");
            UI.Get<Text>("Text_BtnDesc").text = Lang.Get("免费搜寻");
        }
        else
        {
            _btnMain.GetComponent<Image>().sprite = JDResources.Load<Sprite>("Button/btn_17");
            UI.Get<Text>("Text_BtnDesc").text = Lang.Get("搜寻");
        }
    }
}
