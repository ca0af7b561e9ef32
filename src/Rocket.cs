using UnityEngine;

public class Rocket : MonoBehaviour {

	public bool mous;   //слежит ли мышь за бомбой или нет
	bool bang;      //мертв ли Bangy
	GameObject brick;
	float speed = 10.5f;
	bool grow;

	bool fly = true;   //двигается ли ракета
	float x, y, z;    //координаты бомбы для Box
	public float first_size;    //первый размер бомбы
	public float last_size;     //конечный размер бомбы
	public float grow_speed;    //как быстро будет расти бомба
	public GameObject bloom;
	AudioSource clime;   //для скорости подъема бомбы

	public SphereCollider sphere;   //sfere и box нужны чтобы бомба не сбилась с bricks
	public BoxCollider box;

	//настройки для Sphere
	public float sphere_radius;

	//настройки для Box
	public float box_length;            //размер для box_length
	public float box_offset;        //offset - отдаленность от bomb, центр для box
	public float box_offset_Z;     //box_offset_Z - отдаленность в focus параметрах


	void Start () {
		clime = GetComponent<AudioSource> ();
	}

	void Update () {
		if (keyPress.pause)
			return;
		if (fly) {
			// The rocket flies along its facing until a brick (layer 8) is right ahead, then sticks to it as a mine;
			// one that starts inside a brick (an up shot under a low brick) sticks to that brick.
			RaycastHit hit;
			Collider start = System.Array.Find (Physics.OverlapSphere (transform.position, 0), c => c.gameObject.layer == 8);
			if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), out hit, speed * Time.deltaTime, 1 << 8) || start != null) {
				brick = start != null ? start.gameObject : hit.collider.gameObject;
				fly = false;
				colliders_settings ();
				bloom.SetActive (true);
				transform.localScale = new Vector3 (first_size, first_size, first_size);
				grow = true;
			} else
				transform.Translate (Vector3.forward * speed * Time.deltaTime);
		} else if (grow) {
			transform.localScale += new Vector3 (grow_speed, grow_speed, grow_speed) * Time.deltaTime;
			if (transform.localScale.x >= last_size) {
				transform.localScale = new Vector3 (last_size, last_size, last_size);
				grow = false;
			}
		}
	}

	void OnMouseDown() {
		// A click sets off a stuck mine: the explosion, the shake, its brick blown, and the blast
		// reaches half a brick, the mine's own cell.
		if (keyPress.pause || fly)
			return;
		GameObject explosion = keyPress.explosion_list.Find (e => !e.activeSelf);
		explosion.transform.position = transform.position;
		explosion.SetActive (true);
		CameraScript.bang = true;
		CameraScript.bang_time = CameraScript.start_bang_time;
		blow (brick);
		foreach (Collider other in Physics.OverlapSphere (transform.position, 1.1f)) {
			if (other.name == "Bangy") {
				other.GetComponent<keyPress> ().blast (transform.position);
			} else if (other.name == "Gold") {
				// A broken coin takes the HUD slot after the highest one used.
				other.gameObject.SetActive (false);
				keyPress.gold_bang_count = (keyPress.gold_count > keyPress.gold_bang_count ? keyPress.gold_count : keyPress.gold_bang_count) + 1;
			} else if (other.name == "Mummy") {
				blow (other.gameObject);
			} else if (other.name == "switcher") {
				keyPress.trap_switch_off = true;
			}
		}
		// OnMouseExit won't come once the mine is hidden.
		mous = false;
		gameObject.SetActive (false);
	}

	void blow(GameObject target) {    //the object hides and a piece of bang_list flies off, away from the mine
		target.SetActive (false);
		GameObject piece = keyPress.bang_list.Find (b => !b.activeSelf);
		if (piece != null) {
			piece.transform.position = target.transform.position;
			piece.transform.eulerAngles = new Vector3 (0, 0, target.transform.position.x > transform.position.x ? 315 : 0);
			piece.SetActive (true);
		}
	}

	void colliders_settings() {    //настройки для box и sphere
		sphere.radius = sphere_radius;

		// The angles are read before they are overwritten, so the branches below can match the
		// original orientation.
		x = (int)transform.eulerAngles.x;
		y = (int)transform.eulerAngles.y;

		//если две bomb остановятся около друг друга, чтобы не писать 8-10 чекеров, устанавливаем рандом
		if (Random.value < 0.5f) {    

			transform.eulerAngles = new Vector3 (0, 0, 0);
			box.size = new Vector3 (box_length, box.size.y, box.size.z);
			box.center = new Vector3 (box_offset, box.center.y, box_offset_Z);

			bloom.transform.eulerAngles = new Vector3 (180, 0, 90);
			
			// Only the three listed (x, y) pairs get an extra turn. Any other starting orientation
			// keeps the base rotation.
			if (x == 0 && y == 270) {
				transform.eulerAngles += new Vector3 (0, 0, 180);
			} else if (x == 270 && y == 0) {
				transform.eulerAngles += new Vector3 (0, 0, 90);
			} else if (x == 90 && y == 0) {
				transform.eulerAngles += new Vector3 (0, 0, 270);
			}
				
		} else {
			
			transform.eulerAngles = new Vector3 (90, 90, 0);
			// In this orientation the box length runs along y instead of x, and the offsets are
			// swapped to match.
			box.size = new Vector3 (box.size.x, box_length, box.size.z);
			box.center = new Vector3 (-box_offset_Z, box_offset, box.center.z);

			if (x == 0 && y == 270) {
				transform.eulerAngles += new Vector3 (180, 0, 0);
			} else if (x == 270 && y == 0) {
				transform.eulerAngles += new Vector3 (270, 0, 0);
			} else if (x == 90 && y == 0) {
				transform.eulerAngles += new Vector3 (90, 0, 0);
			} 
		}
	}


	void OnMouseEnter() {
		mous = true;
		
	}

	void OnMouseExit() {
		mous = false;
	}
}
