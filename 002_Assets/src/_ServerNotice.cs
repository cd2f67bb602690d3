/*
 * Shows a maintenance notice with a countdown and fetched notice text. OnShow stores the end
 * timestamp, draws the countdown at once and requests the notice for the current server index.
 * OnData fills in the text when the reply arrives, Update redraws the countdown about once a
 * second, and the close button destroys the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _ServerNotice : MonoBehaviour
{

    [SerializeField]
    private Text _countDown;
    [SerializeField]
    private Text _content;
    [SerializeField]
    private Button _btnClose;

    long _endts;

    float _interval;

    private void Start()
    {
        _btnClose.onClick.AddListener(() =>
        {
            Destroy(gameObject);
        });
    }

    void Update()
    {
        _interval += Time.deltaTime;
        if (_interval >= 1f)
        {
            UpdateTime();
            _interval = 0f;
        }
    }

    public void OnShow(long endts)
    {
        _content.text = string.Empty;
        _endts = endts;
        UpdateTime();

        // No request is sent without a server and index, so the content stays empty.
        if (User.Server != null && !string.IsNullOrEmpty(User.Server.index))
        {
            var url = Config.GetServerNoticeUrl(Convert.ToInt32(User.Server.index));
            _JDHttp.Instance.Send(string.Empty, url, OnData);
        }
    }

    void OnData(string response, string errorMsg)
    { 
        // A non-null error message shows an alert and leaves the content empty.
        if (errorMsg != null)
        {
            Alert.Ok(Lang.Get("获取服务器公告失败:") + errorMsg);
            return;
        }
        var obj = LitJson.JsonMapper.ToObject<P_ServerNotice>(response);
        if (obj != null && obj.news != null)
        {
            _content.text = obj.news.news;
        }
    }

    void UpdateTime()
    {
        long remaintime = TimeManager.ServerTimestamp;
        _countDown.text = string.Format(Lang.Get("服务器维护中，预计<Color=#ffcc00ff>{0}</Color> 后开放"),
            GLobal.TimeFormat(Math.Max(0, _endts - remaintime), false, true));
    }
}
