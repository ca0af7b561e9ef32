/*
 * Leaves this scene for Main_menu once any key is held: it starts the fade, waits replay_delay
 * scaled seconds, then loads the scene if it can be loaded.
 */
using UnityEngine;
using System.Collections;

public class LoadMainMenu : MonoBehaviour 
{
	public Animator dark_level;
	public float replay_delay;

	// Update is called once per frame
	void Update () 
	{
		//проверяем на нажатие любой кнопки

		if (Input.anyKey) 
		{
			StartCoroutine (Go_To_Other_Scene (replay_delay, "Main_menu"));
		}
		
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
