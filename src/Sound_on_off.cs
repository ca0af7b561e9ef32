/*
 * On start this mutes the object's AudioSource when the saved Mute preference is 1; a missing key
 * or any other value leaves it audible.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sound_on_off : MonoBehaviour 
{
	private AudioSource sound;

	void Start()
	{
		sound = GetComponent<AudioSource> ();
		if (PlayerPrefs.HasKey ("Mute")) {
			if(PlayerPrefs.GetInt("Mute") == 1)
			{
				sound.mute = true;
			}
			else
			{
				sound.mute = false;
			}
		} else {
			sound.mute = false;
		}
	}
}
