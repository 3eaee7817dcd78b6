/*
 * Base class for Unity components that need the network: subclasses implement netError, and
 * sclient fetches the shared SocketClient on first read.
 */
using UnityEngine;
public abstract class AbstractNetCallback : MonoBehaviour
{

    protected SocketClient client;

    /// <summary>
    /// 网络连接失败
    /// </summary>
    public abstract void netError();

    public SocketClient sclient
    {
        get
        {
            if (client == null) initNetWork();

            return client;
        }

    }

    public void initNetWork()
    {
        client = SocketClient.GetInstance();
    }

}
