/*
 * Each frame scales this background evenly when the screen's width-to-height ratio is above 1.778.
 * It then places the two columns on either side, at offsets that grow with that scale.
 */
using UnityEngine;


public class BackSize : MonoBehaviour {

	public GameObject kolona_left;
	public GameObject kolona_right;

	public float kolona_left_x;
	public float kolona_right_x;

	float scale_factor = 1.8f;

	void Update () {
		if ((float)Screen.width / (float)Screen.height > 1.778f) {
			// Example: a 2:1 screen gives 2 / 1.8 ≈ 1.11 on X and Y, while Z stays 1.
			transform.localScale = new Vector3 ((float)Screen.width / (float)Screen.height / scale_factor, (float)Screen.width / (float)Screen.height / scale_factor, 1f);
		} else {
			transform.localScale = new Vector3 (1, 1, 1);

		}
		kolona_left.transform.position = new Vector3 (transform.position.x - transform.localScale.x * kolona_left_x, kolona_left.transform.position.y, kolona_left.transform.position.z);
		kolona_right.transform.position = new Vector3 (transform.position.x + transform.localScale.x * kolona_right_x, kolona_right.transform.position.y, kolona_right.transform.position.z);
	}
}
