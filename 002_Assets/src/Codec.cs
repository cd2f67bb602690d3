/*
 * Applies a repeating-key XOR to byte ranges, with the key position restarting at each range's
 * first byte. Since XOR undoes itself, Decrypt with the GetJediKey array reverses Encrypt.
 */
using ICSharpCode.SharpZipLib.Zip.Compression;
using LitJson;

// 加密解密类
public class Codec
{
    private static char[] _defaultKey = { 'K', 'E', 'Y', '_', 'P', 'L', 'A', 'C', 'E', 'H', 'O', 'L', 'D', 'E', 'R' };
    
    /// <summary>
    /// Results go to the same indexes in output as in data, so output must hold at least startPos +
    /// dataLen bytes; with key length n, the byte at startPos + n uses key[0] again.
    /// </summary>
    public static void Decrypt(ref char[] key, ref byte[] data, int startPos, int dataLen, byte[] output)
    {
        int keyLen = key.Length;
        int endPos = startPos + dataLen;
        for (int i = startPos; i < endPos; i++)
        {
            int buf = data[i];
            int keyb = key[(i - startPos) % keyLen];
            output[i] = (byte)(buf ^ keyb);
        }
    }

    public static char[] GetJediKey()
    {
        return _defaultKey;
    }

	private static char[] GetKey(string version, string uidkey)
    {
        return _defaultKey;
    }

    /// <summary>
    /// Works in place on len bytes starting at offset.
    /// </summary>
    public static void Encrypt(byte[] buf, int offset, int len)
    {
        char[] key = GetKey(null, null);
        int keyLen = key.Length;
        len += offset;
        for (int i = offset; i < len; i++)
        {
            int j = (i - offset) % keyLen;
            buf[i] = (byte)(buf[i] ^ key[j]);
        }
    }
}

public class P_None
{ 
}

public class P_int_
{
    public int d;
}
