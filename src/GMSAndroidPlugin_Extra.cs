//GOOGLE PLAY GAME SERVICES
public enum GooglePurchaseState {
	/// <summary>
	/// No explicit values, so PURCHASED is 0, CANCELED 1 and REFUNDED 2.
	/// </summary>
	PURCHASED,
	CANCELED,
	REFUNDED
}

public enum GoogleGender
{
	Unknown = 0,
	Male = 1,
	Female = 2
}
