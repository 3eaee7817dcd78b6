public enum SDKCommand
{
	kCheckForceUpgrade = 800,
	/// <summary>
	/// kCheckAutoLogin is 0, so an unset SDKCommand reads as an auto-login check.
	/// </summary>
	kCheckAutoLogin = 0,
	kLogin = 1,
	kLoginCallback = 100,
	kFlushUI = 1200,
	kFlushUIFinished = 12,
	kExecuteRecharge = 1300,
}

/// <summary>
/// The SDK data types, given to Lua by SDKDataTypeWrap. kReady, kLogin, kLoginCallback and
/// kNoUpdateApkCallback keep the numbers the wrap gave them; the others follow on.
/// </summary>
public enum SDKDataType
{
	kReady = 0,
	kLogin = 1,
	kLoginCallback = 100,
	kShare,
	kShareCallback,
	kOpenWifiSetting,
	kChangeUserIcon,
	kChangeUserIconCallback,
	kSwitchAccount,
	kInviteFriend,
	kInviteFriendCallback,
	kPlayAd,
	kPlayAdCallback,
	kNoUpdateApkCallback = 800,
	kGenerateInfo,
	kCopyText,
	kInviteCodeCallback,
}
