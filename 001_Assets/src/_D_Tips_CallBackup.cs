/*
 * Dialog that posts a help request for a planet battle to chat. OnShow stores the war info, then
 * picks the defender or attacker wording and remaining send count by whether the player's state
 * equals def_state. The send button cuts the text to at most 10 characters, sends it over RPC and
 * closes the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Tips_CallBackup : Dialog{
#pragma warning disable 649
    private int _infoMaxLen;
    private Button _btnSendMail;
    private InputField _inputField;
    private Text _txt_Count;
    private Text _txt_Front;
    private int _left_count;
    private P_PlanetWarInfo _actionInfo;

#pragma warning restore 649

    protected override void InitRef (){
        // Maximum number of characters kept from the input.
        _infoMaxLen = 10;
        _btnSendMail = UI.Get<Button> ("_btnSendMail");
        _inputField = UI.Get<InputField> ("_inputField");
        _txt_Count = UI.Get<Text> ("_txt_Count");
        _txt_Front = UI.Get<Text> ("_txt_Front");
    }

    public override bool IsFullScreen (){
        return false;
    }

    /// <summary>
    /// True when any character's code is above 'A'. Digits, spaces, most punctuation and 'A' itself
    /// do not count, so "123 " gives false and "a" gives true.
    /// </summary>
    private bool CheckStr (string info){
        for(int i = 0,l = info.Length; i < l; i++){
            if(info[i]>'A'){
                return true;
            }
        }
        return false;
    }

    public override void Close (){
        base.Close ();
    }

    private string MaxLen (string str){
        // A 12-character input such as "abcdefghijkl" becomes "abcdefghij".
        if(str.Length > _infoMaxLen){
            return str.Substring (0, _infoMaxLen);
        }
        return str;
    }
    private void SendMail (){
        string info = MaxLen (_inputField.text);
        // State 2 marks the player as defender, by the same comparison OnShow uses; 1 otherwise.
        int state = 1;
        if (_actionInfo.def_state == Uinfo.Instance.Player.Info.ustate){
            state = 2;
        }
        Rpc.SendWithTouchBlocking ("sendPlayGroupInfoToChat", Json.ToJsonString (_actionInfo.gtid, info, state), (data) => {
            // A first element of 1 means success. Any other value shows the translated message
            // from the second element.
            if ((int)data [0] != 1) {
                Alert.Ok (Lang.TranslateJsonString (data [1].ToString ()));
            }
        });
        // Close runs right after the request is queued, so an error alert appears after the dialog
        // has gone.
        Close ();
    }

    private void SetButtonFunction (){
        _btnSendMail.onClick.AddListener (SendMail);
    }

    protected override void OnCreate (){
        SetButtonFunction ();
    }
    public void OnShow(P_PlanetWarInfo _pInfo){
        _inputField.text = "";
        _actionInfo = _pInfo;
        if (_pInfo.def_state == Uinfo.Instance.Player.Info.ustate) {
            // Defenders see def_send_help and attackers atk_send_help as the remaining count.
            _left_count = _pInfo.def_send_help;
            _txt_Front.text = string.Format (Lang.Get ("{0}对我的基地<color=#ffdd20ff>{1}</color>发起了进攻，请求防御支援！"), _actionInfo.tname, WorldPositionCul.PlanetId_to_WorldPos_String (_actionInfo.aim_pos));
        } else {
            _left_count = _pInfo.atk_send_help;
            _txt_Front.text = string.Format (Lang.Get ("我对{0}<color=#ffdd20ff>{1}</color>发起了进攻，请求火力支援！"), _actionInfo.planet_name, WorldPositionCul.PlanetId_to_WorldPos_String (_actionInfo.aim_pos));
        }
        _txt_Count.text = string.Format (Lang.Get ("发送一条求援信息到聊天频道，本次战斗还可发送{0}次"), _left_count);
    }
}
