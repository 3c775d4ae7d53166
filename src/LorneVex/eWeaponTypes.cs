namespace LorneVex{
	/// <summary>
	/// Weapon kinds that NPCHealthHandler reports with a kill; MiniGun and RocketLauncher have their
	/// own kill counters.
	/// </summary>
	public enum eWeaponTypes{
		MiniGun,
		RocketLauncher
	}
}
