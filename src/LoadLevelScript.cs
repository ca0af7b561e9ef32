using UnityEngine;
using System.Collections;

public class LoadLevelScript : MonoBehaviour 
{
	//плавный переход между сценами
	public Animator dark_level;
	/// <summary>
	/// This watches PlaneScript.loadlevel, which is set by a key press during the intro video.
	/// </summary>
	public float replay_delay;
	
	// Update is called once per frame
	void Update () 
	{	
		//если почти кончник картинки, переходим на другую сцену
		if( PlaneScript.loadlevel == true )
		{

			//картинка закончилась
			StartCoroutine (Go_To_Other_Scene (replay_delay, "Options_prev"));

		}
		
	}
	
	private IEnumerator Go_To_Other_Scene(float delay, string scene_name)
	{
		dark_level.SetBool ("Bool", true);
		yield return new WaitForSeconds (delay);

		// This loads with no check that the scene is in the build.
		Application.LoadLevel (scene_name);


	}
	
}
