using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Works only while paused. The flare hides while the button is pressed or not interactable, for
/// example skip_level when the next level is locked. Otherwise it follows
/// Level_UIScript.pause_flare.
/// </summary>
public class PauseMenuScript : MonoBehaviour 
{
	//вспыхивающие блики на кнопках
	public GameObject flare;
	private Animator flare_animator;	//аниматор на самом дочернем элементе (блоке)
	private Animator button_animator;	//аниматор на кнопке
	private Button button;
	
	// Use this for initialization
	
	void Start () 
	{
		button_animator = GetComponent<Animator> ();
		flare_animator = flare.GetComponent<Animator>();
		button = GetComponent<Button> ();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if (keyPress.pause == true) 
		{
			//проверяем состояние анимации кнопки
			if( (button_animator.GetCurrentAnimatorStateInfo(0).IsName("Pressed") == true) || (button.interactable == false) )
			{
				flare.SetActive(false);
				
			}
			else
			{
				flare.SetActive(true);

				//выводим анимацию в соответствии с таймером (глобальной переменной)
				if(Level_UIScript.pause_flare == true)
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
}
