/*
 * Unzips the received bytes once in the constructor, then hands out values in order. Each read
 * copies bytes at readIndex and advances it, and reading past the end makes Array.Copy throw.
 */
using System;


public class ChannelBuffer
{

    private int readIndex = 0;

    private byte[] bytedata = new byte[0];

    public ChannelBuffer(byte[] data, int bufferSize)
    {
        this.bytedata = ZipUtil.ungzip(data, bufferSize);
    }

    public int readToInt()
    {
        byte[] bytes = new byte[4];
        Array.Copy(bytedata, readIndex, bytes, 0, 4);
        readIndex += 4;

        return BitConverter.ToInt32(bytes, 0);
    }

    public short readToShort()
    {
        byte[] bytes = new byte[2];
        Array.Copy(bytedata, readIndex, bytes, 0, 2);
        readIndex += 2;

        // BitConverter above uses the machine's byte order, while this always decodes
        // little-endian: bytes 0x01,0x02 give 0x0201 = 513.
        return ConvertUtil.covertShort(bytes, true);
    }

    public char readToChar()
    {
        byte[] bytes = new byte[1];
        Array.Copy(bytedata, readIndex, bytes, 0, 1);
        readIndex += 1;
        return Convert.ToChar(bytes[0]);
    }

    public void readBytes(ref byte[] data)
    {
        Array.Copy(bytedata, readIndex, data, 0, data.Length);
        readIndex += data.Length;
    }

    public void skipBytes(int skip)
    {
        this.readIndex += skip;
    }
}
