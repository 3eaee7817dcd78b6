/// <summary>
/// Event ids of the login scene. Some are the same event under the name its pusher uses.
/// </summary>
public class YZGlobalEventTypes
{
	public const int kOpenLoginScene = 3001;
	public const int kCloseLoginWidget = 3002;
	public const int kLoginSuccess = EventType.kLoginSucceed;
	public const int kCheckDomainSuccess = 3003;
	public const int kCheckDomainFailed = 3004;
	public const int kNoNeedForceUpgrade = EventType.kForceUpgradeSucceed;
	// SocketClient pushes 104 when connected.
	public const int kConnectClientSocketSuccess = 104;
	public const int kServerBeenClosed = 3005;
	public const int kSetProgress = 3006;
	public const int kDownLoadFailed = EventID.EV_REQUEST_ERROR;
}
