// The stand-in game server: the client's TCP framing (JDSocket/ByteArray/Codec), written from the client's code.
using System.IO.Compression;
using System.Text;

namespace P16.GameServer;

/// <summary>
/// Frames as JDSocket reads and writes them: a big-endian int32 length word counting the bytes after
/// it, with flag 0x20000000 (zlib, followed by an uncompressed-length word) and 0x10000000 (XOR with
/// Codec's key from byte 4 on). The client always sends XOR-ed frames; the server sends plain ones.
/// </summary>
public static class Framing
{
    public const int CompressFlag = 0x20000000;
    public const int EncryptFlag = 0x10000000;
    public const int MaxMsgSize = 10 * 1024 * 1024;

    /// <summary>The literal of Codec._defaultKey in 002_Assets/src/Codec.cs.</summary>
    public const string DefaultKey = "KEY_PLACEHOLDER";

    public static int ReadInt(byte[] b, int p) => (b[p] << 24) | (b[p + 1] << 16) | (b[p + 2] << 8) | b[p + 3];

    public static void WriteInt(byte[] b, int p, int v)
    {
        b[p] = (byte)(v >> 24); b[p + 1] = (byte)(v >> 16); b[p + 2] = (byte)(v >> 8); b[p + 3] = (byte)v;
    }

    /// <summary>Codec.Decrypt/Encrypt: buf[start+i] ^= key[i % key.Length].</summary>
    public static void Xor(byte[] buf, int start, int len, byte[] key)
    {
        for (int i = 0; i < len; i++) buf[start + i] ^= key[i % key.Length];
    }

    /// <summary>An outgoing frame: index, opcode and, when body is not null, a u32-length UTF-8 string.</summary>
    public static byte[] Build(int index, int opcode, string body)
    {
        byte[] s = body == null ? null : Encoding.UTF8.GetBytes(body);
        int len = 8 + (s == null ? 0 : 4 + s.Length);
        var b = new byte[4 + len];
        WriteInt(b, 0, len);
        WriteInt(b, 4, index);
        WriteInt(b, 8, opcode);
        if (s != null)
        {
            WriteInt(b, 12, s.Length);
            s.CopyTo(b, 16);
        }
        return b;
    }
}

/// <summary>
/// Collects received bytes and cuts them into frame payloads (index, type, rest), whatever way the
/// stream splits or joins them.
/// </summary>
public sealed class FrameReader(byte[] key)
{
    private byte[] _buf = new byte[8192];
    private int _len;

    public void Add(byte[] data, int count)
    {
        if (_len + count > _buf.Length) Array.Resize(ref _buf, Math.Max(_buf.Length * 2, _len + count));
        Array.Copy(data, 0, _buf, _len, count);
        _len += count;
    }

    /// <summary>The next whole payload (flags undone), or null when more bytes are needed.</summary>
    public byte[] Next()
    {
        if (_len < 4) return null;
        int word = Framing.ReadInt(_buf, 0);
        bool compressed = false, encrypted = false;
        if (word >= Framing.CompressFlag) { compressed = true; word -= Framing.CompressFlag; }
        if (word >= Framing.EncryptFlag) { encrypted = true; word -= Framing.EncryptFlag; }
        if (word < 0 || word > Framing.MaxMsgSize) throw new InvalidDataException("illegal packageLen: " + word);
        if (_len - 4 < word) return null;
        int start = 4, len = word, rawLen = 0;
        if (compressed)
        {
            rawLen = Framing.ReadInt(_buf, 4);
            start += 4;
            len -= 4;
        }
        if (encrypted) Framing.Xor(_buf, start, len, key);
        byte[] payload;
        if (compressed)
        {
            using var z = new ZLibStream(new MemoryStream(_buf, start, len), CompressionMode.Decompress);
            payload = new byte[rawLen];
            z.ReadExactly(payload);
        }
        else
        {
            payload = _buf.AsSpan(start, len).ToArray();
        }
        Array.Copy(_buf, 4 + word, _buf, 0, _len - 4 - word);
        _len -= 4 + word;
        return payload;
    }
}

/// <summary>Reads a payload as the client wrote it: big-endian ints and u16-length UTF-8 strings.</summary>
public sealed class PayloadReader(byte[] b)
{
    private int _pos;
    public int Available => b.Length - _pos;

    public int Int()
    {
        int v = Framing.ReadInt(b, _pos);
        _pos += 4;
        return v;
    }

    public string Str()
    {
        int n = (b[_pos] << 8) | b[_pos + 1];
        string s = Encoding.UTF8.GetString(b, _pos + 2, n);
        _pos += 2 + n;
        return s;
    }
}
