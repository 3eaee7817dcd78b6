/// <summary>
/// Number shows the count on the badge; kNormal shows nothing.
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
