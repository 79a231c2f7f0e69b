using UnityEngine;

public class Level_Up : MonoBehaviour {

	// The levels that Enemy_Handling knows.
	public int Levels_In_Mission = 20;

	/// <summary>
	/// Unlocks the next level when the level won is the newest unlocked one of the newest mission;
	/// after the mission's last level, the next mission opens at its level 1.
	/// </summary>
	public void Unlock_The_Level () {

		GameController game = Singleton<GameController>.Instance;

		if (game.SelectedMission != game.getUnlockedMissions () || game.SelectedLevel != game.getUnlockedLevels ()) {
			return;
		}

		if (game.SelectedLevel < Levels_In_Mission) {
			game.setUnlockedLevels (game.SelectedLevel + 1);
		} else {
			game.setUnlockedMissions (game.SelectedMission + 1);
			game.setUnlockedLevels (1);
		}
	}
}
