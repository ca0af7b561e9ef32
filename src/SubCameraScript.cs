using UnityEngine;

public class SubCameraScript : MonoBehaviour {

	public Camera main_camera;
	private Camera my_camera;
	// Use this for initialization
	void Start () {
		my_camera = GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {
		// Copied every frame, so this camera always matches the main camera's zoom.
		my_camera.fieldOfView = main_camera.fieldOfView;
	}
}
