/*
 * Models one protocol packet and builds its wire bytes: a 34-byte header of two magic bytes and
 * eight 4-byte integers, then the UTF-8 JSON body. Outgoing messages use the two-argument
 * constructor, which takes its sid from a static counter. Incoming ones use the sid-taking
 * constructor, which also parses the JSON for getJData. Field initializers run before every
 * constructor body, so version and nExtend1 start from the protocol version and the current user
 * ID unless the full constructor overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack=4) ]
[Serializable]
public class  Message
{
    public  int nversion = Protocol.PROTOCOL_VERSION;//协议版本
    public int nCmdId;//command ID
    public int nSid;//sid
    public int nExtend1 = YZSingleton<YZUserInfo>.getInstance().getUID(); //附加字段
    public int nExtend2;//附加字段
    public int nExtend3;//附加字段
    public int nExtend4;//附加字段
    public string strJson;//json数据
    LitJson.JsonData jsonData;
    public bool isPause;
    public Message(int nCmdId, string strJsond)
    {
        this.nCmdId = nCmdId;
        strJson = strJsond;
        // Every outgoing message takes the next value of the shared counter. The first message
        // gets 0, the next 1, and so on.
        nSid = nMsgId++;

    }

    public Message(int nCmdId, int nSid, string strJsond)
    {
        this.nCmdId = nCmdId;
        this.nSid = nSid;
        strJson = strJsond;
        // Only this constructor fills jsonData. Invalid JSON throws here, and getJData returns
        // null for messages built any other way.
        jsonData = strJsond == null ? null : LitJson.JsonMapper.ToObject(strJsond);
    }

    public Message(int nVersion, int nCmdId, int nSid, int nExtend1, int nExtend2, int nExtend3, int nExtend4, string strJson)
    {
        this.nversion = nVersion;
        this.nCmdId = nCmdId;
        this.nSid = nSid;
        this.nExtend1 = nExtend1;
        this.nExtend2 = nExtend2;
        this.nExtend3 = nExtend3;
        this.nExtend4 = nExtend4;
        this.strJson = strJson;
    }
    static int nMsgId = 0;
    public byte[] getbytes()
    {
        int bodyLength = 0;
        // The 1-byte placeholder is never copied out. With a null body, bodyLength stays 0 and the
        // packet is just the header.
        byte[] jsonBody = new byte[1];
        if (strJson != null)
        {
            jsonBody = Encoding.UTF8.GetBytes(strJson);
            bodyLength = jsonBody.Length;
        }

        // For strJson "{}", the body is 2 bytes and the result is 36: magic bytes at 0 and 1,
        // version at 2, command at 6, sid at 10, length at 14, and extensions at 18, 22, 26 and
        // 30.
        byte[] result = new byte[Protocol.PROTOCOL_HEAD_LEN + bodyLength];
        new byte[] { Convert.ToByte(Protocol.MAGICNUMBER_1)}
                                          .CopyTo(result, 0);
        new byte[] { Convert.ToByte(Protocol.MAGICNUMBER_2)}
                                          .CopyTo(result, 1);
        ConvertUtil.coverIntToBytes(nversion)
                            .CopyTo(result, 2);
        ConvertUtil.coverIntToBytes(nCmdId)
                                    .CopyTo(result, 2 + 4);
        ConvertUtil.coverIntToBytes(nSid)
                                    .CopyTo(result, 2 + 4 + 4);
        ConvertUtil.coverIntToBytes(bodyLength)
                                .CopyTo(result, 2 + 4 + 4 + 4);

        ConvertUtil.coverIntToBytes(nExtend1)
                                    .CopyTo(result, 2 + 4 + 4 + 4 + 4);
        ConvertUtil.coverIntToBytes(nExtend2)
                                   .CopyTo(result, 2 + 4 + 4 + 4 + 4 + 4);
        ConvertUtil.coverIntToBytes(nExtend3)
                                   .CopyTo(result, 2 + 4 + 4 + 4 + 4 + 4 + 4);
        ConvertUtil.coverIntToBytes(nExtend4)
                                   .CopyTo(result, 2 + 4 + 4 + 4 + 4 + 4 + 4 + 4);
        if (bodyLength > 0)
        {
            jsonBody.CopyTo(result, Protocol.PROTOCOL_HEAD_LEN);
        }

        return result;
    }

    public LitJson.JsonData getJData()
    {
        return jsonData;
    }
}
