/*
 * Byte buffer with a write end (_len) and a read position (_pos); writes append at _len, reads
 * consume from _pos, and integers and length prefixes are big-endian whatever the platform byte
 * order. Readers keep 0 <= _pos <= _len <= _size, use Shrink to move unread bytes to the front and
 * AutoExpand to enlarge the array. SetInt, WriteLen and the two-argument WriteInt patch bytes
 * already written without moving _len.
 */
using System;
using System.Text;
using UnityEngine;

public class ByteArray
{
/*
 *  消息头为 4 bytes Integer, 表示数据长度，即数据包总大小
 *  自有协议包长度为：4 bytes Integer + body size bytes
 */

    private byte[] _buf;
    /// <summary>
    /// Capacity, kept equal to _buf.Length.
    /// </summary>
    private int _size;
    private int _len;   // 未写数据起点
    private int _pos;   // 已读数据截至

    public ByteArray(int size)
    {
        _buf = new byte[size];
        _size = size;
        _len = 0;
        _pos = 0;
    }

    /// <summary>
    /// targetSize 0 doubles the capacity (1024 becomes 2048), and a target not above the current
    /// size does nothing. Without needCopyOldData the new array is zero-filled while _len and _pos
    /// keep their values.
    /// </summary>
    public void AutoExpand(bool needCopyOldData, int targetSize = 0)
    {
	    int newSize;
	    if(targetSize == 0)
		    newSize = _size * 2;
	    else
		    newSize = targetSize;

	    if (newSize <= _size) return;

	    _size = newSize;
        byte[] newBytes = new byte[_size];
	    if(needCopyOldData)
	        _buf.CopyTo(newBytes, 0);
        _buf = newBytes;
    }

    /// <summary>
    /// With _pos 10 and _len 30, the 20 unread bytes are copied to offset 0 and the marks become 0
    /// and 20; Array.Copy handles the overlapping ranges.
    /// </summary>
    public void Shrink()
    {
        if (_pos > 0)
        {
	        int count = _len - _pos;
            Array.Copy(_buf, _pos, _buf, 0, count);
            _pos = 0;
	        _len = count;
        }
    }

    public void Clear()
    {
        _pos = 0;
        _len = 0;
    }

    public int GetPos()
    {
        return _pos;
    }

    public void SetPos(int p)
    {
        _pos = p;
    }

    public byte[] GetBuf()
    {
        return _buf;
    }

    public byte[] GetBuf(int offset, int len)
    {
	    byte[] b = new byte[len];
		Array.Copy(_buf, offset, b, 0, b.Length);
        return b;
    }
	// ByteArray 长度
    public int GetLen()
    {
        return _len;
    }

	public void SetLen(int len)
	{
		_len = len;
	}

    public int GetSize()
    {
        return _size;
    }

    public int GetFreeSize()
    {
        return _size - _len;
    }

    public void Offset(int offset)
    {
        _pos += offset;
    }

    public int GetAvailable()
    {
        return _len - _pos;
    }

	/// <summary>
	/// Big-endian read that advances 4; a first byte of 0x80 or more gives a negative value.
	/// </summary>
	public int ReadInt()
	{
		int value = (_buf[_pos    ] << 24 )
				  + (_buf[_pos + 1] << 16 )
				  + (_buf[_pos + 2] <<  8 )
				  + (_buf[_pos + 3]       );
		_pos += 4;
		return value;
	}

    /// <summary>
    /// BitConverter gives little-endian bytes on most platforms, so they are reversed to write
    /// big-endian.
    /// </summary>
    public void WriteUShort(ushort i)
    {
        byte[] bytes = BitConverter.GetBytes(i);
        if (BitConverter.IsLittleEndian)
        {
            Array.Reverse(bytes);
        }
        Array.Copy(bytes, 0, _buf, _len, 2);
        _len += 2;
    }

    public void WriteInt(int i)
    {
        SetInt(_len, i);
        _len += 4;
    }
    
    /// <summary>
    /// Writes at an absolute offset without moving _len, so a field can be filled in after later
    /// bytes.
    /// </summary>
    public void SetInt(int offset, int value)
    {
	    byte[] bytes = BitConverter.GetBytes(value);
	    if (BitConverter.IsLittleEndian)
	    {
		    Array.Reverse(bytes);
	    }
	    Array.Copy(bytes, 0, _buf, offset, 4);
    }


    public bool IsFull()
    {
        return _len >= _size;
    }

    public void WriteStringUInt(byte[] stringBytes)
    {
        WriteInt(stringBytes.Length);
        WriteBytes(stringBytes);
    }

    /// <summary>
    /// Counts above 65535 can't fit a ushort and throw before anything is written.
    /// </summary>
    public void WriteStringUShort(byte[] stringBytes)
    {
        if (stringBytes.Length > 65535)
        {
            throw new Exception("the length of string must be less than 65535 bytes, now is : " + stringBytes.Length);
        }
        WriteUShort((ushort)stringBytes.Length);
        WriteBytes(stringBytes);
    }

    private void WriteBytes(byte[] bytes)
    {
        Debug.Assert(GetFreeSize() >= bytes.Length, string.Empty);
        Array.Copy(bytes, 0, _buf, _len, bytes.Length);
        _len += bytes.Length;
    }

    /// <summary>
    /// Counterpart of WriteStringUInt: a 4-byte length, then that many UTF-8 bytes decoded from
    /// _pos.
    /// </summary>
    public string ReadStringUInt()
    {
        int bytesLength = ReadInt();
		string s = Encoding.UTF8.GetString(_buf, _pos, bytesLength);
        _pos += bytesLength;
        return s;
    }
    
	/// <summary>
	/// The _pos parameter is an absolute offset, not the read position field; neither mark moves.
	/// </summary>
	public void WriteInt(int val, int _pos)
	{
		Write(_pos, BitConverter.GetBytes(val));
	}

	private void Write(int _pos, byte[] bytes)
	{
		if (BitConverter.IsLittleEndian)
		{
			Array.Reverse(bytes);
		}
		Array.Copy(bytes, 0, _buf, _pos, bytes.Length);
	}
    
    /// <summary>
    /// Patches the first 4 bytes with len, big-endian, leaving _len unchanged.
    /// </summary>
    public void WriteLen( int len )
    {
		// 设置包体长度 BEGIN
		byte [] cLen = BitConverter.GetBytes(len);
		if (BitConverter.IsLittleEndian)
		{
			Array.Reverse(cLen);
		}
		Array.Copy(cLen, 0, _buf, 0, 4);
		// 设置包体长度 END
    }

    /// <summary>
    /// Copies from offset 0 regardless of _pos.
    /// </summary>
    public byte[] GetBytesByLength(int length)
    {
        byte[] ret = new byte[length];
        Array.Copy(_buf, 0, ret, 0, length);
        return ret;
    }
}
