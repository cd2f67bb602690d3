/*
 * Builds chat requests for socket 0 in that socket's shared send buffer, which is cleared first: a
 * body length, a request index from BaseRpc, rpc 17 and a sub-command, 2 to send a message and 1
 * to ask for history.
 */
using System.Text;

public class ChatInfo : DataModel
{
    public void SendChat(string msg, int channel, int channel2)
    {
        JDSocket sock = _JDSocketManager.Instance.GetSocket(0);
        int rpc = 17;

        ByteArray buf = sock.SendBuf;
        buf.Clear();

        byte[] msgBytes = Encoding.UTF8.GetBytes(msg);

        // The length counts what follows it: GetChatHistory's three ints give 12, so here five
        // ints give 20 and the last 2 go with the UTF-8 bytes, which can outnumber the characters.
        int bodyLen = 22 + msgBytes.Length;
        buf.WriteInt(bodyLen);
        buf.WriteInt(BaseRpc.IncreaseIndex());
        buf.WriteInt(rpc);
        buf.WriteInt(2);
        buf.WriteInt(channel);
        buf.WriteInt(channel2);
        buf.WriteStringUShort(msgBytes);

        sock.Send(buf);
    }

    public void GetChatHistory()
    {
        JDSocket sock = _JDSocketManager.Instance.GetSocket(0);
        int rpc = 17;

        ByteArray buf = sock.SendBuf;
        buf.Clear();

        int bodyLen = 12;
        buf.WriteInt(bodyLen);
        buf.WriteInt(BaseRpc.IncreaseIndex());
        buf.WriteInt(rpc);
        buf.WriteInt(1);

        sock.Send(buf);
    }
}
