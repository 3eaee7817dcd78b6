/// <summary>
/// Receives each message that the socket client reads.
/// </summary>
public delegate void NETWORK_DATA_DELEGATE(Message msg);
