/*
 * Runs the mission-selection screen. Awake turns on the entries of missions beyond
 * GameController's unlocked count and turns off the rest, and OnEnable shows the stored coin
 * total. Start saves MissionRoot's position so that OnDisable can restore it and report the closed
 * screen to UIScreensHandler. Clicking an open mission stores its id in GameController and shows
 * the mode panel, and choosing a mode sets the game mode and switches to screen 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionSelectionUI : MonoBehaviour {

	public GameObject[] missions;
	public GameObject ref_ModeSelection;
	public Transform MissionRoot;
	public Text coins;
	private int currentCoins;
	private Vector3 startPos;

	/// <summary>
	/// Awake runs once per object, so later unlocks do not change the mission entries while this
	/// object lives.
	/// </summary>
	void Awake(){
		SetMissions ();
	}

	void OnEnable(){
		currentCoins = PlayerPrefs.GetInt ("TotalCoins", 0);
		coins.text = "" + currentCoins;
		print ("Current coins are : " + currentCoins);
	}

	void Start(){
		startPos = MissionRoot.localPosition;

	}

	void OnDisable(){
		MissionRoot.localPosition = startPos;
		UIScreensHandler UISh = FindObjectOfType<UIScreensHandler>();
		if(UISh != null)
		{
			UISh.MissionDisabled();
		}
	}

	void SetMissions(){
		int unlockedMissions = Singleton<GameController>.Instance.getUnlockedMissions ();
		

		for (int i=0; i<missions.Length; i++) {
			if(i < unlockedMissions){
				missions[i].SetActive(false);
			}
			else{
				missions[i].SetActive(true);
			}
		}

		PlayerPrefs.SetInt ("track_locked1", 1);
		PlayerPrefs.SetInt ("track_locked2", 1);

	}
	
	// ----------------- button actions ---------------

	public void MissionBtnsClicked(string action){		
		switch(action){
		case "Back":
			Singleton<GameController>.Instance.soundController.PlayButtonClick();
			FindObjectOfType<UIScreensHandler>().setScreen (0);
		break;

		default : 
		break;
		}
	}

    public void MissionClicked(int id)
    {
       int unlockedMission = Singleton<GameController>.Instance.getUnlockedMissions();
        // Ids are compared directly with the unlocked count, so with 2 unlocked, ids 1 and 2 pass
        // and 3 is refused before any sound plays.
        if (id > unlockedMission)
        {
            Debug.Log("Sorry Misssion Closed");
            return;
        }

        Singleton<GameController>.Instance.soundController.PlayButtonClick();

        Singleton<GameController>.Instance.SelectedMission = id;
        ref_ModeSelection.SetActive(true);
	}

	public void MissionModeClicked(int id){
		Singleton<GameController>.Instance.soundController.PlayButtonClick();

		FindObjectOfType<UIScreensHandler> ().setScreen (2);

		// Ids other than 0 and 1 leave the mode unchanged, even though the screen switch above has
		// already happened.
		switch (id) {
		case 0:
			Singleton<GameController>.Instance.SetGameMode (mode.Classic);
			break;

		case 1:
			Singleton<GameController>.Instance.SetGameMode (mode.Time_Trail);
			break;

			default : break;
		}
	}

	public void diableModePanel(){
		Singleton<GameController>.Instance.soundController.PlayButtonClick();

		ref_ModeSelection.SetActive(false);
	}

	public void OpenStore()
	{
		UIScreensHandler UISh = FindObjectOfType<UIScreensHandler>();
		if(UISh != null)
		{
			
			UISh.setScreen(6);
			UISh.OpenCashPanel("Mission");
		}
	}
}
