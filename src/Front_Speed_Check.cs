/*
 * When a Player-tagged collider enters this trigger, sends MoveFast up the parent hierarchy.
 * Objects without that receiver are ignored.
 */
using UnityEngine;

public class Front_Speed_Check : MonoBehaviour {

	
	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnTriggerEnter( Collider hit )
	{
		if( hit.tag == "Player" )
		{
			SendMessageUpwards("MoveFast", SendMessageOptions.DontRequireReceiver);

		}
	}

	void Disable_Colliders()
	{
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}
}
