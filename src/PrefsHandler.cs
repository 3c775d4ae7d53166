/*
 * A lazily created single instance that exposes player progress values as properties stored in
 * PlayerPrefs under fixed keys. Each getter returns a default of 0 when the key is absent. Each
 * setter writes and then calls PlayerPrefs.Save immediately. Two setters do not simply store the
 * value: the unlocked-level count only grows, and the score setter adds to the stored total.
 */
using UnityEngine;
using System;

public class PrefsHandler {

	#region Default_Methods
	private static PrefsHandler _instance;

	#endregion Default_Methods

	#region RHS_Keys

	//Tutorial Level Played Key
	public string _tutorialLevelPlayed = "TutorialLevelPlayed"; 

	//Current Playing Chapter
	public string _currentPlayingChapter = "PlayingChapter"; 

	//Current Playing Stage
	public string _currentPlayingStage = "PlayingStage"; 

	#endregion RHS_Keys

	#region Local_Keys
	//Current Level Key
	private string 
	_currentLevelNoPrefKey = "CurrentLevelNo";

	//Current Player Index Key
	private string 
	_currentPlayerIndexPrefKey = "CurrentPlayerIndex";

	//Level Unlock Key
	private  string
	_levelsUnlockedPrefKey = "UnlockLevelsCount";

	//RateUs Keys
	private string 
	_rateUsPrefsKey = "RateUs";

   //Rate Us Counter Key
	private string
	_rateUsCounterPrefsKey = "RateUsCounter";

	//Player Current Score Key
	private string
	_playerScore = "PlayerCurrentScore";
	#endregion Local_Keys


	#region Public_Methods
	public static PrefsHandler GetInstance ()
	{
		if (_instance == null){ 
			// The instance is created on first call. It holds only key strings, so all state lives
			// in PlayerPrefs.
			_instance = new PrefsHandler ();
		}
		return _instance;
	}
	#endregion Public_Methods


	#region Level_Value_Methods
	//Current Level
	public int CURRENT_LEVEL_NO { 

		get {
			return PlayerPrefs.GetInt (_currentLevelNoPrefKey, 0);
		}

		set {
			PlayerPrefs.SetInt (_currentLevelNoPrefKey, value);
			PlayerPrefs.Save ();
		}
	}

	//Current Player Index
	public int CURRENT_PLAYER_INDEX { 
		
		get {
			return PlayerPrefs.GetInt (_currentPlayerIndexPrefKey, 0);
		}

		set {
			PlayerPrefs.SetInt (_currentPlayerIndexPrefKey, value);
			PlayerPrefs.Save ();
		}
	}

	//All Levels Unlocked
	public int UNLOCKED_LEVELS_COUNT{ 
		get {
			return PlayerPrefs.GetInt (_levelsUnlockedPrefKey, 0);
		}

		set {  
			// The count only increases. With 5 stored, setting 3 is ignored and setting 7 stores
			// 7.
			if (value > UNLOCKED_LEVELS_COUNT) {
				PlayerPrefs.SetInt (_levelsUnlockedPrefKey, value);
				PlayerPrefs.Save ();
			}
		}
	}

    //Is Rated
    public int IS_RATED {
      
        get {
            return PlayerPrefs.GetInt(_rateUsPrefsKey, 0);
        }

        set {
            PlayerPrefs.SetInt(_rateUsPrefsKey, value);
            PlayerPrefs.Save();
        }
    }

    //Rate Us Counter
    public int RATE_US_COUNTER {

        get {
            return PlayerPrefs.GetInt(_rateUsCounterPrefsKey, 0);
        }

        set {
            PlayerPrefs.SetInt(_rateUsCounterPrefsKey, value);
            PlayerPrefs.Save();
        }
    }

	//Player Current Score
	public int PLAYER_CURRENT_SCORE {
		get {
			return PlayerPrefs.GetInt(_playerScore, 0);
		}

		set {
			// The assigned value is added to the stored score: with 100 stored, setting 20 stores
			// 120. So "score = score + x" would double the total.
			PlayerPrefs.SetInt(_playerScore, value + PLAYER_CURRENT_SCORE);
			PlayerPrefs.Save();
		}
	}

	//Tutorial Level Played
	public int IS_TUTORAIL_LEVEL_PLAYED {
		get {
			return PlayerPrefs.GetInt(_tutorialLevelPlayed, 0);
		}

		set {
			PlayerPrefs.SetInt(_tutorialLevelPlayed, value);
			PlayerPrefs.Save();
		}
	}

	//Current Playing Chapter
	public int CURRENT_PLAYING_CHAPTER {
		get {
			return PlayerPrefs.GetInt(_currentPlayingChapter, 0);
		}

		set {
			PlayerPrefs.SetInt(_currentPlayingChapter, value);
			PlayerPrefs.Save();
		}
	}

	//Current Playing Stage
	public int CURRENT_PLAYING_STAGE {
		get {
			return PlayerPrefs.GetInt(_currentPlayingStage, 0);
		}

		set {
			PlayerPrefs.SetInt(_currentPlayingStage, value);
			PlayerPrefs.Save();
		}
	}
	#endregion Level_Value_Methods
}
