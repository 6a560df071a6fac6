/// <summary>
/// Purchase outcomes as integers: purchased 0, canceled 1, refunded 2.
/// </summary>
public enum GooglePurchaseState
{
	PURCHASED = 0,
	CANCELED = 1,
	REFUNDED = 2
}
