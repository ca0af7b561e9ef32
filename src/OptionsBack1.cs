/*
 * Gives a button handler that starts the dark_level fade, waits replay_delay scaled seconds, then
 * loads Main_menu only if that scene can be loaded.
 */
using UnityEngine;
using System.Collections;

public class OptionsBack1 : MonoBehaviour 
{
	public Animator dark_level;
	public float replay_delay;

	public void main_menu()
	{
		StartCoroutine (Go_To_Other_Scene (replay_delay, "Main_menu"));
	}

	private IEnumerator Go_To_Other_Scene(float delay, string scene_name)
	{
		dark_level.SetBool ("Bool", true);
		yield return new WaitForSeconds (delay);
		
		if (Application.CanStreamedLevelBeLoaded (scene_name)) 
		{
			Application.LoadLevel(scene_name);
		}
	}
}
