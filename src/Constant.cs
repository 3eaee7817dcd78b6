public class Constant
{
    /// <summary>
    /// Raised through handleCallback, which does nothing when no handler is subscribed.
    /// </summary>
    public event NETWORK_DATA_DELEGATE callback_onRecvData;


    /// <summary>
    /// 全服广播id
    /// </summary>
    public const int COMM_BROADCAST = 101;                  //全服广播id

    /// <summary>
    /// 异地登录
    /// </summary>
    public const int COMM_FORCE_RELOGIN = 500;              //异地登录
    /// <summary>
    /// 客户端主动请求心跳
    /// </summary>
    public const int COMM_HEARTBEAN = 888;                  //客户端主动请求心跳

    /// <summary>
    /// 断线强制重连 返回数据
    /// </summary>
    public const int COMM_RECONNECT_DATA = 999;             //断线强制重连 返回数据

    /// <summary>
    /// 获取用户信息
    /// </summary>
    public const int COMM_GET_USER_DATA = 1000;             //获取用户信息


    public const int COMM_CREATE_RECHARGE_ORDER = 2000;
    /// <summary>
    /// Set from the "ipaddress" field of the domain check reply.
    /// </summary>
    public static string SERVER_IP;
    /// <summary>
    /// 如果服务器域名配置为空取内置ip地址（配置单一指定登录ip相关）
    /// </summary>
    public static string SERVER_IPADDRESS;

    /// <summary>
    /// LoginScene.checkDomain clears this and sets the domain that answered, so it stays empty when
    /// none did.
    /// </summary>
    public static string SERVER_DOMAIN = "cardgame.example";

    
    protected static int SERVER_PORT = 30177;


    protected void handleCallback(Message msg)
    {
        if (callback_onRecvData != null)
        {
            callback_onRecvData(msg);
        }
    }
    
}
