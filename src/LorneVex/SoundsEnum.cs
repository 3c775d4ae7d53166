namespace LorneVex{
	/// <summary>
	/// Names of the game's sounds; SoundManager plays the clip whose name is the member's
	/// ToString().
	/// </summary>
	public enum SoundsEnum{
		Button,
		LevelComplete,
		LevelFail
	}
}
