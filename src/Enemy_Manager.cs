/*
 * Spawns a new enemy at most once every Spawn_Interval seconds. It is placed 0–19 units to the
 * side and 150 or 200 units ahead of the given position. Calls inside the interval only print.
 */
using UnityEngine;

public class Enemy_Manager : MonoBehaviour {
	
	public GameObject _New__Enemy;

	private float Last_Spawn_Time;

	private float Spawn_Interval = 3.0f;

	void Start () {
	
		Last_Spawn_Time = Time.time;

		// Pauses game time. Time.time does not advance while timeScale is 0, so spawn timing only
		// progresses once something else resumes time.
		Time.timeScale = 0;


	}

	void Update () {
	
	}

 	public void New_Enemy( Vector3 enim_position )
	{
		print( "new enemy should come");

		int x = Random.Range(0,20);

		if( Time.time > Last_Spawn_Time + Spawn_Interval )
		{
			Instantiate( _New__Enemy , new Vector3( enim_position.x + x , enim_position.y , enim_position.z + 150 ), Quaternion.identity );

			Last_Spawn_Time = Time.time;
		}
	}

	public void Send_New_Enemy( Vector3 enim_position )
	{
		print( "new enemy should come");
		
		int x = Random.Range(0,20);
		
		if( Time.time > Last_Spawn_Time + Spawn_Interval )
		{
			Instantiate( _New__Enemy , new Vector3( enim_position.x + x , enim_position.y , enim_position.z + 200 ), Quaternion.identity );
			
			Last_Spawn_Time = Time.time;
		}
	}
}
