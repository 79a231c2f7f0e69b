/*
 * Drives the level-selection screen. Start reads the coin total and asks GameController how many
 * levels of the selected mission are open. It then turns each stagesArray entry off for an open
 * level and on for a locked one. LevelClicked stores the chosen level in GameController, marks it
 * through the first child of its parent, and fills the reward panel. The start, back and store
 * buttons switch screens through UIScreensHandler, and OnDisable tells it that this screen closed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelSelectionUI : MonoBehaviour
{
    public GameObject[] stagesArray;
    public Text coins;
    public Text RewardText, ShipsText, HeliText;
    private int currentCoins;
    public List<int> LevelsReward;
    public GameObject RewardPanel;
    public GameObject LevelUp;
    public GameObject LevelFail;
    public List<int> ShipsInLevel;
    public List<int> HeliInLevel;
    /// <summary>
    /// Stays 1 until Start replaces it, and LevelClicked checks clicks against it.
    /// </summary>
    int unlockedLevels = 1;


    void Start()
    {
        currentCoins = PlayerPrefs.GetInt("TotalCoins", 0);

        coins.text = "" + currentCoins;
        Time.timeScale = 1;
        // if the selected mission is below the unlocked mission count, the player has done all its levels, so unlock them all
        if (Singleton<GameController>.Instance.SelectedMission < Singleton<GameController>.Instance.getUnlockedMissions())
        {
            // 100 stands for every level being open, so every stagesArray entry with an index
            // below 100 is shown as unlocked.
            unlockedLevels = 100;
        }
        else
            unlockedLevels = Singleton<GameController>.Instance.getUnlockedLevels();


        StartCoroutine(InstantiateStages());
    }

    void OnEnable()
    {

    }


    void OnDisable()
    {
        UIScreensHandler UISh = FindObjectOfType<UIScreensHandler>();
        if (UISh != null)
        {
            UISh.LevelDisabled();
        }
    }

    IEnumerator InstantiateStages()
    {
        Debug.Log("unlocked stages " + unlockedLevels);
        for (int i = 0; i < stagesArray.Length; i++)
        {
            // Level numbers start at 1 and indices at 0, so with unlockedLevels 3 the entries 0 to
            // 2 (levels 1 to 3) are turned off and the rest stay on.
            if (i < unlockedLevels)
            {
                stagesArray[i].SetActive(false);
            }
            else
            {
                stagesArray[i].SetActive(true);
            }
        }

        yield return new WaitForSeconds(.2f);
    }



    public void LevelClicked(int lvlNumb)
    {
        Debug.Log(lvlNumb);


        Debug.Log("unlockedStages " + unlockedLevels);
        // With unlockedLevels 3, levels 1 to 3 pass and level 4 returns here, leaving
        // SelectedLevel and the panel unchanged.
        if (lvlNumb > unlockedLevels)
        { return; }

        Singleton<GameController>.Instance.SelectedLevel = lvlNumb;

        // Every marker is cleared first, so only the clicked stage stays marked.
        for (int k = 0; k < stagesArray.Length; k++)
        {
            stagesArray[k].transform.parent.GetChild(0).gameObject.SetActive(false);
        }

        stagesArray[lvlNumb - 1].transform.parent.GetChild(0).gameObject.SetActive(true);
        RewardPanel.SetActive(true);
        // LevelsReward is indexed by the level number minus one, so it needs an entry for each
        // clickable level.
        RewardText.text = "" + LevelsReward[lvlNumb - 1];
        ShipsText.text = "Defeat your opponent within time";
    }


    public void startClicked()
    {
        Singleton<GameController>.Instance.soundController.PlayButtonClick();

        FindObjectOfType<UIScreensHandler>().setScreen(8);
        Resources.UnloadUnusedAssets();
    }

    public void BackClicked()
    {
        Singleton<GameController>.Instance.soundController.PlayButtonClick();

        FindObjectOfType<UIScreensHandler>().setScreen(1);

        int i = Singleton<GameController>.Instance.SelectedLevel;
        RewardPanel.SetActive(false);
        // SelectedLevel 0 means no level was picked, and 0 minus 1 would index -1, so the marker
        // clearing is skipped.
        if (i == 0)
        { }
        else
        {
            stagesArray[Singleton<GameController>.Instance.SelectedLevel - 1].transform.parent.GetChild(0).gameObject.SetActive(false);
            for (int j = 0; j < stagesArray.Length; j++)
            {
                stagesArray[j].transform.parent.GetChild(0).gameObject.SetActive(false);
            }



        }

    }

    public void OpenStore()
    {
        UIScreensHandler UISh = FindObjectOfType<UIScreensHandler>();
        if (UISh != null)
        {

            UISh.setScreen(6);
            // The string tells the cash panel which screen opened it.
            UISh.OpenCashPanel("Level");
        }
    }

    public void OpenLevelCompletepanel()
    {
        LevelUp.SetActive(true);
    }
}
