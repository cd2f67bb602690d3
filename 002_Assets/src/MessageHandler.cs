/*
 * Dispatches each decoded NetMessage by opcode to static delegates that other code assigns. It is
 * called on the receive thread. Error, login and game handlers run there directly, while chat,
 * pushes, heartbeats and unknown-opcode alerts are queued with RunInMainThread for the main
 * thread. Clear removes all six delegates.
 */
using UnityEngine;

public static class MessageHandler
{
    public static System.Action<int, string> OnPush;
    public static System.Action<string> OnChat;
    public static System.Action OnErrorPush;

    public static System.Action<JDSocket, NetMessage> OnGame;
    public static System.Action<JDSocket, NetMessage> OnLogin;
    public static System.Action<JDSocket, NetMessage> OnError;

    private static void _OnGame(JDSocket socket, NetMessage message)
    {
        if (OnGame != null)
        {
            OnGame(socket, message);
        }
    }

    public static void OnMessageReceived(JDSocket socket, NetMessage message)
    {
        int opcode = message.Opcode;
        // Opcodes 2000 to 2999 are pushes; any other opcode must match one of the cases below, or
        // an alert is queued.
        if (opcode >= 2000 && opcode < 3000)
        {
            OnPush_(socket, opcode, message);
        }
        else
        {
            switch (opcode)
            {
                case 1000:
                    {
                        _OnError(socket, message);
                        break;
                    }
                case 1001:
                    {
                        OnHeartBeat(socket);
                        break;
                    }
                case 1021:
                    {
                        _OnChat(socket, message);
                        break;
                    }
                case 1100:
                    {
                        // Opcode 1100 is split by Index: -1 goes to OnLogin and any other value
                        // goes to OnGame.
                        if (message.Index == -1)
                        {
                            _OnLogin(socket, message);
                        }
                        else
                        {
                            _OnGame(socket, message);
                        }
                        break;
                    }
                default:
                    {
                        // Example: opcode 1234 on socket_0 shows "[socket_0] undefined
                        // opcode.recv: 1234", because JDSocket prints its Name.
                        socket.RunInMainThread(() =>
                        {
                            Alert.Ok("[{1}] undefined opcode.recv: {0}", opcode, socket);
                        });
                        break;
                    }
            }
        }
    }

    private static void _OnLogin(JDSocket socket, NetMessage message)
    {
        if (OnLogin != null)
        {
            OnLogin(socket, message);
        }
    }

    private static void _OnError(JDSocket socket, NetMessage message)
    {
        if (OnError != null)
        {
            OnError(socket, message);
        }
    }

    private static void OnPush_(JDSocket socket, int opcode, NetMessage message)
    {
        // 2001 reaches HeartBeat through the main thread, and 2000 is handled as an error push;
        // every other push reaches OnPush with the opcode and the JSON text.
        if (opcode == 2001)
        {
            socket.RunInMainThread(() => { socket.OnHeartBeatPush(); });
        }
        else if (opcode == 2000)
        {
            HandleErrorPush(socket, message);
        }
        else
        {
            socket.RunInMainThread(() =>
            {
                if (OnPush != null)
                {
                    OnPush(opcode, message.JsonString);
                }
            });
        }
    }

    /// <summary>
    /// With the handlers cleared, later login, game and error messages are dropped silently, and
    /// queued pushes and chat reach nothing.
    /// </summary>
    public static void Clear()
    {
        OnPush = null;
        OnChat = null;
        OnErrorPush = null;
        OnLogin = null;
        OnGame = null;
        OnError = null;
    }

    //2000
    private static void HandleErrorPush(JDSocket socket, NetMessage message)
    {
        var jsonString = message.JsonString;

        int errCode = BaseRpc.GetResultCode(jsonString);
        string errorInfo = BaseRpc.GetData(jsonString);
        // For an account conflict, the next receive error is skipped, so no second alert appears.
        // Confirming this alert clears the stored login id and session and then calls OnErrorPush.
        bool forceExit = errCode == NetworkError.ERR_ACCOUNT_CONFLICT;
        if (forceExit)
        {
            socket.IgnoreRecvErrorOnce();
        }
        
        socket.RunInMainThread(() =>
        {
            _AlertOk alert = Alert.Ok(Lang.TranslateJsonString(errorInfo));

            if (forceExit)
            {
                alert.SetCallback(() =>
                {
                    User.login_id = null;
                    User.login_session = null;
                    if (OnErrorPush != null) 
                    {
                        OnErrorPush();
                    }
                });
            }
        });
    }

    private static void _OnChat(JDSocket socket, NetMessage message)
    {
        try
        {
            // The try covers only the queuing; an exception thrown by OnChat surfaces later from
            // HandleMessagesInMainThread.
            socket.RunInMainThread(() =>
            {
                if (OnChat != null)
                {
                    OnChat(message.JsonString);
                }
            });
        }
        catch (System.Exception)
        { }
    }

    private static void OnHeartBeat(JDSocket socket)
    {
        socket.RunInMainThread(() => { socket.OnHeartBeat(); });
    }
}
