/*
 * Fills one server list row from a server info record. The name and the state label each get a
 * colour chosen from the numeric state, and new servers show a badge in place of the state text.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ServerListItem : _ListItem
{

    [SerializeField]
    private Text _textServerName;
    [SerializeField]
    private Text _textState;
    [SerializeField]
    private Image _imgNew;
    /// <summary>
    /// State codes as received in serverInfo.state. Each switch below maps them, and any other
    /// value falls to its default.
    /// </summary>
    const int ServerStateEmpty = 1; //通畅(绿)
    const int ServerStateNormal = 2; //良好(绿）
    const int ServerStateFull = 3; //爆满（橙)
    const int ServerStateWait = 4;//排队中(红)
    const int ServerStateNew = 5;//新区(绿)
    const int ServerStateClose = 6;//未开放(红)

    /// <summary>
    /// ColorNormal marks healthy state text and ColorBusy the full state. ColorClose covers
    /// waiting, closed and unknown states, and ColorNormal_2 colours names for states 1, 2, 3 and
    /// 5.
    /// </summary>
    readonly Color ColorNormal = Color.green;
    readonly Color ColorBusy = new Color(1f, 0.4f, 0);
    readonly Color ColorClose = new Color(0.6f, 0.6f, 0.6f);
    readonly Color ColorNormal_2 = new Color(1f, 1f, 0.4f);

    public void Refresh(P_ServerList.ServerInfo serverInfo)
    {
        _textServerName.text = serverInfo.name;
        _textServerName.color = GetServerNameTextColor(serverInfo.state);
        _textState.text = GetStateText(serverInfo.state);
        _textState.color = GetStateColor(serverInfo.state);
        _imgNew.gameObject.SetActive(serverInfo.state == ServerStateNew);
        _textState.gameObject.SetActive(serverInfo.state != ServerStateNew);
    }
    /** state 1或2（畅通） 3（繁忙） 4（拥挤排队中）5（新区） 6（不开服）*/
    Color GetServerNameTextColor(int state)
    {
        // Names are greyed for waiting, closed or unknown states. Every other listed state gets
        // the pale yellow tone.
        switch (state)
        {
            case ServerStateEmpty:
            case ServerStateNormal:
            case ServerStateFull:
            case ServerStateNew:
                return ColorNormal_2;
            case ServerStateWait:
            case ServerStateClose:
                return ColorClose;
            default:
                return ColorClose;
        }
    }

    string GetStateText(int state)
    {
        switch (state)
        {
            case ServerStateEmpty:
                return Lang.Get("通畅");
            case ServerStateNormal:
                return Lang.Get("良好");
            case ServerStateFull:
                return Lang.Get("爆满");
            case ServerStateClose:
                return Lang.Get("未开放");
            case ServerStateNew:
                return Lang.Get("新区");
            case ServerStateWait:
                return Lang.Get("排队中");
            // An unknown state shows the under-maintenance label.
            default:
                return Lang.Get("维护中");
        }
    }

    Color GetStateColor(int state)
    {
        // Full servers get the orange busy colour. Waiting and closed states share grey with
        // unknown states.
        switch (state)
        {
            case ServerStateEmpty:
            case ServerStateNormal:
            case ServerStateNew:
                return ColorNormal;
            case ServerStateFull:
                return ColorBusy;
            case ServerStateWait:
            case ServerStateClose:
                return ColorClose;
            default:
                return ColorClose;
        }
    }
}
