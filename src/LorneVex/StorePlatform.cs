namespace LorneVex{
	/// <summary>
	/// The store whose links AdsAnalyticsManager builds.
	/// </summary>
	public enum StorePlatform{
		Android,
		IOS
	}
}
