/// <summary>
/// Number shows the count on the badge; kNormal shows the badge without a count.
/// </summary>
public enum NewTipsType
{
	kNormal,
	Number,
}

/// <summary>
/// Gives the count that a new-tips badge shows.
/// </summary>
public delegate long CheckFun();
