/*
 * Each frame pauses or resumes this AudioSource and sets its mute from keyPress.pause and
 * keyPress.mute.
 */
using UnityEngine;

public class Sound_Pause_Mute : MonoBehaviour {

	AudioSource sound;

	void Start () {
		sound = GetComponent<AudioSource> ();
	}


	void Update () {
		if (keyPress.pause) {
			sound.Pause ();
		} else {
			sound.UnPause ();
		}
			
		if (keyPress.mute) {
			sound.mute = true;
		} else {
			sound.mute = false;
		}
	}
}
