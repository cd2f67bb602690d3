/*
 * Mail-writing dialog. Each of the two OnShow overloads sets the target uid, the target's state,
 * the reply mail id and a colored recipient label. The send button charges by whether the target
 * shares the player's state: same state costs 1000 of item 2 after a confirmation, another state
 * costs 2 gold. SendMail rejects text with no character above 'A', sends the mail over RPC and
 * closes on success.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Tips_SendMail : Dialog{
#pragma warning disable 649
    private Button _btnSendMail;
    private Text _textRecver;
    private InputField _inputField;
    /// <summary>
    /// Set on every button click before use, so the values from a previous click never carry over.
    /// </summary>
    private int cost_item;
    private int cost_num;
    private int _targetState;
    //目标id
    private int _targetUID;
    //邮件id 当邮件回复时有值
    private int _thisMailUID;
#pragma warning restore 649

    public override bool IsFullScreen (){
        return false;
    }

    protected override void InitRef (){
        _btnSendMail = transform.Find<Button>("Button/Btn_send");
        _textRecver = transform.Find<Text>("Text_receive");
        _inputField = transform.Find<InputField>("InputField");
    }

    private bool CheckStr (string info){
        foreach(var t in info){
            // Same rule as a code above 'A': input of only spaces or digits is rejected.
            if(t>'A'){
                return true;
            }
        }
        return false;
    }

    public override void Close (){
        base.Close ();
    }

    private void SendMail (){
        //检查是否都为空格
        string info = _inputField.text;
        if (CheckStr (info)){
            Rpc.SendWithTouchBlocking ("sendMailToUser", Json.ToJsonString (_targetUID, info,_thisMailUID),(data)=>{
                // On success the second element of the reply is passed to AddItem as a string
                // before the dialog closes.
                if ((int)data [0] == 1) {
                    Uinfo.Instance.AddItem (data [1].ToString ());
                    MessageManager.Show(Lang.Get("邮件已发送"));
                    Close ();
                } else {
                    Alert.Ok (Lang.TranslateJsonString (data [1].ToString ()));
                }
            });
        }else{
            Alert.Ok (Lang.Get ("请不要发送无意义的信息"));
        }
    }

    private void SetButtonFunction (){
        _btnSendMail.onClick.AddListener (() => {
            //如果是同阵营
            if (Uinfo.Instance.Player.Info.ustate == _targetState) {
                cost_item = 2;
                cost_num = 1000;
                _AlertYesNo _AlertDialog = Alert.YesNo (string.Format (Lang.Get ("本次发送需要消耗{0}×{1}，确定发送么？"), Cfg.Item.GetItemName (cost_item), cost_num));
                _AlertDialog.SetYesCallback (() => {
                    if (Uinfo.Instance.Bag.GetItemCount (cost_item) >= cost_num) {
                        SendMail ();
                    } else {
                        Alert.Ok (string.Format (Lang.Get ("所需{0}不足，发送失败"), Cfg.Item.GetItemName (cost_item)));
                    }
                    // The confirmation closes whether or not the mail was sent.
                    _AlertDialog.Close ();
                });
            } else {
                // Another state: the cost is 2 of item 10. Since 2 < 200, prompt flag 28 alone
                // decides between a direct send and the confirmation.
                cost_item = 10;
                cost_num = 2;
                if (!Uinfo.Instance.Prompt.GetValue (28) && cost_num < 200) {
                    // With flag 28 unset, the gold check runs at once and the mail is sent with no
                    // dialog.
                    if(new ItemGold(cost_num).CheckWithFalseHandle()){
                        SendMail ();
                    }
                } else {
                    int _opcode = 28;
                    bool _prompt = Uinfo.Instance.Prompt.GetValue (_opcode);
                    // The dialog carries a prompt toggle whose choice is saved under flag 28 when
                    // the player confirms.
                    _AlertYesNoWithPrompt _AlertDialog = _AlertWithPrompt.YesNo (string.Format (Lang.Get ("本次发送需要消耗{0}×{1}，确定发送么？"), Cfg.Item.GetItemName (cost_item), cost_num), (float)cost_num, _prompt);
                    _AlertDialog.SetYesCallback (() => {
                        Uinfo.Instance.Prompt.SetPrompt (_opcode, _AlertDialog.setPrompt);
                        // This path compares the player's ugold directly with cost_num rather than
                        // using the ItemGold check.
                        if (Uinfo.Instance.Player.Info.ugold >= cost_num) {
                            SendMail ();
                        } else {
                            Alert.Ok (string.Format (Lang.Get ("所需{0}不足，发送失败"), Cfg.Item.GetItemName (cost_item)));
                        }
                        _AlertDialog.Close ();
                    });
                }
            }
        });
    }
    //普通邮件
    protected override void OnCreate (){
        SetButtonFunction ();
    }
    /// <summary>
    /// Target from world-unit info: the uid comes from cqr_uid, and the label shows the planet
    /// name.
    /// </summary>
    public void OnShow(P_WorldUnitInfo _pInfo ,int mid = 0){
        string _state = GameText.GetStateName (_pInfo.state);
        string _color = _ColorConfig.GetStateColor (_pInfo.state);
        _targetState = _pInfo.state;
        _inputField.text = "";
        _targetUID = _pInfo.cqr_uid;
        _thisMailUID = 0;
        // Format arguments: {2} is the color, {0} the state name and {1} the name.
        _textRecver.text = string.Format("<Color={2}>{0}</Color> {1}", _state, _pInfo.planet_name, _color);
    }
    //个人邮件
    public void OnShow(int _uid,string _targetName,int state , int mid = 0){
        _inputField.text = "";
        _targetUID = _uid;
        // A nonzero mid makes the send a reply to that mail.
        _thisMailUID = mid;
        _targetState = state;
        string _state = GameText.GetStateName (state);
        string _color = _ColorConfig.GetStateColor (state);
        _textRecver.text = string.Format("<Color={2}>{0}</Color> {1}", _state, _targetName, _color);
    }
}
