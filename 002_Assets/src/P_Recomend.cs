/*
 * Fetches and caches the player's recommendation state through BaseRpc. Each reply is a JSON array
 * that arrives on the socket callback, and its first element is 1 on success. The work then
 * finishes on the main thread through RunInMainThread: it fills or updates Info and calls the
 * optional callback, or on failure passes the second element to the default error handler.
 */
using LitJson;
using System;

public class RecomendInfo
{
	public P_Recomend Info;

    public RecomendInfo()
    {
        
    }

    public void Refresh(Action callback)
    {
        BaseRpc.SendWithTouchBlocking("getRecommendState", null, (socket, message) =>
        {
            JsonData data = JsonMapper.ToObject(message);
            socket.RunInMainThread(() =>
            {
                if ((int)data[0] == 1)
                {
                    P_Recomend reconmmend = new P_Recomend()
                    {
                        state = (int)data[1],
                        rewardKr = (int)data[2],
                        name = (string)data[3]
                    };
                    Info = reconmmend;

                    if (callback != null)
                    {
                        callback();
                    }
                }
                else
                {
                    BaseRpc.DefaultErrorHandle(data[1].ToString());
                }
            });

        });
    }

    public void RequestRankName(Action<string> callback)
    {
        BaseRpc.SendWithTouchBlocking("getRandName", null, (socket, data) =>
        {
            JsonData jsonData = JsonMapper.ToObject(data);
            int result = (int)jsonData[0];
            // Element 1 is read as a string before the status check because it carries the name on
            // success and the error text on failure.
            string name = (string)jsonData[1];
            socket.RunInMainThread(() =>
            {
                if (result == 1)
                {
                    // Info is only created by Refresh, so a Refresh must have succeeded before
                    // this reply arrives.
                    Info.name = name;
                    if (callback != null)
                    {
                        callback(name);
                    }
                }
                else
                {
                    BaseRpc.DefaultErrorHandle(name);
                }
            });
        });
    }
}

public class P_Recomend
{
	public int state;
	public int rewardKr;
	public string name;
}
