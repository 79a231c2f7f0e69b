using UnityEngine;

public class UIScreensHandler : MonoBehaviour {

	// 0 main menu, 1 missions, 2 levels, 6 store, 8 rival search.
	public GameObject[] screens;

	// The store's cash panel.
	public GameObject cashPanel;

	public void setScreen (int id) {
		for (int i = 0; i < screens.Length; i++) {
			screens[i].SetActive (i == id);
		}
	}

	public void OpenCashPanel (string from) {
		cashPanel.SetActive (true);
		print ("Cash panel opened from " + from);
	}

	public void MissionDisabled () {
		print ("Mission screen closed");
	}

	public void LevelDisabled () {
		print ("Level screen closed");
	}
}
