/*
 * Snaps the object to a grid cell from x_number and y_number, in the editor too, with cell 1,1 at
 * the start point. For example, x_number 3 gives x = 6.62212 + 2 × 2.19685 = 11.01582.
 */
using UnityEngine;


[ExecuteInEditMode]
public class DoorScript : MonoBehaviour {

	public float x_number;
	public float y_number;
	private float position_x;
	private float position_y;
	private float start_x = 6.62212f;
	private float start_y = 18.04046f;
	private float distance = 2.19685f;

	void Update () {
		position_x = start_x + (x_number - 1) * distance;
		position_y = start_y - (y_number - 1) * distance;
		transform.position = new Vector3 (position_x, position_y, transform.position.z);
	}
}
