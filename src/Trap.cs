/*
 * After the first object leaves this trigger, the trap arms: brick gets a trigger BoxCollider and
 * joins keyPress.red_bricks_list. It then moves along its local down axis on each unpaused frame
 * while its world z stays at or above its start. Once z drops below that or
 * keyPress.trap_switch_off is set, brick goes back to its start z, loses its tag and that
 * collider, and this object turns off.
 */
using UnityEngine;

public class Trap : MonoBehaviour {

	public GameObject brick;
	public float trap_speed;
	private BoxCollider box;
	private bool trap_on;
	private float start_position_break;

	void Start () {
		start_position_break = brick.gameObject.transform.position.z;
	}

	void Update () {
		if (!keyPress.pause) {
			if (trap_on) {
				if (brick.gameObject.transform.position.z >= start_position_break && !keyPress.trap_switch_off) {
					brick.transform.Translate (new Vector3(0, -trap_speed, 0) * Time.deltaTime);
				} else {
					brick.transform.position = new Vector3 (brick.transform.position.x, brick.transform.position.y, start_position_break);
					brick.tag = "Untagged";
					if (box != null) {
						box.enabled = false;
					}
					gameObject.SetActive (false);
				}
			}
			if (keyPress.trap_switch_off) {
				if(box != null) {
					box.enabled = false;
				}
			}
		}
	}

	void OnTriggerExit(Collider other) {
		// Arms only once, so the collider and the list entry are added a single time.
		if (!trap_on) {    //мертвы ход нужен чтобы избежать уничтожения bricks при запуске
			trap_on = true;
			box = brick.gameObject.AddComponent<BoxCollider> ();
			box.isTrigger = true;
			box.size = new Vector3 (2f, 8f, 2f);
			keyPress.red_bricks_list.Add (brick);
		}
	}
}
