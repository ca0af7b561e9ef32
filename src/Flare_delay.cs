using UnityEngine;
using System.Collections;

public class Flare_delay : MonoBehaviour 
{

	public float flare_delay;
	/// <summary>
	/// This is static so every menu flare reads it, and Start resets it when the scene loads.
	/// </summary>
	public static bool menu_flare;

	// Use this for initialization
	void Start () 
	{
		menu_flare = false;
		StartCoroutine (my_flare (flare_delay));
	}
	
	/// <summary>
	/// One cycle lasts delay + 0.3 s in scaled time. With delay 5, that is a 1 s wait, a 0.3 s
	/// flash, then a 4 s wait.
	/// </summary>
	IEnumerator my_flare(float delay)
	{

		//задержка перед выводом анимации
		yield return new WaitForSeconds (delay / 5);
		//анимация работает
		menu_flare = true;
		//минимальное время одного popUP анимации
		yield return new WaitForSeconds (0.3f);
		//выключаем блик
		menu_flare = false;

		//задержка между популпом анимации
		yield return new WaitForSeconds (delay / 5 * 4);

		//запускаем функцию заново
		StartCoroutine (my_flare (flare_delay));


	}
}
