/// <summary>
/// Event ids raised by the SDK bridge.
/// </summary>
public class EventType
{
	public const int kForceUpgradeSucceed = 2001;	// 无需强制更新
	public const int kLoginSucceed = 2002;			// SDK登录成功
}
