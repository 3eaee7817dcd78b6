/*
 * Holds the button keys and the login-flow status and error messages shown to the player.
 */
using UnityEngine;

public class YZString
{
	/// <summary>
	/// Button entries are lowercase keys, not the display text used by the messages below.
	/// </summary>
	public  const string STR_BUTTON_RETRY	  = "retry";
	public  const string STR_BUTTON_OK		  = "ok";
	public  const string STR_BUTTON_CANCEL		  = "cancel";

	public  const string STR_LOGIN_INITING_USER_INFO = "正在初始化玩家信息...";
	public  const string STR_LOGIN_ENTERING = "正在進入中...";

	public  const string STR_LOGIN_VERSION_WAS_FORBIDDEN_LOGIN = "您的版本被禁止登錄!";

	public  const string STR_LOGIN_INITING_USER_INFO_ERROR = "初始化玩家信息失敗!";
	
	public  const string STR_LOGIN_EXTRACTING = "正在提取文件";
	/// <summary>
	/// The {0} placeholder here and in STR_LOGIN_UPDATE_PROGRESS is followed by a literal %, so the
	/// filled-in value must be the bare number: 42 gives "正在解壓文件  42%".
	/// </summary>
	public  const string STR_LOGIN_UNZIPING = "正在解壓文件  {0}%";
	public  const string STR_LOGIN_CHECKING = "正在校對文件";
	public  const string STR_LOGIN_UPDATE_FAILED = "更新文件失敗";
	public  const string STR_LOGIN_UPDATE_PROGRESS = "正在更新資源   {0}%";
	public  const string STR_LOGIN_SERVER_MAINTENANCING = "服務器處於維護狀態中,請稍候重試!";
	public  const string STR_LOGIN_DOMAIN_ERROR = "當前網絡狀態較差，請檢查您的網絡設置後重試!";
	
	
	public  const string STR_LOGIN_CHECKING_SERVER = "正在檢測服務器";
}
