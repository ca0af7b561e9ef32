/*
 * Runs the end-of-level screen as a chain of coroutines, each starting the next. The scroll opens,
 * the buttons appear and up to three coins light up. Then the gold, time and bomb bonuses count up
 * one after another, and their sum fills the score. The first Update fixes the elapsed time and
 * the rating text, and the public button methods fade the screen and load a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Level_End : MonoBehaviour {

	//для анимации
	public Animator svitok_left_anim;
	public Animator svitok_right_anim;
	public Animator next_anim;
	public Animator menu_anim;
	public Animator restart_anim;
	public Animator gold1_anim;
	public Animator gold2_anim;
	public Animator gold3_anim;
	//заддежки для анимации
	public float buttons_activate_delay;
	public float svitok_open_delay;
	public float gold1_activate_delay;
	public float gold2_activate_delay;
	public float gold3_activate_delay;
	public float gold_bonus_delay;
	public float time_bonus_delay;
	public float bomb_bonus_delay;
	public float score_delay;
	public float score_inc_delay;
	//для текста баллов за level
	public Text gold_bonus;
	public Text gold_bonus_score;
	public Text time_bonus;
	public Text time_bonus_score;
	public Text bomb_bonus;
	public Text bomb_bonus_score;
	public Text score;
	public Text score_score;
	public Text rezultat;
	//временные настройки уровня
	public int score_for_gold;     // очки за золото
	public int time_for_level;      // затрачено времени
	public GameObject Bangy;      
	private int rockets_number;
	//для Flare (блик)
	public float flare_delay;
	/// <summary>
	/// Shared with FlareScr, which plays its flare while this is true. It is reset in Start because
	/// a static keeps its value across scene loads.
	/// </summary>
	public static bool gold_flare;      
	//для эффекта затухания в конце уровня когда переход на другую сцену
	public Animator dark_level;
	public float replay_delay;

	/// <summary>
	/// Makes Update run its setup only on the first frame.
	/// </summary>
	bool svitok_not_opened = true;      //отработался ли скрипт

	void Start () {
		gold_flare = false;
		// Read once here; Bomb_Bonus pays 100 per rocket from it.
		rockets_number = Bangy.GetComponent<keyPress> ().rockets_number;
	}
	
	void Update () {
		if (svitok_not_opened) {
			svitok_not_opened = false;
			// Subtracts the value stored in keyPress.level_travel_time from the seconds since this
			// scene loaded; Time_Bonus compares the result with time_for_level.
			keyPress.level_travel_time = Time.timeSinceLevelLoad - keyPress.level_travel_time;
			StartCoroutine(Svitok_Open(svitok_open_delay));
			// Counts other than 0 to 3 leave rezultat unchanged.
			if (keyPress.gold_count_end == 0) {
				rezultat.text = "Passable!";
			}
			else if (keyPress.gold_count_end == 1) {
				rezultat.text = "Good!";
			}
			else if (keyPress.gold_count_end == 2) {
				rezultat.text = "Great!";
			}
			else if (keyPress.gold_count_end == 3) {
				rezultat.text = "Excellent!";
			}
		}
	}

	IEnumerator Svitok_Open(float delay) {        //animator для свитка
		yield return new WaitForSeconds (delay);
		svitok_left_anim.SetBool ("Open", true);
		svitok_right_anim.SetBool ("Open", true);
		StartCoroutine (Buttons_Activate (buttons_activate_delay));
	}

	IEnumerator Buttons_Activate(float delay) {  //animator для кнопок (next, menu, restart)
		yield return new WaitForSeconds (delay);
		next_anim.SetBool ("Activate", true);
		menu_anim.SetBool ("Activate", true);
		restart_anim.SetBool ("Activate", true);
		StartCoroutine(Gold_Activate(gold1_activate_delay, gold2_activate_delay, gold3_activate_delay));
	}

	/// <summary>
	/// With no coins this goes straight to the flare and the gold bonus; otherwise the coins light
	/// up one per delay.
	/// </summary>
	IEnumerator Gold_Activate(float delay1, float delay2, float delay3) {     //activate для золота
		if (keyPress.gold_count_end == 1) {
			yield return new WaitForSeconds (delay1);
			gold1_anim.SetBool ("Activate", true);
		} else if (keyPress.gold_count_end == 2) {
			yield return new WaitForSeconds (delay1);
			gold1_anim.SetBool ("Activate", true);
			yield return new WaitForSeconds (delay2);
			gold2_anim.SetBool ("Activate", true);
		} else if (keyPress.gold_count_end == 3) {
			yield return new WaitForSeconds (delay1);
			gold1_anim.SetBool ("Activate", true);
			yield return new WaitForSeconds (delay2);
			gold2_anim.SetBool ("Activate", true);
			yield return new WaitForSeconds (delay3);
			gold3_anim.SetBool ("Activate", true);
		}
		 
		// The flare loop and the bonus chain run side by side from here.
		StartCoroutine(my_flare(flare_delay));
		StartCoroutine(Gold_Bonus(gold_bonus_delay));
	}

	IEnumerator Gold_Bonus(float delay) {    //постепенное начисление золотого бонуса
		yield return new WaitForSeconds (delay);
		// Makes the label visible by setting its alpha to 1.
		gold_bonus.color = new Vector4(255, 255, 255, 1);
		gold_bonus_score.color = new Vector4(255, 255, 255, 1);
		StartCoroutine(Gold_Bonus_increment(gold_bonus_score, keyPress.gold_count_end * score_for_gold, score_inc_delay));
	}

	IEnumerator Gold_Bonus_increment(Text result_text, float score, float delay) {    //постепенное увеличение баллов бонуса 
		// Counts the label up by a tenth of the target, truncated, on each step. The label must
		// already hold a number or float.Parse throws, and a target of 0 skips the loop.
		while (float.Parse(result_text.text) < score) {
			result_text.text = (float.Parse(result_text.text) + (int)(score / 10)).ToString ();     //увеличение на 10 процентов от полученной суммы бонусов 
			yield return new WaitForSeconds(delay);    //для скорости
		}
		// Snaps to the exact target after an overshoot: a target of 255 steps by 25 and passes it
		// at 275 on the eleventh step.
		result_text.text = score.ToString ();
		StartCoroutine (Time_Bonus (time_bonus_delay));
	}

	IEnumerator Time_Bonus(float delay) {
		yield return new WaitForSeconds (delay);
		time_bonus.color = new Vector4(255, 255, 255, 1);
		time_bonus_score.color = new Vector4(255, 255, 255, 1);

		//расчет бонусов за время
		if (time_for_level - keyPress.level_travel_time > 0) {
			keyPress.level_travel_time = (int)(time_for_level - keyPress.level_travel_time) * 10;
		} else {
			keyPress.level_travel_time = 0;
		} 
			
		StartCoroutine(Time_Bonus_increment(time_bonus_score, keyPress.level_travel_time, score_inc_delay));
	}

	IEnumerator Time_Bonus_increment(Text result_text, float score, float delay) {
		while (float.Parse(result_text.text) < score) {
			result_text.text = (float.Parse(result_text.text) + (int)(score / 10)).ToString ();
			yield return new WaitForSeconds(delay);
		}
		result_text.text = score.ToString ();
		StartCoroutine (Bomb_Bonus (bomb_bonus_delay));
	}

	IEnumerator Bomb_Bonus(float delay) {
		yield return new WaitForSeconds (delay);
		bomb_bonus.color = new Vector4(255, 255, 255, 1);
		bomb_bonus_score.color = new Vector4(255, 255, 255, 1);
		StartCoroutine(Bomb_Bonus_increment(bomb_bonus_score, rockets_number * 100, score_inc_delay));    //*100 потрачено бомб
	}

	IEnumerator Bomb_Bonus_increment(Text result_text, float score, float delay) {
		while (float.Parse(result_text.text) < score) {
			result_text.text = (float.Parse(result_text.text) + (int)(score / 10)).ToString ();
			yield return new WaitForSeconds(delay);
		}
		result_text.text = score.ToString ();
		StartCoroutine (Score_Bonus (score_delay));
	}

	IEnumerator Score_Bonus(float delay) {
		yield return new WaitForSeconds (delay);
		score.color = new Vector4 (255, 255, 255, 1);
		score_score.color = new Vector4(255, 255, 255, 1);
		// Sums the three labels, so it needs each increment coroutine to have written its final
		// value, which the order of the chain ensures.
		StartCoroutine(Score_Bonus_increment(score_score, float.Parse(gold_bonus_score.text) + float.Parse(time_bonus_score.text) + float.Parse(bomb_bonus_score.text), score_inc_delay));
	}

	IEnumerator Score_Bonus_increment(Text result_text, float score, float delay) {
		while (float.Parse(result_text.text) < score) {
			result_text.text = (float.Parse(result_text.text) + (int)(score / 10)).ToString ();
			yield return new WaitForSeconds(delay);
		}
		result_text.text = score.ToString ();
	}

	/// <summary>
	/// Sets gold_flare on for 0.3 seconds every flare_delay seconds and restarts itself, so it
	/// keeps repeating.
	/// </summary>
	IEnumerator my_flare(float delay) {   //для блика золота 
		yield return new WaitForSeconds (delay);
		gold_flare = true;
		yield return new WaitForSeconds (0.3f);
		gold_flare = false;
		StartCoroutine(my_flare(flare_delay));
	}

	public void replay() {
		StartCoroutine (Go_To_Other_Scene (replay_delay, Application.loadedLevelName));   //начинаем корутин и передаем до какой сцены нужно прийти
	}

	/// <summary>
	/// Starts the fade first, then waits on real time so the delay still passes when Time.timeScale
	/// is 0. If the scene can't be loaded, the screen just stays faded.
	/// </summary>
	IEnumerator Go_To_Other_Scene(float delay, string scene_name) {
		dark_level.SetBool ("Bool", true);        //устанавливаем затухание перед переходом
		float start = Time.realtimeSinceStartup;    //отсчет времени
		while (Time.realtimeSinceStartup < start + delay) {  //задержка
			yield return null;
		}
		if (Application.CanStreamedLevelBeLoaded(scene_name)) {    //проверяем есть ли такой сцена
			Application.LoadLevel (scene_name);   //переход
		}
	}

	public void level_select() {
		StartCoroutine (Go_To_Other_Scene (replay_delay, "Level_select"));
	}

	public void next_level() {
		// Scene names are level numbers: "7" leads to "8", while "20" returns to Level_select. A
		// name that is not a number makes int.Parse throw.
		if (Application.loadedLevelName == "20") {
			StartCoroutine (Go_To_Other_Scene (replay_delay, "Level_select"));
		} else {
			StartCoroutine (Go_To_Other_Scene (replay_delay, (int.Parse(Application.loadedLevelName) + 1).ToString())); 
		}

	}
}
