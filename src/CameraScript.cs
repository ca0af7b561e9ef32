/*
 * Each frame that keyPress.pause is false, this puts the camera at 1.3 times Bangy's x and y and
 * aims it at the center object. While start_level is set and play_level is not, it widens the
 * field of view toward play_field_of_view and slides center toward (center_x, center_y), each with
 * growing speed, then sets play_level once both are reached. While bang is true it adds a random
 * shake that shrinks as bang_time counts down.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	public GameObject center;
	public float center_x;
	public float center_y;
	private float distance_to_center;
	private float speed_to_center;
	private float acceleration_to_center;
	private float accelaretion_move_center;

	public static bool start_level;
	public static bool play_level;
	public GameObject Bangy;

	public float start_field_of_view;
	public float play_field_of_view;
	public float start_move_speed;
	public float start_acceleration;
	private float start_move_acceleration;

	public static bool bang;
	public static float bang_time;
	public static float start_bang_time;
	private float x_position;
	private float y_position;


	private Camera my_camera;

	// Use this for initialization
	void Start () {
		my_camera = GetComponent<Camera>();
		bang = false;
		start_bang_time = 0.5f;
		start_level = false;
		play_level = false;

		center.transform.position = new Vector3(Bangy.transform.position.x, Bangy.transform.position.y+0.35f, center.transform.position.z);
		transform.position = new Vector3 (Bangy.transform.position.x*1.3f, Bangy.transform.position.y*1.3f, transform.position.z);

		my_camera.fieldOfView = start_field_of_view;
		distance_to_center = Vector3.Distance (center.transform.position, new Vector3 (center_x, center_y, center.transform.position.z));
		// Scales the center's speed by its distance per degree of field-of-view change, so both
		// moves finish together, e.g. distance 2, view 30 to 60, speed 10 gives 10*(2/30)≈0.67.
		speed_to_center = start_move_speed * ( distance_to_center / (play_field_of_view - start_field_of_view));
		// The same ratio keeps the center's acceleration in step with the view's.
		acceleration_to_center = start_acceleration * (speed_to_center / start_move_speed);

	
	}
	
	// Update is called once per frame
	void Update () {

		if (!keyPress.pause) {
			transform.position = new Vector3 (Bangy.transform.position.x*1.3f, Bangy.transform.position.y*1.3f, transform.position.z);

			transform.LookAt (center.transform.position);

			if (start_level && !play_level) {
				if (center.transform.position == new Vector3 (center_x, center_y, center.transform.position.z) && my_camera.fieldOfView >= play_field_of_view) {
					play_level = true;
				} else {
					if (my_camera.fieldOfView < play_field_of_view) {
						// The view may overshoot play_field_of_view in one frame, which is why the
						// check above uses >=.
						my_camera.fieldOfView += (start_move_speed + start_move_acceleration) * Time.deltaTime;
						start_move_acceleration += start_acceleration;
					}
					if (center.transform.position != new Vector3 (center_x, center_y, center.transform.position.z)) {
						center.transform.position = Vector3.MoveTowards (center.transform.position, new Vector3 (center_x, center_y, center.transform.position.z), (speed_to_center + accelaretion_move_center) * Time.deltaTime);
						accelaretion_move_center += acceleration_to_center;
					}
				}
			}

			if (bang) {
			
				// Each offset falls between 0 and bang_time/2, so the shake shrinks as bang_time
				// runs down.
				x_position = Random.value * bang_time / 2;
				y_position = Random.value * bang_time / 2;
				if (bang_time > 0) {
					bang_time -= Time.deltaTime;
				} else {
					bang = false;
				}
				
				// The position was reset at the top of this frame, so offsets don't pile up across
				// frames.
				transform.position += new Vector3 (x_position, y_position, 0);
				
			}

		}
		
		
		
	}

}
