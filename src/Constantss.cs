/*
 * Reads and writes the sound and music settings in PlayerPrefs, where a stored 0 or a missing key
 * means on and any other value means off.
 */
using UnityEngine;
using Tapjoy;

public static class Constantss {

    public static bool isSoundOn(){
        if (PlayerPrefs.GetInt ("sound", 0) == 0) {
			return true;
		} else {
			return  false;
		}
	}

	public static bool isMusicOn(){
		

		if (PlayerPrefs.GetInt ("music", 0) == 0) {
			
			return true;
		} else {
			return  false;
		}
	}
	
	//sound: 0=unmuted, 1=muted
	//music: 0=unmuted, 1=muted
	
	public static void setMusic(int val){
		PlayerPrefs.SetInt ("music", val);
	}
	
	public static void setSound(int val){
		PlayerPrefs.SetInt ("sound", val);
	}

}
