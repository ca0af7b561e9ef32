/*
 * Each frame sets this AudioSource's volume to 0.25 while keyPress.pause is set and 0.5 otherwise,
 * and mutes it with keyPress.mute.
 */
using UnityEngine;

public class back_pause_mute : MonoBehaviour {

	AudioSource sound;

	void Start () {
		sound = GetComponent<AudioSource> ();
	}


	void Update () {
		if (keyPress.pause) {
			sound.volume = 0.25f;
		} else {
			sound.volume = 0.5f;
		}

		if (keyPress.mute) {
			sound.mute = true;
		} else {
			sound.mute = false;
		}
	}
}
