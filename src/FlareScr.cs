using UnityEngine;

public class FlareScr : MonoBehaviour {
	public GameObject flare;
	Animator flare_animator;   //флеер
	Animator gold_animator;

	void Start () {
		gold_animator = GetComponent<Animator> ();
		flare_animator = flare.GetComponent<Animator> ();
	}


	void Update () {
		// The flare shows only while the coin is in its Active state. gold_flare toggles it
		// briefly on each flare cycle.
		if (!gold_animator.GetCurrentAnimatorStateInfo (0).IsName ("Active")) {  //проверяем активация ли победы, если да, то gold_animator начнет работать если нет, то отключаем
			flare.SetActive (false);
		} else {
			flare.SetActive (true);

			if (Level_End.gold_flare) {
				flare_animator.SetBool ("Bool", true);
			} else {
				flare_animator.SetBool ("Bool", false);
			}
		}
	}
}
