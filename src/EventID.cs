/// <summary>
/// Event ids raised by the download and language code.
/// </summary>
public class EventID
{
	public const int EV_REQUEST_ERROR = 1001;		// 下载请求失败
	public const int EV_LANGUAGE_CHANGE = 1002;		// 语言改变
}
