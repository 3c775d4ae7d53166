using System.Collections.Generic;

namespace LorneVex{
	/// <summary>
	/// Values shared by the menu and gameplay managers.
	/// </summary>
	public static class GameConstants{

		/// <summary>
		/// One-shot flag: set by the level's next button, cleared by the main menu, which then
		/// opens in chapter and stage selection.
		/// </summary>
		public static bool TO_NEXT_LEVEL = false;

		/// <summary>
		/// Seconds a fade panel takes; result screens wait this long plus one second.
		/// </summary>
		public const float FADE_IN_OUT_TIME = 1f;

		/// <summary>
		/// Levels in a chapter, one per stage. Levels count from 0, so the last is LEVELS_COUNT - 1.
		/// </summary>
		public const int LEVELS_COUNT = 5;

		/// <summary>
		/// PlayerPrefs keys set to 1 after a level is completed. None are named yet.
		/// </summary>
		public static List<string> prefNames = new List<string> ();
	}
}
