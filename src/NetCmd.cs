/// <summary>
/// Network command ids.
/// </summary>
public class NetCmd
{
	public const int kCreateRechargeOrder = Constant.COMM_CREATE_RECHARGE_ORDER;
}
