/*
 * Plays the click and cash clips once each through the object's AudioSource, only while
 * Constantss.isSoundOn() is true.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioClip buttonClick;

	public AudioClip cashClip;

	public void PlayButtonClick () {
		Play (buttonClick);
	}

	public void cashCollection () {
		Play (cashClip);
	}

	void Play (AudioClip clip) {
		if (Constantss.isSoundOn ()) {
			GetComponent<AudioSource> ().PlayOneShot (clip);
		}
	}
}
