using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies Flare_delay.menu_flare into the flare every frame so that all coins flash in step.
/// </summary>
public class Gold_Flare : MonoBehaviour 
{

	//вспыхивающие блики на монетках уровня
	public Animator flare_animator;	//аниматор на самом дочернем элементе (блоке)
	// Update is called once per frame
	void Update () 
	{

		//выводим анимацию в соответствии с таймером (глобальной переменной)
		if (Flare_delay.menu_flare == true) 
		{
			flare_animator.SetBool("Bool", true);
		}
		else
		{
			flare_animator.SetBool("Bool", false);
		}

		
	}
}
