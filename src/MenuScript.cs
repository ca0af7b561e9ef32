using UnityEngine;
using UnityEngine.UI;

public class MenuScript : MonoBehaviour 
{
	Animator animator;
	
	// Use this for initialization
	void Start () 
	{
		animator = GetComponent<Animator> ();
	}
	// Update is called once per frame
	void Update () 
	{
		if( keyPress.pause == false)
		{
			// Same flash window as GoldScript: Bool is true while flare_timer <= 0.1, and it stays
			// frozen while paused.
			if (Level_UIScript.flare_timer <= 0.1f) {
				animator.SetBool ("Bool", true);
			} else {
				animator.SetBool ("Bool", false);
			}
		}
		
	}
}
