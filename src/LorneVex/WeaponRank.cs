namespace LorneVex{
	/// <summary>
	/// A weapon's rank, kept on each weapon's data. The game's code names no rank, so every weapon
	/// holds the default value 0.
	/// </summary>
	public enum WeaponRank{
	}
}
