namespace LorneVex{
	/// <summary>
	/// Loot bag rewards. LootBagManager picks one by casting a random index below the member count,
	/// so the members run from 0 without gaps.
	/// </summary>
	public enum eRewardTypes{
		WeaponParts,
		Boosts,
		Silver
	}
}
