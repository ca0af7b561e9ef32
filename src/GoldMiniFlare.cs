using UnityEngine;

/// <summary>
/// The coin badge's current animator state (Gold_mini1 to Gold_mini3) picks which flare bool to
/// drive, and Flare_delay.menu_flare decides its value. Any other state leaves all three bools as
/// they were.
/// </summary>
public class GoldMiniFlare : MonoBehaviour 
{
	//вспыхивающие блики на минимальных монетках
	public Animator flare_animator;	//аниматор на самом дочернем элементе (блоке)
	private Animator button_animator;	//аниматор на монетке

	// Use this for initialization

	void Start () 
	{
		button_animator = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () 
	{

		//проверяем состояние анимации монетки
		if( button_animator.GetCurrentAnimatorStateInfo(0).IsName("Gold_mini1") )
		{
			
			//выводим анимацию в соответствии с таймером (глобальной переменной)
			if(Flare_delay.menu_flare == true)
			{
				flare_animator.SetBool("Bool1", true);
			}
			else
			{
				flare_animator.SetBool("Bool1", false);
			}
			
		}
		else if( button_animator.GetCurrentAnimatorStateInfo(0).IsName("Gold_mini2") )
		{
			
			//выводим анимацию в соответствии с таймером (глобальной переменной)
			if(Flare_delay.menu_flare == true)
			{
				flare_animator.SetBool("Bool2", true);
			}
			else
			{
				flare_animator.SetBool("Bool2", false);
			}
			
		}
		else if( button_animator.GetCurrentAnimatorStateInfo(0).IsName("Gold_mini3") )
		{
			
			//выводим анимацию в соответствии с таймером (глобальной переменной)
			if(Flare_delay.menu_flare == true)
			{
				flare_animator.SetBool("Bool3", true);
			}
			else
			{
				flare_animator.SetBool("Bool3", false);
			}
			
		}
		
		
	}
}
