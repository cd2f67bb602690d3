/*
 * Lets the player add a message to a ship and post it to chat. OnShowShareShip stores the ship and
 * builds a coloured name. The share button prepends that name to the typed text and checks it with
 * CheckStr. It then either shares the ship id with the text and closes, or shows an alert and
 * stays open.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_ShareShipToChat : Dialog
{
    private Text _textShipName;

    private Button _btnShare;

    private InputField _inputField;

    private string _shipName = string.Empty;

    private P_ShipInfo _shipInfo;

    protected override void InitRef()
    {
        _btnShare = transform.Find<Button>("Button/Btn_share", true);
        _textShipName = transform.Find<Text>("Text_name", true);
        _inputField = transform.Find<InputField>("InputField", true);
    }

    private bool CheckStr(string info)
    {
        foreach (var c in info)
        {
            
            // Returns true as soon as any character's code is above 'A', for example 'a'; a string
            // of only digits, spaces, punctuation or 'A' returns false.
            if (c>'A')
            {
                return true;
            }
        }
        return false;
    }
    void ShareShip()
    {
        string content = _shipName +" "+ _inputField.text;

        if (CheckStr(content))
        {
            // The payload is the ship id followed by the full text, including the coloured name
            // markup.
            IShareToChat.CreatShareInfo(ShareType.ShipInfo).ShareOnClick(new object[2] { _shipInfo.ship_id, content });
            
            Close();
        }
       else
        {
            Alert.Ok(Lang.Get("请不要发送无意义的信息"));
        }

    }

    protected override void OnCreate()
    {
        // Bound in OnCreate rather than on each show.
        _btnShare.onClick.AddListener(ShareShip);
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    public void OnShowShareShip(P_ShipInfo shipInfo)
    {
        _shipInfo = shipInfo;

        // Clears the previous message on every show.
        _inputField.text = string.Empty;
        _shipName = string.Format("<Color={2}>[{0}] {1}</Color>",
                              Cfg.Ship.GetShipTypeName(shipInfo.ship_id),
                              Cfg.Ship.GetShipName(shipInfo.ship_id),
                              _ColorConfig.GetQuaColorText(shipInfo.qua));
        _textShipName.text = _shipName;
    }

}
