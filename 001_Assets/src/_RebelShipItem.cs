/*
 * Fills one card of a two-ship rebel reward choice from a list of ship entries, where the first
 * string of each entry is the ship id, and a rebel state that flags whether the first and second
 * ships are taken. A card whose own ship is taken hides itself. Otherwise it shows the ship's
 * icon, name, four stat values and four trait bars. When exactly two entries exist, it compares
 * its stats with the other ship to set arrow icons. It then moves to the centre if the other ship
 * is taken, or to its own side if not.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

/// <summary>
/// Wraps an ObjectGroup holding the card's named widgets, which are looked up by name on every
/// Show.
/// </summary>
public class _RebelShipItem
{
    private const string UpArrowPath = "Icon/icon_163";
    private const string DownArrowPath = "Icon/icon_162";

    private ObjectGroup UI;

    public _RebelShipItem(ObjectGroup ui)
    {
        UI = ui;
    }

    public void Show(string[][] shipArr, int index, P_Rebel_state rebelInfo)
    {
        // Index 0 reads get_first_ship as its own flag and get_second_ship as the other; index 1
        // swaps them, so only indices 0 and 1 map onto the two flags.
        bool getted, get_other;
        if (index == 0)
        {
            getted = (rebelInfo.get_first_ship == 1);
            get_other = (rebelInfo.get_second_ship == 1);
        }
        else
        {
            getted = (rebelInfo.get_second_ship == 1);
            get_other = (rebelInfo.get_first_ship == 1);
        }

        if (getted)
        {
            UI.gameObject.SetActive(false);
            return;
        }

        UI.gameObject.SetActive(true);
        var shipid = Convert.ToInt32(shipArr[index][0]);
        // The rare badge appears only on the first card.
        UI.Get<GameObject>("Image_Rare").SetActive(index == 0);

        var traitCfg = Cfg.Ship.GetShipTrait(Cfg.Ship.GetPlayerShipData(shipid).ship_trait);
        var shipCfg = Cfg.Ship.GetPlayerShipData(shipid);
        P_ShipInfo my_ship = Cfg.Ship.ToShipInfo(shipid);

        // Common
        UI.Get<Image>("Airship_Images").sprite = Cfg.Ship.GetShipIcon(shipid, shipCfg.star_lv);
        UI.Get<Text>("TextName").text = Cfg.Ship.ShipTypeTag[shipCfg.type] + shipCfg.name;
        UI.Get<Text>("TextName").color = _ColorConfig.GetQuaColor(shipCfg.qua);
        UI.Get<Text>("Text_Title_1").text = Lang.Get("火力强度") + ":";
        UI.Get<Text>("Text_Title_2").text = Lang.Get("护盾抗性") + ":";
        UI.Get<Text>("Text_Title_3").text = Lang.Get("防空性能") + ":";
        UI.Get<Text>("Text_Title_4").text = Lang.Get("士兵载量") + ":";
        UI.Get<Text>("Text_Num_1").text = my_ship.GetFirePower().ToString();
        UI.Get<Text>("Text_Num_2").text = my_ship.shield.ToString();
        UI.Get<Text>("Text_Num_3").text = my_ship.anti_aircraft.ToString();
        UI.Get<Text>("Text_Num_4").text = my_ship.hp_max.ToString();

        // Trait values are treated as percentages, so a fire trait of 75 fills the slider to 0.75.
        UI.Get<Slider>("Slider_1").normalizedValue = traitCfg.fire / 100f;
        UI.Get<Slider>("Slider_2").normalizedValue = traitCfg.shield / 100f;
        UI.Get<Slider>("Slider_3").normalizedValue = traitCfg.anti_aircraft / 100f;
        UI.Get<Slider>("Slider_4").normalizedValue = traitCfg.hp_max / 100f;

        // Arrow
        if (shipArr.Length == 2)
        {
            // 1 - index picks the other entry: 1 for card 0 and 0 for card 1.
            var another_shipid = Convert.ToInt32(shipArr[1 - index][0]);
            P_ShipInfo another_ship = Cfg.Ship.ToShipInfo(another_shipid);

            var arrow_1 = UI.Get<Image>("Image_Arrow_1");
            var arrow_2 = UI.Get<Image>("Image_Arrow_2");
            var arrow_3 = UI.Get<Image>("Image_Arrow_3");
            var arrow_4 = UI.Get<Image>("Image_Arrow_4");

            // The fire power arrow shows whenever the values differ, pointing down when this
            // ship's is lower and up when higher; the other three show only when this ship's value
            // is lower, so when visible they carry the down icon.
            arrow_1.gameObject.SetActive(my_ship.GetFirePower() != another_ship.GetFirePower());
            arrow_2.gameObject.SetActive(my_ship.shield < another_ship.shield);
            arrow_3.gameObject.SetActive(my_ship.anti_aircraft < another_ship.anti_aircraft);
            arrow_4.gameObject.SetActive(my_ship.hp_max < another_ship.hp_max);

            arrow_1.sprite = JDResources.Load<Sprite>(my_ship.GetFirePower() < another_ship.GetFirePower() ? DownArrowPath : UpArrowPath);
            arrow_2.sprite = JDResources.Load<Sprite>(my_ship.shield < another_ship.shield ? DownArrowPath : UpArrowPath);
            arrow_3.sprite = JDResources.Load<Sprite>(my_ship.anti_aircraft < another_ship.anti_aircraft ? DownArrowPath : UpArrowPath);
            arrow_4.sprite = JDResources.Load<Sprite>(my_ship.hp_max < another_ship.hp_max ? DownArrowPath : UpArrowPath);

            // Move
            if (get_other)
            {
                // With the other ship taken, this card is centred at x 0 instead of being offset.
                UI.transform.localPosition = new Vector3(0, 10, 0);
            }
            else
            {
                // Card 0 sits left at -160 and card 1 right at 160; any other index keeps its
                // current position.
                switch (index)
                {
                    case 0:
                        UI.transform.localPosition = new Vector3(-160, 10, 0);
                        break;
                    case 1:
                        UI.transform.localPosition = new Vector3(160, 10, 0);
                        break;
                }
            }
        }
    }
}
