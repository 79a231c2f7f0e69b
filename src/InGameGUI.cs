using System.Collections.Generic;
using UnityEngine;

public class InGameGUI : MonoBehaviour {

	public GameObject Player;

	public GameObject Game_Over_Panel;

	public float High_Speed = 35;

	// A rival passed with a side gap below this is a close overtake.
	public float Close_Call_Width = 3;

	// Cash per metre travelled, per close overtake, per metre at high speed, per metre in the
	// opposite lane.
	public int[] Rates = { 1, 50, 2, 3 };

	public int distance_travelled, hs_dis_travelled, op_dir_dis, close_overtakes;

	public int[] cashier = new int[4];

	public int final_cash;

	private float distance, high_speed_distance, opposite_distance, last_z;

	private bool ended;

	private HashSet<GameObject> Bikes_Ahead = new HashSet<GameObject> ();

	void Start () {

		last_z = Player.transform.position.z;
	}

	void Update () {

		if (ended) {
			return;
		}

		Vector3 p = Player.transform.position;
		float moved = p.z - last_z;
		last_z = p.z;

		distance += moved;
		if (Player.GetComponent<player_controls> ().player_speed >= High_Speed) {
			high_speed_distance += moved;
		}
		if (p.x < 0) {
			opposite_distance += moved;
		}
		distance_travelled = (int)distance;
		hs_dis_travelled = (int)high_speed_distance;
		op_dir_dis = (int)opposite_distance;

		foreach (GameObject bike in GameObject.FindGameObjectsWithTag ("Enemy")) {
			Vector3 b = bike.transform.position;
			if (b.z > p.z) {
				Bikes_Ahead.Add (bike);
			} else if (Bikes_Ahead.Remove (bike) && System.Math.Abs (b.x - p.x) < Close_Call_Width) {
				close_overtakes++;
			}
		}
	}

	// The race's start button: Enemy_Manager starts the scene frozen.
	public void Start_Race () {

		Time.timeScale = 1;
	}

	public void call_game_end () {

		ended = true;
		int[] stats = { distance_travelled, close_overtakes, hs_dis_travelled, op_dir_dis };
		final_cash = 0;
		for (int i = 0; i < stats.Length; i++) {
			cashier[i] = stats[i] * Rates[i];
			final_cash += cashier[i];
		}
	}

	public void Game_Over () {

		call_game_end ();
		Game_Over_Panel.SetActive (true);
	}
}
