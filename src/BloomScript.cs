/*
 * Turns the animator's Bool parameter on for 0.3 seconds at random gaps of 1 to bloom_delay + 1
 * seconds. Each my_bloom run starts the next, so the pulse keeps repeating.
 */
using UnityEngine;
using System.Collections;

public class BloomScript : MonoBehaviour {

	public float bloom_delay;
	private Animator bloom_anim;

	void Start () {
		bloom_anim = gameObject.GetComponent<Animator> ();
		StartCoroutine(my_bloom(Random.value * bloom_delay + 1));
	}


	IEnumerator my_bloom(float delay) {
		yield return new WaitForSeconds (delay);
		bloom_anim.SetBool ("Bool", true);
		yield return new WaitForSeconds (0.3f);
		bloom_anim.SetBool ("Bool", false);
		StartCoroutine(my_bloom(Random.value * bloom_delay + 1));
	}
}
