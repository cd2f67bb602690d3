/*
 * Full-screen chat dialog. InitRef finds its widgets by path, and OnCreate builds a list view from
 * four item templates: own, other players', system and time messages. OnCreate also wires the two
 * send buttons, the channel toggle and a listener on the chat event. Each chat event, except mtype
 * 102, is sorted by sender uid. A time item goes in front of it when it comes more than 600
 * seconds after the last stored message. The list then scrolls down unless the user is reading
 * older lines, and the oldest items are dropped once the count passes 30. ClickMessage opens
 * shared content or jumps to a planet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 聊天界面

public class _D_Talk : Dialog {
    // ----- 常数  -----
    private const int MaxChatRecords = 30;      // 聊天输出框最大文字行数
    /// <summary>
    /// Players whose ulevel is below 40 are refused the broadcast before the input is even checked.
    /// </summary>
    private const int WorldMsgLimit = 40;       //星际广播等级限制
    /// <summary>
    /// Passed as the second SendChat argument for a broadcast; the local send passes 1 in that
    /// position.
    /// </summary>
    private const int Distance = 100;           //星际广播传播距离

#pragma warning disable 649
    private InputField _inputField;
    private Button _btnSend;
    private Button _btnWorld;
    private ScrollRect _scrollRect;     // 滚动区域
    private RectTransform _contentRect;
    private RectTransform _viewPortRect;
    private Transform _SendToLocal;
    private Transform _SendToWorld;
    private Button _swithChannel1;
    private Button _swithChannel2;
    /// <summary>
    /// True shows the SendToLocal group and false shows SendToWorld. It starts true in OnCreate and
    /// is flipped by either switch button.
    /// </summary>
    private bool _sendToLocal;
    private Transform _myMsg;       // 我的发送的信息样式
    private Transform _otherMsg;    // 别人发送的信息样式
    private Transform _sysMsg;      // 系统信息样式
    private Transform _timeMsg;     // 时间信息样式

    /// <summary>
    /// Counts the items now in the list view, time items included, so trimming keeps the total at
    /// 30 or fewer whatever kind they are.
    /// </summary>
    private int _chatRecordNum;
#pragma warning restore 649

    // 用于优化chatItem创建个数
    private List<P_Chat> _chatList = new List<P_Chat>(16);

    public override bool IsFullScreen(){
        return true;
    }

    protected override void InitRef(){
        _inputField = transform.Find<InputField>("Input/InputField");
        _btnSend = transform.Find<Button>("Input/SendToLocal/Btn_send");
        _btnWorld = transform.Find<Button>("Input/SendToWorld/Btn_sendWorld");
        _scrollRect = transform.Find<ScrollRect>("Main");
        var contentPath = "Main/Viewport/Content";
        _contentRect = transform.Find<RectTransform>(contentPath);
        _viewPortRect = transform.Find<RectTransform>("Main/Viewport");
        _SendToLocal = transform.Find<Transform>("Input/SendToLocal");
        _SendToWorld = transform.Find<Transform>("Input/SendToWorld");
        _swithChannel1 = transform.Find<Button>("Input/SendToLocal/Btn_Switch1");
        _swithChannel2 = transform.Find<Button>("Input/SendToWorld/Btn_Switch2");
        // These children of Content are the templates the list view clones, one per item type.
        _myMsg = transform.Find<Transform>(contentPath + "/ListItemModelMe");
        _otherMsg = transform.Find<Transform>(contentPath + "/ListItemModelOther");
        _sysMsg = transform.Find<Transform>(contentPath + "/ListItemModelSys");
        _timeMsg = transform.Find<Transform>(contentPath + "/ListItemModelTime");
    }

    protected override void OnCreate(){
        // 列表
        var _listView = ListView.Create<ChatMeItem>(null, _contentRect, _myMsg.gameObject);
        // The ChatMeItem template is given to Create; the other three types are registered here
        // with their own templates.
        _listView.AddItemModel<ChatOtherItem>(_otherMsg.gameObject);
        _listView.AddItemModel<ChatSysItem>(_sysMsg.gameObject);
        _listView.AddItemModel<ChatTimeItem>(_timeMsg.gameObject);

        // 切换数据按钮
        _sendToLocal = true;
        // Both buttons share one toggle handler, so a click on either flips the channel.
        _swithChannel1.onClick.AddListener(SelectChatChannel);
        _swithChannel2.onClick.AddListener(SelectChatChannel);

        // 发送聊天
        _btnSend.onClick.AddListener(() => {
            string chatStr = _inputField.text;
            if (string.IsNullOrEmpty(chatStr)){
                MessageManager.Show(Lang.Get("请输入聊天信息"));
                return;
            }
            // Each send button sits inside its own channel group, so only the button of the
            // visible group can be clicked.
            Uinfo.Instance.Chat.SendChat(chatStr, 1, Uinfo.Instance.Player.Info.ustate);
            _inputField.text = "";
        });
        //星际广播
        _btnWorld.onClick.AddListener (() => {
            //等级检查
            if (Uinfo.Instance.Player.Info.ulevel < WorldMsgLimit){
                Alert.Ok(string.Format(Lang.Get("需要指挥官{0}级才能使用星际广播"),WorldMsgLimit));
                return;
            }
            string chatStr = _inputField.text;
            if (string.IsNullOrEmpty(chatStr)){
                MessageManager.Show(Lang.Get("请输入聊天信息"));
                return;
            }
            // When no item 14001 is held, the player is offered one at its configured shop gold
            // price.
            if(Uinfo.Instance.Bag.GetItemCount(14001) == 0){
                int price = Cfg.ShopItem.GetItemGoldPrice(14001);
                _AlertYesNo d = Alert.YesNo(string.Format(Lang.Get("{0}不足，是否花费{1}氪晶购买？"),Lang.Get("星际广播"),price));
                d.SetYesCallback( () => {
                    // If the gold check fails, the dialog only closes and nothing is bought or
                    // sent.
                    if(new ItemGold(price).CheckWithFalseHandle()){
                        d.Close();
                        // The message is sent only inside the purchase success callback, using the
                        // chatStr captured when the button was clicked.
                        Uinfo.Instance.Player.BuyItem(14001,1,() => {
                            MessageManager.Show(Lang.Get("购买成功"));
                            Uinfo.Instance.Chat.SendChat(chatStr, 100, Uinfo.Instance.Player.Info.ustate);
                            _inputField.text = "";
                        });
                    }else{
                        d.Close();
                    }
                });
            }else{
                _AlertYesNo d = Alert.YesNo(Lang.Get("确认发送星际广播么？"));
                d.SetYesCallback ( () => {
                    Uinfo.Instance.Chat.SendChat(chatStr, Distance, Uinfo.Instance.Player.Info.ustate);
                    _inputField.text = "";
                    d.Close();
                });
            }

        });

        // 将新消息替换到聊天文本
        EventCenter.Instance.Chat.AddListener(data => {
            // Type 102 events leave no trace: no item, no count change and no entry used for the
            // time gap.
            if (data.mtype == 102){
                return;
            }
            data.msg = GlobalUtils.SolveLine(data.msg);
            // uid 0 maps to 1 (system), the local user's uid to 0 (own), and any other uid to -1
            // (other player).
            int type = 0;
            if (data.uid == 0){
                type = 1;
            }else if (data.uid == User.Uid){
                type = 0;
            }
            else{
                type = -1;
            }

            // 处理时间信息 - 与上一条相隔超过10分钟时插入一条
            if (_chatList.Count > 0 && data.ts - _chatList[_chatList.Count-1].ts > 600){
                _listView.AddItem<ChatTimeItem>().Refresh(data);
                _chatRecordNum += 1;
            }

            // 保存聊天记录
            _chatList.Add(data);

            switch (type)
            {
            case 1:
                //系统消息
                _listView.AddItem<ChatSysItem>().RefreshAsSys(data);
                break;
            case 0:
                //我发送的消息
                _listView.AddItem<ChatMeItem>().Refresh(data);
                break;
            default:
                _listView.AddItem<ChatOtherItem>().Refresh(data);
                break;
            }

            //如果该文本不在最底部的话跳转到最底部
            if (gameObject.activeInHierarchy) {
                // Own messages force a scroll. Other messages scroll only when the user is near
                // the bottom.
                if (type == 0){
                    StartCoroutine(JumpToBottomNextFrame());
                }
                else{
                    if (WatchChatLog() == false){
                        StartCoroutine(JumpToBottomNextFrame());
                    }
                }
            }

            // 保存消息记录
            _chatRecordNum += 1;

            // 超出最大条数删除最开始的条目
            while(_chatRecordNum > MaxChatRecords){
                _chatRecordNum -= 1;
                _listView.RemoveItemAt(0);
            }
        });
    }

    private IEnumerator JumpToBottomNextFrame(){
        // Waiting one frame lets the layout grow the content before the scroll position is set.
        yield return null;
        JumpToBottom();
    }

    /// <summary>
    /// Returns true when more than 100 units of content lie below the view. With content 1000,
    /// viewport 400 and offset 300: 600 &gt; 400, true. With offset 550: 600 &gt; 650 is false.
    /// </summary>
    private bool WatchChatLog(){
        if (_contentRect.sizeDelta.y - _viewPortRect.sizeDelta.y >
            _contentRect.localPosition.y + 100){
            return true;
        }
        return false;
    }

    private void JumpToBottom(){
        // A vertical normalized position of 0 is the bottom of the scroll area.
        _scrollRect.verticalNormalizedPosition = 0;
    }

    public void OnShow(){
        SetBtnState();
        JumpToBottom();
    }

    private void SetBtnState()
    {
        _SendToLocal.gameObject.SetActive(_sendToLocal);
        _SendToWorld.gameObject.SetActive(!_sendToLocal);
    }

    private void SelectChatChannel()
    {
        _sendToLocal = !_sendToLocal;
        string switchLogStr = string.Empty;
        if (_sendToLocal)
        {
            switchLogStr = Lang.Get("已切换到同势力聊天");
        }
        else
        {
            switchLogStr = Lang.Get("已切换到世界聊天");
        }
        MessageManager.Show(switchLogStr);
        SetBtnState();
    }

    // 点击聊天信息
    public void ClickMessage(P_Chat msg, Vector3 pos) {
        // After the jump to the planet and the dialog's close, the mtype switch below still runs.
        // A message that has both a planet and shared content does both.
        if (msg.dataObj().planet_id > 0){
            //跳转到聊天中所带坐标
            WorldTrigger.Inst.SetNextTargetPos(msg.dataObj().planet_id);
            DialogManager.CloseDialog<_D_Talk>();
            if (_GameSceneManager.Instance.CurrentScene.Name != "World"){
                _GameSceneManager.Instance.SwitchScene("World");
            }
        }
        switch ((ChatType)msg.mtype) {
        case ChatType.ShareShipInfo:
            // 分享战舰信息
            P_ShipInfo shipInfo = LitJson.JsonMapper.ToObject<P_ShipInfo>(msg.dataObj().data);
            // The last argument tells the share dialog whether the local user is the one who
            // shared the ship.
            DialogManager.Show<_D_ShareShipShow>().Show(shipInfo,pos,msg.uid==User.Uid);
            break;
        case ChatType.ScoutShare:
            // 分享侦察
            P_SpyMail spyMail = LitJson.JsonMapper.ToObject<P_SpyMail>(msg.dataObj().data);
            DialogManager.Show<_D_Top_Email>().OnShowScout(spyMail);
            break;
        case ChatType.BattleShare:
            // 分享战报

            Rpc.Send<P_MailDetail>("getMailDetail", Json.ToJsonString(msg.dataObj().mid), (mailDetail) => {
                // A battle share holds only a mail id, so the detail is fetched over RPC and shown
                // when the reply arrives.
                DialogManager.Show<_D_Top_Email>().OnShowByDetail(mailDetail);
            });
            break;

        }
    }
}
