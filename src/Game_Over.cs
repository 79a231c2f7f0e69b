/*
 * Die_With_Rocket logs a message and activates the rocket death ticker.
 */
using UnityEngine;

public class Game_Over : MonoBehaviour {

	//this is In game_over panel

	public GameObject Rocket_Die_Ticker;
	
	void Start () {
	
	}
	
	void Update () {
	
	}

	public void Die_With_Rocket()
	{
		print ("it is died with rocket");

		Rocket_Die_Ticker.SetActive(true);
	}
}
