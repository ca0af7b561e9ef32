/*
 * Switches one level coin's display from shared game counters: a bang match swaps in the GoldBang
 * sprite, a coin match starts its animator, and a flare flag follows the shared timer, with all of
 * it frozen while paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldScript : MonoBehaviour
{
	Image img;
	Animator animator;
	public Sprite GoldBang;
	public int GoldNumber;
	public int GoldBangNumber;
    // Use this for initialization
    void Start()
    {
		img = GetComponent<Image>();
		animator = GetComponent<Animator>();
		animator.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
		if (keyPress.pause == false) {
			if (keyPress.gold_bang_count == GoldBangNumber) {
				img.sprite = GoldBang;
			} else if (keyPress.gold_count == GoldNumber) {
				animator.enabled = true;
			}

			if (Level_UIScript.flare_timer <= 0.1f) {
				animator.SetBool ("Bool", true);
			} else {
				animator.SetBool ("Bool", false);
			}
		}
    }
}
