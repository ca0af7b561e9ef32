/*
 * Makes a coin fall with growing speed until a layer-8 collider lies within ray_distance below it
 * or it rests on another coin. It publishes whether it is falling in
 * keyPress.gold_agr[agr_number], which Mummy reads. Touching Bangy kills him when the coin is
 * above him and falling fast, and collects the coin otherwise; touching Mummy just hides it.
 */
using UnityEngine;

public class Gold : MonoBehaviour {

	public float fall_speed;
	public float ray_distance;

	private bool fall = true;
	private float a;
	public float a_inc;
	public float a_for_die;

	private Animator animator;

	public int agr_number;    //номер монетки чтобы Mummy знал, когда монетка падает


	void Start () {
		animator = GetComponent<Animator> ();
	}
		
	void FixedUpdate () {
		if (!keyPress.pause) {
			// Resting resets the extra speed a, so the next fall starts again from fall_speed.
			if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.down), ray_distance, 1 << 8) || !fall) {
				a = 0;
				keyPress.gold_agr [agr_number] = false;
				animator.SetBool ("Fly", false);
			}
			else if (fall) {
				transform.Translate (new Vector3 (0, -fall_speed - a) * Time.deltaTime);
				a += a_inc * Time.deltaTime;
				keyPress.gold_agr [agr_number] = true;
				animator.SetBool ("Fly", true);
			}
				
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "Bangy") {
			if (gameObject.transform.position.y > other.transform.position.y && a > a_for_die) {
				keyPress.fly_gold_die = true;
			} else {
				// A collected coin takes the slot after the highest one used: gold_count 1 with
				// gold_bang_count 2 becomes 3.
				if (keyPress.gold_count >= keyPress.gold_bang_count) {
					keyPress.gold_count += 1;
				} else {
					keyPress.gold_count = keyPress.gold_bang_count + 1;
				}
				keyPress.gold_count_end += 1;
			}
			gameObject.SetActive (false);
		} else if (other.gameObject.name == "Mummy") {
			gameObject.SetActive (false);
		} else if (other.gameObject.name == "Gold") {
			if (gameObject.transform.position.y > other.transform.position.y) {
				fall = false;    
				animator.SetBool ("Fly", false);
			}
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.gameObject.name == "Gold") {
			if (gameObject.transform.position.y > other.transform.position.y) {
				fall = true;     
			}
		}
	}
}
