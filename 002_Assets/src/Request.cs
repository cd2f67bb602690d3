/*
 * Describes one call by its function name, with success and error callbacks and two flags. Create
 * puts in a do-nothing success callback when given null, so CallBack is never null after Create.
 */
using UnityEngine;
using System;

public class Request
{
    public string Func = "null";
    public Action<JDSocket, string> CallBack;
    public Action<string, Request> OnError;

    // 触摸屏蔽
    public bool IsBlockTouch;
    public bool IsLoading;

    // -------------------- mainThread

    public Request()
    {

    }

    public static Request Create(string func, Action<JDSocket, string> callback, Action<string, Request> onError = null)
    {
        callback = callback ?? delegate (JDSocket socket, string data) { };
        Request request = new Request();
        request.Func = func;
        request.CallBack = callback;
        request.OnError = onError;
        return request;
    }
}
