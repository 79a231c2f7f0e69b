/*
 * Runs an opponent search each time the screen is enabled. Every 0.1 s the screen shows the next
 * face and name, stopping at a random index. It then reveals the entry fees and the prize and
 * shows the Play button. playClicked takes the fee from the saved TotalCoins and loads the
 * GamePlay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EnemySelection : MonoBehaviour
{
    /// <summary>
    /// Not reset in OnEnable, so a later search starts where the last one stopped and may wrap past
    /// 0 before it reaches rand.
    /// </summary>
    int index = 0;
    int rand;
    public GameObject[] ref_particles;
    public Image ref_enemy;
    public Text ref_enemyName;
    public Text ref_entryFeesEnemy;
    public Text ref_entryFeesPlayer;
    public Text ref_winingPrice;
    public Text totalCoins;
	/// <summary>
	/// Indexed by GameController.SelectedLevel, so it needs an entry for every level that can be
	/// selected.
	/// </summary>
	public int[] entryLevelsCash;
	/// <summary>
	/// Read with the same index as Names, so it needs at least as many entries as Names.
	/// </summary>
	public Sprite[] Faces;
    public Image ref_loading;
    public GameObject ref_play;
    public string[] Names = {"JOHN", "MICK", "JAMES", "DAVID", "PAUL", "JEFF", "MARK", "KEVIN","JASON", "EDWARD",
        "MIA","LEO","HARRY","ISAAC","FINLEY","THEO","TOBY","LUCA", "KAI","SETH"};
    void OnEnable () {

		Singleton<GameController>.Instance.soundController.cashCollection();
        totalCoins.text = PlayerPrefs.GetInt("TotalCoins", 0).ToString();
        ref_loading.enabled = true;
        ref_play.SetActive(false);
        // The upper bound is exclusive, so with 20 names this gives 10 to 19. A first search
        // starting at 0 shows 11 to 20 faces, about 1.1 to 2 seconds.
        rand = Random.Range(10, Names.Length);
        InvokeRepeating("searchPlayer", 0f, 0.1f);
		ref_entryFeesPlayer.text = entryLevelsCash[Singleton<GameController>.Instance.SelectedLevel].ToString();
	}

    void Start()
    {

	}

    void Update()
    {

    }

    public void disableMe()
    {
		Singleton<GameController>.Instance.soundController.PlayButtonClick();
		FindObjectOfType<UIScreensHandler>().setScreen(2);
        gameObject.SetActive(false);
    }

    public void searchPlayer()
    {
		ref_enemy.sprite = Faces[index];
		ref_enemyName.text = Names[index];
        showparticles(true);
        // The face at rand stays on screen. The buttons appear 0.4 s later, once the particles are
        // turned off.
        if (index == rand)
        {
			CancelInvoke("searchPlayer");
            Invoke("enableBtns", 0.4f);
        }

        index++;
        if (index >= Names.Length)
        {
            index = 0;
        }
    }

    void showparticles(bool value)
    {
        foreach (GameObject go in ref_particles)
        {
            go.SetActive(value);
        }
    }

    void enableBtns()
    {
        showparticles(false);
		ref_entryFeesEnemy.text = entryLevelsCash[Singleton<GameController>.Instance.SelectedLevel].ToString();
		// The prize is double the fee. For example, a fee of 500 shows 1000, matching the
		// Game_Cash*2 payout in Game_Won.
		ref_winingPrice.text = (entryLevelsCash[Singleton<GameController>.Instance.SelectedLevel] *2).ToString();
		ref_loading.enabled = false;
        ref_play.SetActive(true);
    }

    /// <summary>
    /// The Play button: pays the entry fee and starts the race.
    /// </summary>
    public void playClicked()
    {
        int fee = entryLevelsCash[Singleton<GameController>.Instance.SelectedLevel];
        int TotalCoins = PlayerPrefs.GetInt("TotalCoins", 0);
        // With too few coins nothing changes: no click sound, no deduction and no scene load.
        if (TotalCoins < fee)
        {
            print("Not enough coins to play");
            return;
        }
        Singleton<GameController>.Instance.soundController.PlayButtonClick();
        PlayerPrefs.SetInt("TotalCoins", TotalCoins - fee);
        // Game_Won later doubles this value to work out the winnings.
        Singleton<GameController>.Instance.Game_Cash = fee;
        SceneManager.LoadScene("GamePlay");
    }
}
