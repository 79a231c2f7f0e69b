/*
 * Records the z position of every Enemy-tagged object at start into Positions. That array is not
 * allocated here, so it must already hold at least that many entries. Update calls
 * Distance_From_Bikes every frame.
 */
using UnityEngine;

public class Find_Distance_For_Multi_Player : MonoBehaviour {

	public GameObject[] Bikers;

	private int Biker_Count;

	public float[] Positions;

	void Start () {
	
		Bikers = GameObject.FindGameObjectsWithTag("Enemy");

		Biker_Count = Bikers.Length;

		for( int a = 0; a < Biker_Count; a++ )
		{
			Positions[a] = Bikers[a].transform.position.z;

			print( "Here Is : Enemy["+ a +"] Position Is: "+ Positions[a] ); 

		}

	
	}

	void Update () {

		Distance_From_Bikes();
	}

	public void Distance_From_Bikes()
	{
		for( int a = 0; a < Biker_Count; a++ )
		{
		}
	}
}
