/*
 * Shows server news in a single _Notice popup that is created on first use. It also stores in
 * PlayerPrefs, per user, the id of the news item last shown, and HasRead treats any id at or below
 * that stored id as read.
 */
using UnityEngine;

public static class NoticeManager
{
    private static _Notice _notice;
    private const string Key = "newsId";

    public static bool HasRead(int id)
    {
        return PlayerPrefs.GetInt(User.Uid + Key, -1) >= id;
    }

    public static void Show(News notice)
    {
        if(notice == null)
        {
            throw new System.Exception("Notice must be not null!");
        }

        PlayerPrefs.SetInt(User.Uid + Key, (int)notice.news_id);

        if (!_notice)
        {
            _notice = GameObject.Instantiate(JDResources.Load<_Notice>("pfb_Notice"));
        }

        _notice.OnShow(notice);
    }
}
