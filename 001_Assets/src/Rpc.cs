/*
 * Wraps BaseRpc.Send with two callback styles. The generic Send checks the result code, converts
 * the payload to T, runs post-processing and calls back on the socket's main thread; the JsonData
 * Send hands back the whole parsed message without checking the code. The SendWithTouchBlocking
 * variants only force loading and touch blocking on.
 */
using System;
using LitJson;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = System.Object;

public class Rpc
{
    /// <summary>发送的时候加遮罩</summary>
    public static void SendWithTouchBlocking<T>(string func, string paramsJsonString, Action<T> callback)
    {
        Send(func, paramsJsonString, callback, true, true);
    }

    /// <summary>发给默认的socket， socketIndex到时候可以换成规定好的const</summary>
    public static void Send<T>(string func, string paramsJsonString, Action<T> callback, bool showLoading = true, bool touchBlocking = false, int socketIndex = 0)
    {
        // A result code other than 1 goes to the default error handler, and the callback never
        // runs.
        BaseRpc.Send(func, paramsJsonString, (JDSocket socket,string message) =>
        {
            int resultCode = BaseRpc.GetResultCode(message);
            string data = BaseRpc.GetData(message);
            if (resultCode != 1)
            {
                BaseRpc.DefaultErrorHandle(data);
                return;
            }
            // Conversion by T: string gets the raw data, int is parsed, P_None leaves null, and
            // any other type is mapped from JSON.
            Object result = null;
            Type type = typeof(T);
            if (type == typeof(string))
            {
                result = data;
            }
            else if (type == typeof(int))
            {
                result = int.Parse(data);
            }
            else if (type != typeof(P_None))
            {
                result = JsonMapper.ToObject<T>(data);
            }

			socket.RunInMainThread(()=>
			{
				Postprocess(result);
				callback((T)result);
			});
        }, showLoading, touchBlocking);
    }

    /// <summary>
    /// Calls OnToObject on the object and, for lists, on each direct element; nested lists are not
    /// walked.
    /// </summary>
    private static void Postprocess(Object obj)
    {
        if (obj is IProtocolPostprocess)
        {
            (obj as IProtocolPostprocess).OnToObject();
        }
        if (obj is IList)
        {
            IList list = obj as IList;
            for (int i = 0; i < list.Count; i++)
            {
                Object o = list[i];
                if (o is IProtocolPostprocess)
                {
                    (o as IProtocolPostprocess).OnToObject();
                }
            }
        }
    }

    public static void SendWithTouchBlocking(string func, string paramsJsonString, Action<JsonData> callback)
    {
        Send(func, paramsJsonString, callback, true, true);
    }

    /// <summary>发给默认的socket， socketIndex到时候可以换成规定好的const</summary>
    public static void Send(string func, string paramsJsonString, Action<JsonData> callback, bool isShowLoading = true, bool isTouchBlocking = false,int socketIndex = 0)
    {
        BaseRpc.Send(func, paramsJsonString, (JDSocket socket,string message) =>
        {
            try
            {
                // The whole message is parsed, not just its data part; if parsing throws, the
                // callback is never called.
                JsonData data = JsonMapper.ToObject(message);
				socket.RunInMainThread(()=>
				{
					if (callback != null)
					{
						callback(data);
					}
				});
            }
            catch (Exception)
            {
				socket.RunInMainThread(()=>
				{
				});
            }
        }, isShowLoading, isTouchBlocking);
    }

    /// <summary>
    /// Converts by serialising to JSON text and mapping that back.
    /// </summary>
    public static T ToObject<T>(JsonData data)
    {
        return JsonMapper.ToObject<T>(data.ToJson());
    }
}
