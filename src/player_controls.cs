/*
 * Moves the player forward at a speed driven by the Vertical axis and sideways by Horizontal; a
 * win or game over stops it.
 */
using UnityEngine;

public class player_controls : MonoBehaviour {

	public float player_speed;

	public float Top_Speed = 40;

	public float Acceleration = 10;

	public float Steering_Speed = 5;

	void Update () {

		// At axis 1 and 0.05 s frames, speed gains 0.5 a frame, capped at 40.
		player_speed = System.Math.Clamp (player_speed + Input.GetAxis ("Vertical") * Acceleration * Time.deltaTime, 0, Top_Speed);

		transform.position += new Vector3 (Input.GetAxis ("Horizontal") * Steering_Speed, 0, player_speed) * Time.deltaTime;
	}

	// Game over: the player stops and its control ends.
	void Change_Win () {

		player_speed = 0;
		enabled = false;
	}

	void PlayWinAnimation () {

		enabled = false;
		GetComponent<Animation> ().Play ("Win");
	}
}
