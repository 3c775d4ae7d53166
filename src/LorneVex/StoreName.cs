namespace LorneVex{
	/// <summary>
	/// The publisher account whose more-apps link AdsAnalyticsManager opens.
	/// </summary>
	public enum StoreName{
		DSS,
		DTS,
		GU,
		KICK,
		VNG
	}
}
