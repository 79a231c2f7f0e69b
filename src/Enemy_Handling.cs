/*
 * Reads the selected level at start and enables extra enemy bikes. Levels 6–9 get Bike_2, 11–14
 * get Bikes 2–3 and 15–20 get all three. Level 10 and any level outside these ranges enable none.
 */
using UnityEngine;

public class Enemy_Handling : MonoBehaviour {
	
	public int Level;

	public GameObject Bike_2;

	public GameObject Bike_3;

	public GameObject Bike_4;

	void Start () {
	
		Level = Singleton<GameController>.Instance.SelectedLevel;

		if( Level > 5 && Level < 10 )
		{
			Bike_2.SetActive(true);
		}

		if( Level > 10 && Level <15 )
		{
			Bike_2.SetActive(true);
			Bike_3.SetActive(true);
		}

		if( Level >= 15 && Level <= 20 )
		{
			Bike_2.SetActive(true);
			Bike_3.SetActive(true);
			Bike_4.SetActive(true);
		}
	
	}

	void Update () {
	
	}
}
