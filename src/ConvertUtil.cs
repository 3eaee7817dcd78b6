/// <summary>
/// Converts between ints, shorts and byte arrays. The int helpers are big-endian: {0,0,1,2} reads
/// as 258, and 258 writes back as {0,0,1,2}. coverJavaByteToInt ignores asc. covertShort with asc
/// true treats the last byte as most significant, so {1,2} gives 513; with asc false the same bytes
/// give 258.
/// </summary>
public class ConvertUtil
{

    public static int coverJavaByteToInt(byte[] bytes, bool asc)
    {
        int n = 0;

        n |= (bytes[0] & 0xff) << 24;
        n |= (bytes[1] & 0xff) << 16;
        n |= (bytes[2] & 0xff) << 8;
        n |= (bytes[3] & 0xff);

        return n;
    }
    public static byte[] coverIntToBytes(int n){
     
        byte[] rb = new byte[4];
        rb[0] = (byte) ((n & 0xff000000) >> 24 );
        rb[1] = (byte) ((n & 0xff0000) >> 16 );
        rb[2] = (byte) ((n & 0xff00) >> 8 );
        rb[3] = (byte) (n & 0xff);
        return rb;
    }

    public static short covertShort(byte[] buf, bool asc)
    {
        short r = 0;
        if (asc)
        {
            
            for (int i = buf.Length - 1; i >= 0; i--)
            {
                r <<= 8;
                r |= (short)(buf[i] & 0x00ff);
            }
        }
        else
        {
            for (int i = 0; i < buf.Length; i++)
            {
                r <<= 8;
                r |= (short)(buf[i] & 0x00ff);
            }
        }


        return r;
    }
}
