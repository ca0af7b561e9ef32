/*
 * Runs the in-level HUD and pause menu. Each unpaused frame it restarts the level after the
 * character dies, draws the rocket count from digit sprites, lights the bomb icon after Space is
 * pressed, and counts down the static flare_timer that other scripts read to sync their flashes.
 * Pausing sets Time.timeScale to 0, so the pause flare loop and scene-change delays wait on real
 * time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level_UIScript : MonoBehaviour
{
	/// <summary>
	/// Shared countdown that wraps back to flare_time on reaching zero; readers flash while it is
	/// at or below 0.1.
	/// </summary>
	public static float flare_timer;
	public float flare_time;

    private float bomb_timer;
    public float bomb_time;
    public Image bomb;
    public Sprite[] bomb_arr = new Sprite[2];
	public Button bomb_button;

	public GameObject mute_on;
	public GameObject mute_off;

	public Image number;
	public Image double_number1, double_number2;
	public Sprite[] numbers_arr = new Sprite[10];
	public keyPress bangy_script;

	public GameObject[] pause_buttons = new GameObject[4];
	public float pause_flare_delay;
	public static bool pause_flare;
	public Image pause_black;

	public Animator dark_level;
	public float replay_delay;

	public Button skip_level;
	/// <summary>
	/// Parsed from the current scene name; it stays 0 when the name is not a number, which makes
	/// the skip target scene "1".
	/// </summary>
	private int level_number;

    // Use this for initialization
    void Start()
    {
		pause_flare = false;

		//спрятать надписи в окне паузы
        for (int i = 0; i < pause_buttons.Length; i++ )
        {
            pause_buttons[i].SetActive(false);
        }
		StartCoroutine(Pause_menu_flare (pause_flare_delay));

		// Skip is enabled only when this scene is named by a number and the next number's
		// level_open_ key holds 1; for example, in scene "4" it checks level_open_5.
		if (int.TryParse (Application.loadedLevelName, out level_number)) {
			if( PlayerPrefs.HasKey("level_open_" + (level_number + 1)) && (PlayerPrefs.GetInt ("level_open_" + (level_number + 1)) == 1) ) {
				skip_level.interactable = true;
			}
		}

    }


	// Update is called once per frame
    void Update()
    {
		if (keyPress.pause == false) {
			if (keyPress.die_sitdown == true || keyPress.mummy_die == true) {
				//перезапустить уровень при смерте перса
				StartCoroutine (Bangy_Die_delay (1.2f, replay_delay));
			}
			//реализация счетчика снарядов
			if (bangy_script.rockets_number < 10) {
				
				// Values 0 to 9 use the single digit image, and 10 to 99 are split into tens and
				// units, so 37 shows sprites 3 and 7; any other value leaves the previous display.
				number.enabled = true;
				double_number1.enabled = false;
				double_number2.enabled = false;
				number.sprite = numbers_arr[bangy_script.rockets_number];
			} else if (bangy_script.rockets_number > 9 && bangy_script.rockets_number < 100) {
				
				number.enabled = false;
				double_number1.enabled = true;
				double_number2.enabled = true;
				double_number1.sprite = numbers_arr[bangy_script.rockets_number / 10];
				double_number2.sprite = numbers_arr[bangy_script.rockets_number % 10];

			}

			//реализация кнопки бомбы
			if(Input.GetKeyDown(KeyCode.Space))
			{
				// Pressing Space restarts the full countdown, and the icon shows bomb_arr[1] until
				// the timer drains to zero.
				bomb_timer = bomb_time;
			}
			if (bomb_timer > 0) {
				bomb_timer -= Time.deltaTime;
				bomb.sprite = bomb_arr[1];
			} else {
				bomb.sprite = bomb_arr[0];
			}

			//реализация таймера для синхронизации анимации для Update объектов триггеров и монеток
			flare_timer -= Time.deltaTime;
			if (flare_timer <= 0) {
				flare_timer = flare_time;
			}
		}

    }

	//кнопки для звука
	public void mute_on_click()
	{
		mute_on.SetActive (false);
		// Clears the hover flag of the button being hidden.
		mute_on.GetComponent<MouseCursore> ().mous = false;
		mute_off.SetActive (true);
		keyPress.mute = true;
		PlayerPrefs.SetInt ("Mute", 1);
	}

	public void mute_off_click()
	{
		mute_on.SetActive (true);
		mute_off.SetActive (false);
		mute_off.GetComponent<MouseCursore> ().mous = false;
		keyPress.mute = false;
		PlayerPrefs.SetInt ("Mute", 0);
	}


	//кнокки в окне паузы
	public void menu_pause()
	{
		keyPress.pause = true;
		bomb_button.interactable = false;
		// A negative timer makes the icon show its idle sprite as soon as play resumes.
		bomb_timer = -5;
		Time.timeScale = 0f;
		pause_black.enabled = true;
		for (int i = 0; i < pause_buttons.Length; i++) {
			pause_buttons[i].SetActive(true);
		}
	}


	//перезапускаем уровень
	public void replay()
	{
		StartCoroutine (Go_To_Other_Scene (replay_delay, Application.loadedLevelName));
	}
	
	private IEnumerator Go_To_Other_Scene(float delay, string scene_name)
	{
		dark_level.SetBool ("Bool", true);

		// Uses realtimeSinceStartup because the pause menu sets timeScale to 0, under which a
		// scaled wait would not finish.
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + delay)
		{
			yield return null;
		}

		if (Application.CanStreamedLevelBeLoaded (scene_name)) 
		{
			Application.LoadLevel(scene_name);
		}
	}

	//при нажатии кнопки паузы анимация пропадает
	public void pause_continue()
	{
		keyPress.pause = false;
        bomb_button.interactable = true;
        bomb_timer = -5;
		Time.timeScale = 1f;
		pause_black.enabled = false;
		for (int i = 0; i < pause_buttons.Length; i++) {
			pause_buttons[i].SetActive(false);
		}
	}
	
	public void pause_level_select()
	{
		StartCoroutine (Go_To_Other_Scene (replay_delay, "Level_select"));
	}

	public void pause_skip_level() 
	{
		StartCoroutine (Go_To_Other_Scene (replay_delay, (level_number + 1).ToString()));
	}

	public void pause_main_menu()
	{
		StartCoroutine (Go_To_Other_Scene (replay_delay, "Main_menu"));
	}

	/// <summary>
	/// Each cycle waits flare_delay real seconds, raises pause_flare for 0.3 seconds, then starts a
	/// fresh copy of itself, so the flag keeps pulsing for the life of this object.
	/// </summary>
	private IEnumerator Pause_menu_flare (float flare_delay)
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + flare_delay)
		{
			yield return null;
		}
		pause_flare = true;
		start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + 0.3f)
		{
			yield return null;
		}
		pause_flare = false;

		StartCoroutine(Pause_menu_flare (pause_flare_delay));
	}

	private IEnumerator Bangy_Die_delay(float delay1, float delay2)
	{
		yield return new WaitForSeconds (delay1);

		StartCoroutine (Go_To_Other_Scene (delay2, Application.loadedLevelName));
	}
}
