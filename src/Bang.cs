/*
 * Moves this object up and sideways each frame. It goes right when its Z rotation truncates to
 * 315, as Rocket.blow sets for targets right of the mine, and left otherwise.
 */
using UnityEngine;

public class Bang : MonoBehaviour {

	public float speed;

	void Update () {
		//полет бомбы по диагонале
		if ((int)transform.eulerAngles.z == 315) {
			transform.Translate (Vector3.right * speed/2.5f * Time.deltaTime);
			transform.Translate (Vector3.up * speed * 1.2f * Time.deltaTime);
		} else {
			transform.Translate (Vector3.left * speed * Time.deltaTime);
			transform.Translate (Vector3.up * speed/1.5f * Time.deltaTime);
		}

	}
}
