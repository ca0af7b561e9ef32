using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The flare shows only in the button's Normal state, so it hides while the button is highlighted
/// or pressed. Otherwise it follows Flare_delay.menu_flare.
/// </summary>
public class FlareScript : MonoBehaviour 
{

	//вспыхивающие блики на кнопках
	public GameObject flare;
	private Animator flare_animator;	//аниматор на самом дочернем элементе (блоке)
	private Animator button_animator;	//аниматор на кнопке

	// Use this for initialization
	void Start () 
	{
		//в главном меню возвращаем нормальный ход времени,
		//который мог быть остановлен паузой в игровом процессе
		Time.timeScale = 1;


		button_animator = GetComponent<Animator> ();
		flare_animator = flare.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () 
	{

		//проверяем состояние анимации кнопки
		if( button_animator.GetCurrentAnimatorStateInfo(0).IsName("Normal") == false )
		{
			flare.SetActive(false);

		}
		else
		{
			flare.SetActive(true);

			//выводим анимацию в соответствии с таймером (глобальной переменной)
			if(Flare_delay.menu_flare == true)
			{
				flare_animator.SetBool("Bool", true);
			}
			else
			{
				flare_animator.SetBool("Bool", false);
			}

		}

	}
}
