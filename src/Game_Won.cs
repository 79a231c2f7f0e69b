/*
 * Shows the win panel and ends the in-game GUI's run, then unlocks the next level. It also shows
 * the run's stats and rewards and credits the winnings to the saved coins. The payout is twice
 * Game_Cash plus InGameGUI.final_cash. For example, 1000 coins, Game_Cash 500 and final_cash 300
 * save 2300. cashier entries 0 to 3 are the per-stat rewards shown beside distance, close calls,
 * high speed and opposite lane.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Won : MonoBehaviour {

	public GameObject Game_Won_Panel;

	public GameObject In_Game_GUI;

	public GameObject Unlock_Level;
	
	public GameObject levelClearPanel;


	public UILabel Show_Winning_Price; 

	public UILabel Reward_Winning_Price;

	public UILabel Total_Distance;

	public UILabel Close_Calls_Distance;

	public UILabel	High_Speed_Distance;

	public UILabel	Opposite_Lane_Distance;

	public UILabel	Reward_Total_Distance;

	public UILabel	Reward_Close_Calls;

	public UILabel	Reward_High_Speed;

	public UILabel	Reward_Opposite_lane;

	public UILabel	Reward_Show_Total;

	public Text ref_finalPts;

	void Start () {
	
	}
	
	void Update () {
	
	}
	

	public void LevelClear()
	{
		levelClearPanel.SetActive(true);
	}

	public void Show()
	{
		// With no saved key, GetInt returns 0.
		int TotalCoins = PlayerPrefs.GetInt("TotalCoins");
		
		Game_Won_Panel.SetActive(true);
		
		In_Game_GUI.GetComponent<InGameGUI>().call_game_end();
		
		Unlock_Level.GetComponent<Level_Up>().Unlock_The_Level();
		
		Show_Winning_Price.text = "$"+ Singleton<GameController>.Instance.Game_Cash*2;
		
		Total_Distance.text = ""+ In_Game_GUI.GetComponent<InGameGUI>().distance_travelled;
		
		Close_Calls_Distance.text = ""+ In_Game_GUI.GetComponent<InGameGUI>().close_overtakes;
		
		High_Speed_Distance.text = ""+ In_Game_GUI.GetComponent<InGameGUI>().hs_dis_travelled;
		
		Opposite_Lane_Distance.text = ""+ In_Game_GUI.GetComponent<InGameGUI>().op_dir_dis;
		
		Reward_Winning_Price.text = "$ "+ Singleton<GameController>.Instance.Game_Cash*2;
		
		Reward_Total_Distance.text = "$ "+ In_Game_GUI.GetComponent<InGameGUI>().cashier[0];
		
		Reward_Close_Calls.text = "$ "+ In_Game_GUI.GetComponent<InGameGUI>().cashier[1];
		
		Reward_High_Speed.text = "$ "+ In_Game_GUI.GetComponent<InGameGUI>().cashier[2];
		
		Reward_Opposite_lane.text = "$ "+ In_Game_GUI.GetComponent<InGameGUI>().cashier[3];
		
		Reward_Show_Total.text = "$ "+ (In_Game_GUI.GetComponent<InGameGUI>().final_cash + (Singleton<GameController>.Instance.Game_Cash*2));
		
		PlayerPrefs.SetInt( "TotalCoins",TotalCoins + (Singleton<GameController>.Instance.Game_Cash*2) + In_Game_GUI.GetComponent<InGameGUI>().final_cash);

		ref_finalPts.text = (TotalCoins + (Singleton<GameController>.Instance.Game_Cash*2) + In_Game_GUI.GetComponent<InGameGUI>().final_cash).ToString();
		
		// Deactivated last, after every value has been read from its InGameGUI.
		In_Game_GUI.SetActive(false);
	}
}
