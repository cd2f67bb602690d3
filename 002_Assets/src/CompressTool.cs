/*
 * Wraps SharpZipLib's Inflater and Deflater for one-shot calls on byte ranges. Each call resets
 * one shared static instance before setting its input and returns the count of bytes written;
 * Uncompress always writes from index 0 of outputBuff.
 */
using ICSharpCode.SharpZipLib.Zip.Compression;
using LitJson;

public class CompressTool
{
    private static readonly Inflater _inflater = new Inflater();
    private static readonly Deflater _defflater = new Deflater();

    public static int Uncompress(byte[] data, int offset, int len, byte[] outputBuff,int outputLen)
    {
        _inflater.Reset();
        _inflater.SetInput(data, offset, len);
        return _inflater.Inflate(outputBuff, 0, outputLen);
    }

    public static int Compress(byte[] inputData, int offset, int len, byte[] ouputBuff,int outputOffset, int outputLen)
    {
        _defflater.Reset();
        _defflater.SetInput(inputData,offset, len);
        return _defflater.Deflate(ouputBuff,outputOffset,outputLen);
    }
    
}
