/*
 * Runs a singleton TCP client on four background threads. start launches connect, which resolves
 * the address, waits up to 3.5 s for the socket, then starts the receive, send and heartbeat
 * loops. send only queues a Message in msgList; the send loop serializes, gzips and writes one
 * message at a time. The receive loop joins chunks in dataBuffer until a whole header-plus-body
 * packet is present, then dispatches it. The loops share the socket and the abort flags. Each one
 * parks on a static ManualResetEvent that its async callback or stop() sets.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Collections;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;
using System.IO;

public class SocketClient : Constant
{
    /// <summary>
    /// Shared by every loop. stop() closes it and sets it to null, and each loop checks for null
    /// and Connected on every tick.
    /// </summary>
    Socket socket;
    IPEndPoint myServer;
    static SocketClient instance;
    Thread connectThread = null;
    Thread receiveThread = null;
    Thread sendThread = null;
    Thread heartThread = null;
	/// <summary>
	/// Keeps connect from running twice at once.
	/// </summary>
	bool bConnecting = false;
    bool bSending = false;
    bool bRecving = false;
    /// <summary>
    /// The abort flags are set by stop() and read by each loop after its wait ends, so a woken loop
    /// exits instead of issuing more I/O.
    /// </summary>
    bool bAbortRecv = false;
    bool bAbortConnect = false;
    bool bAbortSend = false;
    bool bAbortHeart = false;
    object heartLock = new object();
    /// <summary>
    /// Heartbeat ticks since the last valid packet. handleSuccessData resets it to -1, and reaching
    /// 3 drops the connection.
    /// </summary>
    volatile int nHeartBeat = 0;
    /// <summary>
    /// FIFO queue of outgoing messages. send appends to it from any thread, and loopSendMessage
    /// removes index 0.
    /// </summary>
    ArrayList msgList = ArrayList.Synchronized(new ArrayList());
    /// <summary>
    /// Timestamps copied into StateObject.nFlag when an operation starts. Only SendCallBack
    /// compares its flag with the current value and ignores a mismatch.
    /// </summary>
    static long nConnectFlag = 0;
    static long nSendFlag = 0;
    static long nRecvFlag = 0;
    /// <summary>
    /// Bytes of a packet still incomplete, with receiveDataLength as their count. A count of 0
    /// means nothing is pending.
    /// </summary>
    byte[] dataBuffer = new byte[1024*20];
    int receiveDataLength = 0;
    int maxRecDataLength;//最大读取长度
    /// <summary>
    /// Each loop resets its event before starting an async call and then waits on it. The matching
    /// callback or stop() sets it.
    /// </summary>
    static ManualResetEvent connectEvent = new ManualResetEvent(false);
    static ManualResetEvent sendEvent = new ManualResetEvent(false);
    static ManualResetEvent recvEvent = new ManualResetEvent(false);
    static ManualResetEvent heartEvent = new ManualResetEvent(false);

    private SocketClient()
    {
        
    }

    
    // 这是对象状态类，用来保存当前异步操作的状态  
    public class StateObject
    {
        public Socket worksocket = null;    //创建socket通信用  
        /// <summary>
        /// A single receive reads at most 4096 bytes, so larger packets arrive in pieces that
        /// handleDatas joins.
        /// </summary>
        public const int BufferSize = 1024 * 4;   //定义缓存的大小  
        public byte[] buffer = new byte[BufferSize];    //定义数据缓存的容量  
        public StringBuilder sb = new StringBuilder();
        /// <summary>
        /// The loop's flag value at the moment this operation started.
        /// </summary>
        public long nFlag;
    }

    /// <summary>
    /// Creates the instance on the first call and returns the same one afterwards.
    /// </summary>
    public static SocketClient GetInstance()
    {
        if(instance == null)
        {
            instance = new SocketClient();
        }
        return instance;
    }

    /// <summary>
    /// Clears the abort flags, heartbeat count and queue before spawning the connect thread, so a
    /// start after stop() begins fresh.
    /// </summary>
    public void start()
    {
        bAbortConnect = false;
        bAbortRecv = false;
        bAbortSend = false;
        bAbortHeart = false;
        nHeartBeat = 0;
        msgList.Clear();
        
        connectThread = new Thread(new ThreadStart(connect));
        connectThread.IsBackground = true;
        connectThread.Start();
    }

    public void stop()
    {
        // Each flag is set before its event, so a loop that wakes sees the abort request at once.
        bAbortConnect = true;
	    connectEvent.Set();

        bAbortSend = true;
        sendEvent.Set();

        bAbortRecv = true;
        recvEvent.Set();

        bAbortHeart = true;
        heartEvent.Set();

        if (socket != null)
        {
            socket.Close();
            socket = null;
        }
        msgList.Clear();
    }

    public bool isConnect()
    {
        if (socket != null && socket.Connected)
        {
            return true;
        }
        return false;
    }

    public void connect()
    {
	    // Returns early while a connect is running or the socket is already connected, which makes
	    // repeated calls harmless.
	    if(bConnecting || (socket != null && socket.Connected)){
		    return;
	    }
	    bConnecting = true;
		nConnectFlag = YZTools.getMSTimeStamp ();
	    
	    bool bConnected = true;

        AddressFamily addressFamily;
        // Without a configured host, the code uses IPv4 and whatever SERVER_IP already holds.
        // Otherwise GetIpType fills SERVER_IP and the address family, and its result decides
        // whether a connect is attempted.
        if (Constant.SERVER_IPADDRESS == null)
        {
            addressFamily = AddressFamily.InterNetwork;
        }
        else
        {
         
            bConnected = CompatibilityIP.GetIpType(YZTools.toHttp(Constant.SERVER_IPADDRESS), Constant.SERVER_PORT.ToString(), out Constant.SERVER_IP, out addressFamily);
            
        }

        if (bConnected)
        {
            
                try
                {
                    socket = new Socket(addressFamily, SocketType.Stream, ProtocolType.Tcp);
                    IPAddress ip = IPAddress.Parse(Constant.SERVER_IP);
                    myServer = new IPEndPoint(ip, SERVER_PORT);
                    write("\u542f\u52a8\u8fde\u63a5...");
                    StateObject state = new StateObject();
                    state.worksocket = socket;
                    state.nFlag = nConnectFlag;
                    connectEvent.Reset();
                    socket.BeginConnect(myServer, new AsyncCallback(ConnectCallBack), state);
                    // Waits at most 3.5 s. Success is judged afterwards by socket.Connected, not
                    // by whether the wait timed out.
                    connectEvent.WaitOne(3500);
                    // An abort from stop() returns without starting loops or pushing any event.
                    if (bAbortConnect)
                    {
                        bConnecting = false;
                        bAbortConnect = false;
                        return;
                    }
                    nConnectFlag = 0;
                    if (socket != null && socket.Connected)
                        write("socket \u8fde\u63a5\u6210\u529f!");
                    else
                    {
                        bConnected = false;
                        write("socket \u8fde\u63a5\u5931\u8d25!");
                    }
                }
                catch(System.Exception IpEx)
                {
                    bConnected = false;
                    write(IpEx.Message);
                }
                // A connect that failed or did not finish in time is closed, so it cannot complete later.
                if (!bConnected && socket != null)
                {
                    socket.Close();
                }
            
        }


        if (bConnected)
        {
            receiveThread = new Thread(new ThreadStart(receiveData));
            receiveThread.IsBackground = true;
            receiveThread.Start();
            sendThread = new Thread(new ThreadStart(loopSendMessage));
            sendThread.IsBackground = true;
            sendThread.Start();

            // The heartbeat loop starts 300 ms after the receive and send loops.
            Thread.Sleep(300);
            heartThread = new Thread(new ThreadStart(heartBeat));
            heartThread.IsBackground = true;
            heartThread.Start();

            YZUserInfo userInfo = YZSingleton<YZUserInfo>.getInstance();
            // A logged-in user's token and uid are queued as reconnect data, and the send loop
            // transmits them once it runs.
            if (userInfo.isLogin())
            {
                Hashtable data = new Hashtable();
                data.Add("token", userInfo.getReconnectToken());
                data.Add("uid", userInfo.getUID());
                this.send(COMM_RECONNECT_DATA, data);
            }

            // 104 means connected and 103 means failed. heartBeat also pushes 103 when it gives
            // up.
            YZEvent.pushEvent(YZGlobalEventTypes.kConnectClientSocketSuccess);

            
        }else
        {
            // The connect failed, timed out or was never attempted.
            YZEvent.pushEvent(103);
        }

        // Clearing both flags lets a later connect call proceed.
        bConnecting = false;
        bAbortConnect = false;
    }

    void ConnectCallBack(IAsyncResult ar)
    {
        StateObject state = (StateObject)ar.AsyncState;
        Socket handler = state.worksocket;
        if(state == null)
        {
            return ;
        }
        // EndConnect is called only when the socket reports connected. connectEvent is set either
        // way, so the waiting connect thread is released.
        if(handler != null && handler.Connected)
        {
            handler.EndConnect(ar);
        }
        connectEvent.Set();
    }

    /// <summary>
    /// Polls every 100 ms and keeps at most one BeginReceive pending, guarded by bRecving. Each
    /// receive is waited for until its callback or stop() sets recvEvent.
    /// </summary>
    void receiveData()
    {
        bAbortRecv = false;
        bRecving = false;
        // Clears any partial packet from a previous connection so it is not joined to new data.
        dataBuffer = new byte[1024 * 20];
        receiveDataLength = 0;
        nRecvFlag = YZTools.getMSTimeStamp();
	    while (!bAbortRecv) {
		    Thread.Sleep(100);
		    if( socket==null || !socket.Connected || bRecving)
			    continue;
		    bRecving = true;
            StateObject state = new StateObject();
            state.worksocket = socket;
            state.nFlag = nRecvFlag;
            try
            {
                recvEvent.Reset();
                socket.BeginReceive(state.buffer, 0, state.buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallBack), state);
                // Waits with no timeout; only ReceiveCallBack or stop() ends this wait.
                recvEvent.WaitOne();
                if (bAbortRecv)
                {
                    bAbortRecv = true;
                    bRecving = false;
                    return;
                }
            }catch(System.Exception ex)
            {
                write(ex.ToString());
            }
            nRecvFlag = 0;
		    bRecving = false;
	    }
	    bAbortRecv = true;
	    return;
    }

    void ReceiveCallBack(IAsyncResult ar)
    {
        StateObject state = (StateObject)ar.AsyncState;
        Socket handler = state.worksocket;
        if(state == null)
        {
            return ;
        }
        nRecvFlag = YZTools.getMSTimeStamp();
        if (socket != null && socket.Connected)
        {
            try
            {
                int receiveByte = handler.EndReceive(ar);
                // With nothing pending, the new chunk is parsed on its own. Otherwise it is
                // appended after the pending bytes. For example, 20 pending plus 30 received gives
                // a 50-byte array.
                if (receiveDataLength == 0)
                {
                    dataBuffer = new byte[1024 * 20];
                    byte[] receiveDatas = new byte[receiveByte];
                    Array.Copy(state.buffer, receiveDatas, receiveByte);
                    handleDatas(receiveDatas);

                }
                else
                {
                    byte[] result = new byte[receiveDataLength + receiveByte];
                    dataBuffer.CopyTo(result, 0);
                    Array.Copy(state.buffer, 0, result, receiveDataLength, receiveByte);
                    receiveDataLength += receiveByte;
                    handleDatas(result);
                }
            }
            catch (Exception ex)
            {
                write("接收异常:--->" + ex.Message);
            }
         }

        // Releases receiveData so it can issue the next receive. This also happens after an
        // exception or a closed socket.
        recvEvent.Set();
        return;
    }

    /// <summary>
    /// Dispatches every complete packet at the front of the data and keeps any tail as pending. If
    /// the header announces a 10-byte body, the packet is 44 bytes. Of 100 received bytes, 44 are
    /// dispatched and the other 56 are parsed again by recursion. A 30-byte chunk is shorter than
    /// the header and is stored whole.
    /// </summary>
    void handleDatas(byte[] datasbf)
    {
        int bytesize = datasbf.Length;
        if (isHead(datasbf, bytesize))
        {
            maxRecDataLength = getDataMaxLength(datasbf, bytesize);
            // getDataMaxLength returns 0 for bad magic or a bad length, so such data is dropped
            // and pending state is cleared.
            if (maxRecDataLength < Protocol.PROTOCOL_HEAD_LEN)
            {
                receiveDataLength = 0;
                dataBuffer = null;
                return;
            }
            if (bytesize >= maxRecDataLength)
            {
                handleSuccessData(datasbf, maxRecDataLength);
                int remainByteNum = bytesize - maxRecDataLength;
                if (remainByteNum > 0)
                {
                    byte[] remainDataBytes = new byte[remainByteNum];
                    System.Array.Copy(datasbf, maxRecDataLength, remainDataBytes, 0, remainByteNum);
                    handleDatas(remainDataBytes);
                }
                else
                {
                    receiveDataLength = 0;
                    dataBuffer = null;
                }

                return;
            }
        }
        // Either no header was found or the packet is not yet complete. The whole array waits for
        // the next chunk.
        receiveDataLength = bytesize;
        dataBuffer = datasbf;
    }

    int getDataMaxLength(byte[] data, int bytesize)
    {
        int maxLength = 0;
        try
        {
            ChannelBuffer resultBuffer = new ChannelBuffer(data, bytesize);
            char magic1 = resultBuffer.readToChar();
            char magic2 = resultBuffer.readToChar();
            if (magic1 != Protocol.MAGICNUMBER_1 || magic2 != Protocol.MAGICNUMBER_2)
            {
                return 0;
            }
            int version = resultBuffer.readToInt();
            int cmd = resultBuffer.readToInt();

            int sid = resultBuffer.readToInt();
            int datasize = resultBuffer.readToInt();
            // Rejects negative sizes and sizes whose sum with the 34-byte header would overflow an
            // int.
            if (datasize < 0 || datasize > int.MaxValue - Protocol.PROTOCOL_HEAD_LEN)
            {
                return 0;
            }
            maxLength = datasize + Protocol.PROTOCOL_HEAD_LEN;

        }
        catch (Exception ex)
        {
            write("error getDataMaxLength ------------" + ex.Message);
        }
        // Returns 0 on a read failure, and callers treat that as corrupt data.
        return maxLength;
    }
    
	bool isHead(byte[] data, int bytesize){
		try {
			if(bytesize < Protocol.PROTOCOL_HEAD_LEN){
				return false;
			}
			ChannelBuffer resultBuffer = new ChannelBuffer(data, bytesize);
			char magic1 = resultBuffer.readToChar();
			char magic2 = resultBuffer.readToChar();
			if(magic1 == Protocol.MAGICNUMBER_1 && magic2 == Protocol.MAGICNUMBER_2){
				return true;
			}
		} catch ( Exception ex) {
            write("error isHead ------------" + ex.Message);
		}
		return false;
	}

    void handleSuccessData(byte[] data, int bytesize)
    {
        try
        {
            ChannelBuffer resultBuffer = new ChannelBuffer(data, bytesize);
            char magic1 = resultBuffer.readToChar();
            char magic2 = resultBuffer.readToChar();
            if (magic1 != Protocol.MAGICNUMBER_1 || magic2 != Protocol.MAGICNUMBER_2)
            {
                return;
            }
            int version = resultBuffer.readToInt();
            int cmd = resultBuffer.readToInt();
            int sid = resultBuffer.readToInt();
            int datasize = resultBuffer.readToInt();
            int nExtend1 = resultBuffer.readToInt(); 
            // Skips the other three extension ints, leaving the reader at offset 34 where the body
            // begins.
            resultBuffer.skipBytes(Protocol.PROTOCOL_EXTEND_LEN - 4);

            // Requires that the announced body fits inside the bytes given.
            if (datasize < 0 || datasize > bytesize - Protocol.PROTOCOL_HEAD_LEN)
            {
                return;
            }

            byte[] resultData = new byte[datasize];
            resultBuffer.readBytes(ref resultData);

            // For these commands, a packet whose nExtend1 differs from the current user ID is
            // dropped.
            if (cmd == 100 || cmd == 102 || cmd == 104 || cmd == 105)
            {
                if (nExtend1 != YZSingleton<YZUserInfo>.getInstance().getUID()) {
					return;
				}
            }
            string jsonStr = Encoding.UTF8.GetString(resultData, 0, resultData.Length);

            if(cmd != COMM_HEARTBEAN)
            {
                YZDebug.Log(cmd + "----" + jsonStr);
            }

            // This constructor parses the JSON, so a body that is not valid JSON throws and ends
            // in the catch below.
            Message msg = new Message(cmd, sid, jsonStr);
            
            lock (heartLock)
            {
                // Any valid packet counts as proof of life. heartBeat raises this to 0 on its
                // next tick and then sends nothing.
                nHeartBeat = -1;
            }
            handleCallback(msg);

        }
        catch (Exception ex)
        {
            write("数据异常:--->" + ex.Message);
        }

    }

    private void SendCallBack(IAsyncResult ar)
    {
        StateObject state = (StateObject)ar.AsyncState;
        Socket handler = state.worksocket;
        // A callback whose flag no longer matches nSendFlag returns without setting sendEvent, and
        // the send loop then waits out its 2 s timeout.
        if (state == null || nSendFlag != state.nFlag)
        {
            return;
        }
        if (handler != null && handler.Connected)
        {
            handler.EndSend(ar);
        }
        sendEvent.Set();
    }

    /// <summary>
    /// Adds platform, client, device, version, language and uid fields only when the caller has not
    /// supplied them, and it changes the caller's table in place. It returns the sid assigned to
    /// the queued message. Nothing is written to the socket here.
    /// </summary>
    public int send(int nCmdId, Hashtable data)
    {
        
        if (data == null) {
			data = new Hashtable();
		}
        YZUserInfo userInfo = YZSingleton<YZUserInfo>.getInstance();
		if(!data.ContainsKey("plat")){
			data.Add("plat",userInfo.getPlatID());
		}
		if(!data.ContainsKey("cid")){
			data.Add("cid",userInfo.getCID());
		}
		if(!data.ContainsKey("driverid")){
			data.Add("driverid",userInfo.getDriverid());
		}
		if(!data.ContainsKey("appversion")){
			data.Add("appversion",userInfo.getVersion());
		}
		if(!data.ContainsKey("lid")){
			data.Add("lid",userInfo.getLanguageID());
		}
        if(!data.ContainsKey("uid"))
        {
            data.Add("uid", userInfo.getUID());
		}
        string msgJson = mapToJson(data);
        Message msg = new Message(nCmdId, msgJson);
        if(nCmdId != COMM_HEARTBEAN)
        {
            // A payload containing a token is logged with a placeholder instead of the JSON.
            write("发送消息 cid->" + nCmdId + " data->" + (data.ContainsKey("token") ? "{token hidden}" : msgJson));
        }

       
        msgList.Add(msg);
        return msg.nSid;
    }

    void loopSendMessage()
    {
        bAbortSend = false;
        bSending = false;
	    nSendFlag = YZTools.getMSTimeStamp();
        // Messages queued before the send loop starts are discarded here.
        msgList.Clear();
	    while (!bAbortSend) {

		    Thread.Sleep(100);
		    if( socket==null || !socket.Connected || bSending)
				    continue;

		    if (msgList==null || msgList.Count == 0) {
			    continue;
		    }

		    bSending = true;
		    Message msg = (Message)msgList[0];
		    msgList.RemoveAt(0);
		    byte[] sendData = msg.getbytes();
            // The whole frame, header included, is gzipped before sending.
            sendData = ZipUtil.gzip(sendData);
            StateObject state = new StateObject();
            state.worksocket = socket;
            state.nFlag = nSendFlag;
            try
            {
                sendEvent.Reset();

                socket.BeginSend(sendData, 0, sendData.Length, SocketFlags.None,
                                                            new AsyncCallback(SendCallBack), state);
                // After at most 2 s the loop moves on, whether or not SendCallBack has fired.
                sendEvent.WaitOne(2000);
                if (bAbortSend)
                {
                    bSending = false;
                    bAbortSend = false;
                    return;
                }
            }catch(System.Exception ex)
            {
                write(ex.Message);
            }
            
            bSending = false;
	    }
        nSendFlag = 0;
        bAbortSend = false;
	    return;
    }

    void write(string msg)
    {
        YZDebug.Log(msg);
    }

    /// <summary>
    /// Turns every value into a JSON string through string concatenation, so uid 42 becomes
    /// "uid":"42". Values pass through filterChar; keys are used unchanged. An empty or null table
    /// yields an empty string, which becomes a zero-length body.
    /// </summary>
    public string mapToJson(Hashtable data)
    {
        if (data == null || data.Count <= 0)
        {
            return string.Empty;
        }
        StringBuilder builder = new StringBuilder("{");
        foreach (DictionaryEntry entry in data)
        {
            string key = entry.Key.ToString();
            object value = entry.Value;
            
            builder.Append("\"" + key + "\":\"" + filterChar(value + string.Empty) + "\",");
        }
        // Removes the trailing comma left after the last entry.
        builder.Remove(builder.Length - 1, 1);
        builder.Append("}");
        return builder.ToString();
    }

    // 过滤双引号
    string filterChar(string value){
		return YZTools.filterChar(value);
	}




    //心跳包
    void heartBeat()
    {
        // Sends nothing for the first 4 s. After that, each tick adds one to the counter. A tick
        // that reaches 0 means a packet arrived recently, and nothing is sent. Counts of 1 and 2
        // send a heartbeat. A count of 3 calls stop() and reports failure, so with no incoming
        // packets the link is dropped after about 12 s.
        Thread.Sleep(4000);
        int nMaxFailureTimes = 3;
        int nFailureTimes = nHeartBeat;
        while (!bAbortHeart)
        {
 
            lock (heartLock)
            {
                nHeartBeat ++;
                nFailureTimes = nHeartBeat;
            }
            if (nFailureTimes >= nMaxFailureTimes)
            {
                bAbortHeart = true;
                stop();
                YZEvent.pushEvent(103);
                break;
            }
            else
            {
                heartEvent.Reset();
                if (nFailureTimes != 0)
                {
                    send(COMM_HEARTBEAN, new Hashtable());
                }
                
                // stop() sets heartEvent, which cuts this 4 s wait short so the loop can see
                // bAbortHeart.
                heartEvent.WaitOne(4000);
            }
            
        }
    }

}
