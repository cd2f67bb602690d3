/*
 * Checks that the client socket rebuilds server frames from a loopback TCP peer however the bytes
 * are split or joined, routes each to the login, game or chat handler or to an alert, and that
 * what it sends carries the encrypt flag and an XOR'd body. Frame builds the bytes a server would
 * send. The test installs the static MessageHandler callbacks, feeds frames, pumps JDSocket.Update
 * until three arrive, then reads the client's own frame back. The engine collection stops these
 * tests running in parallel with others in it, which matters since the handlers are static.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

// The client's socket framing (JDSocket, ByteArray, Codec, MessageHandler) against a loopback peer.
[Collection("engine")]
public class SocketFramingTests
{
    // A server frame: length word (+ encrypt flag), then index, opcode and a u32 string, the body XOR'd with Codec's key.
    static byte[] Frame(int index, int opcode, string json)
    {
        var body = new ByteArray(1024);
        body.WriteInt(index);
        body.WriteInt(opcode);
        body.WriteStringUInt(Encoding.UTF8.GetBytes(json));
        var bytes = body.GetBuf(0, body.GetLen());
        var key = Codec.GetJediKey();
        var enc = new byte[bytes.Length];
        // Decrypt serves as encryption here because an XOR with the same key undoes itself; it
        // fills enc from bytes starting at offset 0.
        Codec.Decrypt(ref key, ref bytes, 0, bytes.Length, enc);
        var frame = new ByteArray(1024);
        // The length word counts the body only, with 0x10000000 added as the encrypt flag; a
        // 20-byte body gives 0x10000014.
        frame.WriteInt(bytes.Length + 0x10000000);
        // Only the 4-byte length word is taken from this buffer; the encrypted body follows it in
        // result.
        var all = frame.GetBuf(0, 4);
        var result = new byte[4 + enc.Length];
        Array.Copy(all, result, 4);
        Array.Copy(enc, 0, result, 4, enc.Length);
        return result;
    }

    static byte[] Concat(params byte[][] parts)
    {
        var list = new List<byte>();
        foreach (var p in parts) list.AddRange(p);
        return list.ToArray();
    }

    [Fact]
    public void FramesSplitOrJoinedAcrossReadsAreDeliveredInOrder()
    {
        // Port 0 lets the operating system choose a free port, read back from LocalEndpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var got = new List<string>();
        // Each handler adds under a lock on got, which the polling loop also takes when it reads
        // the count.
        MessageHandler.OnLogin = (s, m) => { lock (got) got.Add("login " + m.Index + " " + m.JsonString); };
        MessageHandler.OnGame = (s, m) => { lock (got) got.Add("game " + m.Index + " " + m.JsonString); };
        MessageHandler.OnChat = json => { lock (got) got.Add("chat " + json); };
        try
        {
            var socket = new JDSocket("test", new HeartBeat());
            bool connected = false;
            // A connect failure throws from the error callback; connected only becomes true
            // through the success callback.
            socket.Connect("127.0.0.1", port, () => connected = true, err => throw new Exception(err));
            using (var peer = listener.AcceptTcpClient())
            {
                var stream = peer.GetStream();
                var login = Frame(-1, 1100, "[1,{\"uid\":7}]");
                // The first 6 bytes are the length word plus 2 body bytes; the 100 ms pause makes
                // the rest arrive in a later read, so one frame has to be put together across
                // reads.
                stream.Write(login, 0, 6); stream.Flush(); Thread.Sleep(100);
                stream.Write(login, 6, login.Length - 6);
                // Three frames in one write must be split apart; opcode 1234 is one the client has
                // no handler for.
                var two = Concat(Frame(3, 1100, "[1,\"ok\"]"), Frame(0, 1021, "[\"hi\"]"), Frame(0, 1234, "[]"));
                stream.Write(two, 0, two.Length);
                var deadline = DateTime.Now.AddSeconds(5);
                while (DateTime.Now < deadline) { socket.Update(); lock (got) if (got.Count >= 3) break; Thread.Sleep(20); }
                // The loop can stop as soon as three entries arrive, so one more Update gives the
                // 1234 frame, which adds nothing to got, its turn before the alert is looked up.
                socket.Update();
                Assert.True(connected);
                Assert.Equal(new[] { "login -1 [1,{\"uid\":7}]", "game 3 [1,\"ok\"]", "chat [\"hi\"]" }, got.GetRange(0, 3));
                // An opcode the client does not know shows an alert on the main thread.
                var alertTexts = GameObject.Find("AlertRoot").GetComponentsInChildren<UnityEngine.UI.Text>();
                Assert.Contains(alertTexts, t => t.text.Contains("undefined opcode.recv: 1234"));

                // What the client sends is XOR'd after the length word, which carries the encrypt flag.
                var send = new ByteArray(64);
                // Placeholder length, overwritten by SetInt once the body size is known.
                send.WriteInt(0);
                send.WriteInt(100);
                send.WriteStringUShort(Encoding.UTF8.GetBytes("abc"));
                // Body is the 4-byte opcode, a 2-byte length and the 3 bytes of abc: 13 - 4 = 9.
                send.SetInt(0, send.GetLen() - 4);
                socket.Send(send);
                var head = new byte[4 + 9];
                int read = 0;
                while (read < head.Length) read += stream.Read(head, read, head.Length - read);
                // The length word arrives big-endian and unencrypted, with the flag added by Send:
                // 0x10000000 + 9.
                Assert.Equal(0x10000000 + 9, (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3]);
                var key = Codec.GetJediKey();
                var plain = new byte[head.Length];
                // Decrypts bytes 4 to 12 into the same positions of plain: the opcode's low byte
                // is at 7 (the int spans 4 to 7, big-endian), the u16 length at 8 and 9, and abc
                // at 10 to 12.
                Codec.Decrypt(ref key, ref head, 4, 9, plain);
                Assert.Equal(100, plain[7]);
                Assert.Equal("abc", Encoding.UTF8.GetString(plain, 10, 3));
            }
            socket.Close();
        }
        finally
        {
            // The static handlers are reset so that no later test adds messages to this test's
            // list.
            MessageHandler.OnLogin = null; MessageHandler.OnGame = null; MessageHandler.OnChat = null;
            listener.Stop();
        }
    }
}
