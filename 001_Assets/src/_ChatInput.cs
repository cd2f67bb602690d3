/*
 * Shows the latest chat line in a small bar and opens the talk dialog when tapped; on construction
 * it subscribes to chat events, skipping mtype 102, and asks for chat history.
 */
using UnityEngine.UI;
using UnityEngine;

public class _ChatInput
{
    private Button _btn1;

    [Tooltip("聊天内容")]
    private Text _textMsg;

    public _ChatInput(Transform t)
    {
        _btn1 = t.FindButton("Image", true);
        _textMsg = t.FindText("Mask/Text", true);
        Awake();
    }

    private void Awake()
    {
        _btn1.onClick.AddListener(() =>
        {
            DialogManager.Show<_D_Talk>().OnShow();
        });

        EventCenter.Instance.Chat.AddListener(data =>
        {
            if (data.mtype == 102) return;
            _textMsg.text = string.Format("<Color=#{2}>[{0}]</Color>: {1}", data.uname, data.msg, "6DFFA4FF");
        });

        var dialog = DialogManager.Show<_D_Talk>();
        dialog.Close();
        // The chat listener is registered above, before this request, so history replies reach it.
        Uinfo.Instance.Chat.GetChatHistory();
        _textMsg.text = "";
    }
}
