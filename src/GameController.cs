using UnityEngine;

public enum mode { Classic, Time_Trail }

public class GameController : MonoBehaviour {

	public int SelectedMission;

	// 1-based; 0 means no level was picked.
	public int SelectedLevel;

	// The entry fee paid for the race now run.
	public int Game_Cash;

	public SoundController soundController;

	public mode gameMode;

	void Awake () {
		// Kept across scenes, since the race reads what the menus chose.
		DontDestroyOnLoad (gameObject);
	}

	public void SetGameMode (mode m) {
		gameMode = m;
	}

	public int getUnlockedMissions () {
		return PlayerPrefs.GetInt ("UnlockedMissions", 1);
	}

	public void setUnlockedMissions (int val) {
		PlayerPrefs.SetInt ("UnlockedMissions", val);
	}

	public int getUnlockedLevels () {
		return PlayerPrefs.GetInt ("UnlockedLevels", 1);
	}

	public void setUnlockedLevels (int val) {
		PlayerPrefs.SetInt ("UnlockedLevels", val);
	}
}
