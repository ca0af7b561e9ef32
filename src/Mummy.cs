using UnityEngine;

public class Mummy : MonoBehaviour {

	public GameObject bangy;
	public GameObject sarkofag;

	public GameObject gold1;
	public GameObject gold2;
	public GameObject gold3;

	public float speed;

	private bool wake_up;     //mummy проснулся ли?

	private Animator animator_mumy;
	private Animator animator_sarkofag;
	private AnimatorStateInfo stateInfo;

	private float y;

	public float rotation_speed;
	public float rotating_position;
	private bool rotating;
	private bool left_rotate;
	private bool right_rotate;
	private bool left_rotate_invers;
	private bool right_rotate_invers;

	public float brick_distance;     //дистанция для распознавания препятствия 
	private bool move_allow = true;


	void Start () {
		animator_mumy = GetComponent<Animator> ();
		animator_sarkofag = sarkofag.GetComponent<Animator> ();
	}


	void Update () {
		if (!keyPress.pause) {   //проверка - поставили ли иры на паузу
			y = bangy.transform.position.y;   //определяем высоту нахождения Bangia и сравниваем с высотой Mummy, если примерно одинаковы, то значит агр

			// Bangy wakes the mummy only within a height band of 0.5 above to 1.5 below it, and
			// only while mummy_agr is set.
			if (y <= transform.position.y + 0.5f && y >= transform.position.y - 1.5f && keyPress.mummy_agr) {
				wake_up = true;
				if (bangy.transform.position.x <= transform.position.x) {   //проверяем с какой стороны Bangy, чтобы узнать куда поворачивать
					// Yaw is truncated to int. Below 270 means the mummy is not yet fully facing
					// left, so a left turn is requested.
					if (((int)transform.eulerAngles.y) < 270) {    //проверка - правильно ли Mummy повернут к Bangia?
						left_rotate = true;
						right_rotate = false;
					}

				} else if (bangy.transform.position.x > transform.position.x) {
					// Above 90 means the mummy is not yet fully facing right.
					if (((int)transform.eulerAngles.y) > 90) {
						right_rotate = true;
						left_rotate = false;
					}
				}
			}
			
			y = gold1.transform.position.y;
			// A falling coin wakes the mummy through a narrower band, 0.5 above to 0.9 below, and
			// only while that coin's alarm flag is set. The three coin checks differ only in which
			// coin and flag index they read.
			if (y <= transform.position.y + 0.5f && y >= transform.position.y - 0.9f && keyPress.gold_agr[0]) {    //определяем есть ли для Mummy золото с агр и проигрывается ли анимация
				wake_up = true;
				if (gold1.transform.position.x <= transform.position.x) {
					if (((int)transform.eulerAngles.y) < 270) {
						left_rotate = true;
						right_rotate = false;
					}

				} else if (gold1.transform.position.x > transform.position.x) {
					if (((int)transform.eulerAngles.y) > 90) {
						right_rotate = true;
						left_rotate = false;
					}
				}
			} 

			y = gold2.transform.position.y;
			if (y <= transform.position.y + 0.5f && y >= transform.position.y - 0.9f && keyPress.gold_agr[1]) {
				wake_up = true;
				if (gold2.transform.position.x <= transform.position.x) {
					if (((int)transform.eulerAngles.y) < 270) {
						left_rotate = true;
						right_rotate = false;
					}

				} else if (gold2.transform.position.x > transform.position.x) {
					if (((int)transform.eulerAngles.y) > 90) {
						right_rotate = true;
						left_rotate = false;
					}
				}
			} 

			y = gold3.transform.position.y;
			if (y <= transform.position.y + 0.5f && y >= transform.position.y - 0.9f && keyPress.gold_agr[2]) {
				wake_up = true;
				if (gold3.transform.position.x <= transform.position.x) {
					if (((int)transform.eulerAngles.y) < 270) {
						left_rotate = true;
						right_rotate = false;
					}

				} else if (gold3.transform.position.x > transform.position.x) {
					if (((int)transform.eulerAngles.y) > 90) {
						right_rotate = true;
						left_rotate = false;
					}
				}
			} 

			// Once woken, wake_up is never cleared, so the animators stay in their started and
			// open states.
			if (wake_up) {    
				animator_mumy.SetBool ("Start", true);
				animator_sarkofag.SetBool ("Open", true);
			}

			// Turning is blocked until the mummy has walked out to -rotating_position on z, so a
			// turn does not fight the wake-up animation.
			if (transform.position.z <= -rotating_position && !rotating) {    //делаем чтобы не сразу как Mummy просыпается, он стал поворачиватся к Буле, а немного дошел до точки. если не написать, то в (update) он будет днже когда anager_mumy еще stop
				rotating = true;   //у него в старте пути анимация поворота в конце обычного интервала анимации иначе двойной поворот на 0, 360, 180 градусов
			}

			stateInfo = animator_mumy.GetCurrentAnimatorStateInfo (0);
			// Walking happens only in the Walk state, and only while no turn is pending or turning
			// is not yet allowed.
			if (stateInfo.IsName ("Walk") && (!left_rotate && !left_rotate_invers && !right_rotate && !right_rotate_invers || rotating == false)) {
				if (move_allow) {
					transform.Translate (Vector3.forward * speed * Time.deltaTime);   //проверка нет ли препятствия
				}
			}
			
			if (stateInfo.IsName ("Walk") && left_rotate && rotating) {
				// The 0.1 degree tolerance stops overshoot. Snapping to exactly 270 keeps the next
				// integer yaw check stable.
				if (transform.rotation.eulerAngles.y >= 269.9) {   //проверяем повернут ли он, если да, то устанавливаем выбранные углы и закрываем animator чтобы не сделать еще поворот где-то через секунду
					transform.eulerAngles = new Vector3 (0, 270, 0);
					left_rotate = false;
				} else {
					transform.Rotate (Vector3.up, rotation_speed * Time.deltaTime);
				}

			} else if (stateInfo.IsName ("Walk") && right_rotate && rotating) {
				// This mirrors the left turn, snapping to exactly 90.
				if (transform.rotation.eulerAngles.y <= 90.1) {
					transform.eulerAngles = new Vector3 (0, 90, 0);
					right_rotate = false;
				} else {
					transform.Rotate (Vector3.down, rotation_speed * Time.deltaTime);
				}
			}

			// The forward ray on layer 8 blocks movement for the next frame, since the move above
			// reads the previous result.
			if (Physics.Raycast (transform.position, transform.TransformDirection (Vector3.forward), brick_distance, 1 << 8)) {    //проверяем есть ли препятствие впереди
				move_allow = false;
			}else
				move_allow = true;
		}
	}


	void OnTriggerEnter(Collider other) {
		if (other.name == "Bangy") {    //проверяем, если Mummy коснулся Bang, то он убивает его
			keyPress.mummy_die = true;
		}
	}
}
