/// <summary>
/// Wire constants shared by Message and SocketClient. The header totals 34 bytes, and two magic
/// characters open every valid packet.
/// </summary>
public class Protocol
{
    public static int PROTOCOL_VERSION = 1;
    public static int PROTOCOL_HEAD_LEN = 2 + 4 + 4 + 4 + 4 + 4 + 4 + 4 + 4;    //2字节magic数，4字节协议version，4字节srvcmdid,4字节sid，4字节data长度,4个4字节扩展字段
    public static int PROTOCOL_EXTEND_LEN = 4 * 4;
    public static char MAGICNUMBER_1 = 'Z';       // 自定义的魔幻数字，用来辨别数据包的有效性; Z: 0x5A, J: 0x4A
    public static char MAGICNUMBER_2 = 'J';


}
