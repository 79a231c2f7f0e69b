using UnityEngine;

public class Enemy_Bike_AI : MonoBehaviour {

	public bool Not_To_Use;

	public bool Now_Calculate_Distance;

	public float Enim_Racing_Speed = 20;

	// Caps Enim_Racing_Speed, so a faster player can pull away from Find_Distance's catch-up.
	public float Top_Speed = 30;

	public float Boost = 5;

	void Update () {

		transform.position += new Vector3 (0, 0, System.Math.Min (Enim_Racing_Speed, Top_Speed) * Time.deltaTime);
	}

	// Sent up by Front_Speed_Check when the player enters the front trigger.
	void MoveFast () {

		Enim_Racing_Speed += Boost;
	}
}
