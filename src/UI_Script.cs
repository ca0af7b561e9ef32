using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UI_Script : MonoBehaviour 
{
	//объекты кнопки для выключения звука
	public GameObject volume_on;
	public GameObject volume_off;

	//плавный переход между сценами
	public Animator dark_level;
	public float replay_delay;

	//аудиоисточник для упарвления звуками (в данном случае ковровая дорожка)
	private bool mute;
	private AudioSource sound;

	// Use this for initialization
	void Start () 
	{
	
		sound = GetComponent<AudioSource> ();

		//инициализируем скрипт звука
		if (PlayerPrefs.HasKey ("Mute")) {
			if (PlayerPrefs.GetInt ("Mute") == 1) {
				mute = true;
			} else {
				mute = false;
			}
		} else {
			mute = false;
		}

		//в зависимости от того включен ли звук одна из кнопок скроется
		if (mute) {
			volume_on.SetActive (false);
		} else {
			volume_off.SetActive (false);
		}


	}
	
	// Update is called once per frame
	void Update () 
	{

		//управление звуком
		if (mute) {
			// The field is applied every frame, so a toggle takes effect on the next frame.
			sound.mute = true;
		} else {
			sound.mute = false;
		}

		
	}

	//выключатели звука
	public void volume_on_click()
	{
		volume_on.SetActive (false);
		volume_off.SetActive (true);
		mute = true;
		// "Mute" 1 here is read by Create_levels, Sound_on_off and Level_UIScript.
		PlayerPrefs.SetInt ("Mute", 1);

	}

	public void volume_off_click()
	{
		volume_on.SetActive(true);
		volume_off.SetActive(false);
		mute = false;
		PlayerPrefs.SetInt ("Mute", 0);
	}


	//кнопка старт
	public void start_game()
	{
		StartCoroutine (Go_To_Other_Scene (replay_delay, "Level_select"));
	}
	//кнопка выход
	public void exit_game()
	{
		Application.Quit ();
	}
	//кнопка участники
	public void options()
	{
		StartCoroutine (Go_To_Other_Scene (replay_delay, "Options"));
	}

	//плавный переход между сценами
	private IEnumerator Go_To_Other_Scene(float delay, string scene_name)
	{
		dark_level.SetBool ("Bool", true);
		yield return new WaitForSeconds (delay);
		
		// If the scene is not in the build, nothing loads and the fade stays on.
		if (Application.CanStreamedLevelBeLoaded (scene_name)) {
			Application.LoadLevel (scene_name);
		}
	}
}
