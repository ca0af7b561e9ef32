/*
 * Drives the player character of a level. Every frame, unless paused, it reads the keyboard and
 * mouse, moves and turns the character on a grid of 2.2-unit bricks, fires pooled rockets, carries
 * out a flight after a mine's blast, and at the exit plays the walk-out and the result screen.
 * Start resets static fields that other scripts read and write, builds object pools and the hover
 * lists, and opens with the entry walk. Update then runs in a fixed order: the entry walk until
 * the animator reaches Wait, then one blast flight or the ground logic, then the trap lift, and
 * last var_animation_false. Animator bools are set as requests and cleared by var_animation_false
 * once the matching state plays. That call also refreshes stateInfo, so every state check earlier
 * in a frame sees the previous frame's state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class keyPress : MonoBehaviour 
{
    /// <summary>
    /// These are static, and statics outlive a scene load in Unity, so Start resets each of them to
    /// its starting value.
    /// </summary>
    public static bool pause;
    public static int gold_count;
    public static int gold_bang_count;
    public static int gold_count_end;
    public static bool fly_gold_die;
    public static bool mummy_die;
    public static bool die_sitdown;

    public float walk_speed;
    public float run_speed;
    public float walk_rotation_speed;
    public float run_rotation_speed;
    public float ray_distance;
    public float time_to_bored;

    /// <summary>
    /// Countdown in seconds toward a bored animation. It is refilled from time_to_bored in Start,
    /// after each bored pick, and whenever the animator is not in Wait.
    /// </summary>
    float time_bored;
    /// <summary>
    /// True while a turn toward yaw 90 (right) or 270 (left) is still in progress. left_right uses
    /// them to finish a turn after the key is released, and meanwhile they block running, crouching
    /// and the idle count.
    /// </summary>
    bool rightdown_rotate;
    bool leftdown_rotate;
    /// <summary>
    /// Set by if_not_center when the character stands more than 0.62 past a brick boundary and the
    /// way is clear. While it is true, Update keeps running the character forward with no input
    /// until it reaches the next stop point.
    /// </summary>
    bool down_run;
    /// <summary>
    /// Result of the last bricks_detect ray: false when a layer 8 collider lies within the ray's
    /// distance.
    /// </summary>
    bool move_allow;
    bool sitdown;
    bool bored;
    /// <summary>
    /// Layer index for every brick raycast; the mask 1&lt;&lt;8 is 256, so only colliders on layer
    /// 8 are hit.
    /// </summary>
    int ray_layer = 8;
    /// <summary>
    /// Cleared while the character stands on the exit trigger and set again when it leaves.
    /// left_right only runs the character while it is true.
    /// </summary>
    bool move_end = true;
    bool on_ground = true;
    /// <summary>
    /// Filled by the downward ray in is_on_ground and read by jump_fall. A frame where that ray
    /// misses leaves the previous hit in place.
    /// </summary>
    RaycastHit hit;

    public Animator boom;
    public Animator dust;
    public GameObject dust_obj;

    public float fly_speed;
    public float fly_rotation_speed;
    /// <summary>
    /// Target coordinate of a blast flight, set by blast: an x value for a sideways flight, a y
    /// value for an upward one.
    /// </summary>
    float fly_point;
    bool fly_left;
    bool fly_right;
    bool fly_up;

    /// <summary>
    /// Grid size in world units. It is used for centring on bricks and for the blast distance of
    /// two bricks, 4.4.
    /// </summary>
    float brick_length = 2.2f;

    //Бычек
    public Renderer Bangy;
    public static Renderer Bangy_skin;

    //Ракеты
    public GameObject rocket;
    public int rockets_number;
    public static List <GameObject>  bricks_list;
    /// <summary>
    /// Pool of inactive rockets built in Start. shoot_rocket takes the entry at rockets_number - 1
    /// and then decrements rockets_number, so the pool is used from its end and rockets_number
    /// doubles as the count still unfired.
    /// </summary>
    List <GameObject> rockets_list;

    //Объекты взрыва ракеты
    public GameObject explosion;
    public static List <GameObject>  explosion_list;

    //Взрыв кирпича и трупа
    public GameObject bang;
    public static List <GameObject>  bang_list;

    //Красные кирпичи
    public static List <GameObject>  red_bricks_list;
    /// <summary>
    /// While this is true, Update calls trap_off each frame until every red brick has passed
    /// trap_position.
    /// </summary>
    public static bool trap_switch_off;
    public static float trap_position;
    float trap_speed = 2f;

    //Мумия
    public static bool mummy_agr;
    //Золотые тельца
    public static bool[] gold_agr;

    //Огонь
    bool shoot;
    /// <summary>
    /// shoot stays true from a forward-shot request until the Shoot forward states have been
    /// entered and left again, and it keeps left_right from running meanwhile. shoot_delay records
    /// that those states were entered.
    /// </summary>
    bool shoot_delay;
    public float time_to_fire;
    /// <summary>
    /// Counts down only while a Shoot forward state plays; the forward rocket leaves when it is
    /// below zero in Shoot forward2.
    /// </summary>
    float time_fire;
    //Buoy скрипт управления
    Animator animator;
    /// <summary>
    /// Snapshot of animator layer 0. It is refreshed by var_animation_false at the end of Update
    /// and by GG_Enter_On_Level during the entry walk.
    /// </summary>
    AnimatorStateInfo stateInfo;

    //Выход из уровня
    public float start_position_z;
    public static bool end_level;
    public Animator dark_level;
    Light end_level_light;
    public float end_position_z;
    /// <summary>
    /// Start reads the Light of slot 2 and hides slot 0, and show_level_result activates every
    /// slot, so all three must be assigned.
    /// </summary>
    public GameObject[] end_level_objects = new GameObject[3] {null, null, null};
    public static List <GameObject> ostrovok_list;
    public GameObject ostrovok;
    public static float level_travel_time;
    Rigidbody my_rigidbody;
    /// <summary>
    /// True until the entry walk ends, that is until the animator reports Wait after Take gun.
    /// </summary>
    bool start_level = true; 

    /// <summary>
    /// Hover flags recomputed in shooting from the pooled rockets' and the menu buttons' mous
    /// fields. A mouse click fires only when both are false.
    /// </summary>
    bool mouse_over_the_mine;
    bool mouse_over_the_menu;
    List <Rocket> mouse_over_list;
    List <MouseCursore> mouse_over_list_menu;

    //Звуки
    AudioSource shot_audio;
    AudioSource run_audio;
    public static bool mute;



	// Use this for initialization
	void Start () 
    {
        // Mute is stored as an int. Only 1 means muted; any other stored value, or a missing key,
        // leaves sound on.
        if (PlayerPrefs.HasKey("Mute"))
        {
            if (PlayerPrefs.GetInt("Mute") == 1)
                mute = true;

            else
                mute = false;
        }
        else
            mute = false;

        // Time.timeScale is global and is not reset by loading a scene, so it is set back to
        // normal speed here.
        Time.timeScale = 1;

        run_audio = GetComponent<AudioSource>();
        // GameObject.Find sees only active objects, so Object022 must be active and carry an
        // AudioSource when Start runs.
        shot_audio = GameObject.Find("Object022").GetComponent<AudioSource>();

        my_rigidbody = GetComponent<Rigidbody>();
        end_level_light = end_level_objects[2].GetComponent<Light>();
        //Запоминаем время. Потом от этого показателя отнимем текущее и получим Level_travel_time
        level_travel_time = Time.timeSinceLevelLoad;

        Bangy_skin = Bangy;

        pause = false;

        gold_count = 0;
        gold_bang_count = 0;
        gold_count_end = 0;
        fly_gold_die = false;
        mummy_die = false;
        die_sitdown = false;

        trap_switch_off = false;
        trap_position = 2f;

        mummy_agr = false;
        gold_agr = new bool[] {false, false, false};

        end_level = false;


        //Buoy скрипт управления
        animator = GetComponent<Animator>(); //Получаем компонент аниматора
        //Раз в N секунд взрослый медведь позволяет себе развлечься.
        time_bored = time_to_bored;
        time_fire = time_to_fire;

        //Задаем массив костей
        bricks_list = new List<GameObject>();
        //Задаем массив ракет
        rockets_list = new List<GameObject>();
        //Задаем массив объектов взрыва ракеты
        explosion_list = new List<GameObject>();
        //Задаем массив объектов взрыва костей
        bang_list = new List<GameObject>();
        //Задаем массив компонентов ракет и их выключение
        mouse_over_list = new List<Rocket>();
        //Задаем массив красных кирпичей
        red_bricks_list = new List<GameObject>();

        //Наполняем массив ракет. И выключаем объекты.
        for (int i = 0; i < rockets_number; i++)
        {
            // Each loop pass adds one rocket, one explosion and one bang object. All three pools
            // therefore hold rockets_number entries, and their indices line up.
            GameObject rocket_obj = Instantiate(rocket) as GameObject;
            rocket_obj.GetComponent<Rocket>().bloom.SetActive(false);
            rocket_obj.SetActive(false);
            rockets_list.Add(rocket_obj);
            // This Rocket list parallels rockets_list, and shooting scans it for mouse hover.
            mouse_over_list.Add(rocket_obj.GetComponent<Rocket>());

            GameObject explosion_obj = Instantiate(explosion) as GameObject;
            explosion_obj.SetActive(false);
            explosion_list.Add(explosion_obj);

            GameObject bang_obj = Instantiate(bang) as GameObject;
            bang_obj.SetActive(false);
            bang_list.Add(bang_obj);
        }

        mouse_over_list_menu = new List<MouseCursore>();
        // All four menu buttons are looked up before one mute button is hidden below, because
        // GameObject.Find cannot return an inactive object. All four must be active at this point.
        mouse_over_list_menu.Add(GameObject.Find("Menu1").GetComponent<MouseCursore>());
        mouse_over_list_menu.Add(GameObject.Find("Replay").GetComponent<MouseCursore>());
        mouse_over_list_menu.Add(GameObject.Find("Mute_on").GetComponent<MouseCursore>());
        mouse_over_list_menu.Add(GameObject.Find("Mute_off").GetComponent<MouseCursore>());

        // Only the button for the current state stays visible: Mute_off when muted, Mute_on
        // otherwise.
        if (mute)
            GameObject.Find("Mute_on").SetActive(false);
        else
            GameObject.Find("Mute_off").SetActive(false);

        //Задаем массив кусочков островов
        ostrovok_list = new List<GameObject>();

        //Наполняем массив островков. И выключаем объекты.
        for (int i = 0; i < 10; i++)
        {
            // Pool of ten inactive ostrovok copies, exposed through the static ostrovok_list.
            GameObject ostrovok_obj = Instantiate(ostrovok) as GameObject;
            ostrovok_obj.SetActive(false);
            ostrovok_list.Add(ostrovok_obj);
        }

        // Slot 0 of the result objects stays hidden until show_level_result turns all three on.
        end_level_objects[0].SetActive(false);
    }
	
	// Update is called once per frame
	void Update () 
    {
        // While pause is true nothing below runs, including the stateInfo refresh at the end, so
        // no movement, input or animator bookkeeping happens.
        if(!pause)
        {
        // This check uses last frame's stateInfo. In this class die_sitdown is cleared only by
        // Start.
        if(stateInfo.IsName("Gold death2"))
            die_sitdown = true;
    
        // Footstep volume is 0.46 only while Run or Rotate plays with the character on the ground.
        // In the air, and in any other state, it is 0.
        if (stateInfo.IsName("Run") || stateInfo.IsName("Rotate"))
        {
            if (on_ground)
            {
                run_audio.volume = 0.46f;
            }
            else
            {
                run_audio.volume = 0;
            }
        }
        else
            run_audio.volume = 0;

        if(stateInfo.IsName("Run") && (on_ground))
        {
            // The dust needs a horizontal axis beyond ±0.05, a yaw of exactly 90 or 270 after
            // truncation, and no blast flight. Every other case turns the Dust bool off.
            if ((((Input.GetAxis("Horizontal") > 0.05) | (Input.GetAxis("Horizontal") < -0.05)) && on_ground))
            {
                if ((((int)transform.eulerAngles.y == 90) || ((int)transform.eulerAngles.y == 270)) && !fly_left && !fly_right && !fly_up)
                {
                    if ((int)transform.eulerAngles.y == 90)
                    {
                        // The offsets are mirrored for the two facings, so in both cases the dust
                        // sits 0.755 behind the character in x and 0.585 below it.
                        dust_obj.transform.position = transform.position - new Vector3(0.755f, 0.585f, 0);
                    }
                    else
                        if ((int)transform.eulerAngles.y == 270)
                    {
                        dust_obj.transform.position = transform.position + new Vector3(0.755f, -0.585f, 0);
                    }
                    dust_obj.transform.eulerAngles = transform.eulerAngles - new Vector3(0f, 90f, 0f);
                    dust.SetBool("Dust", true);
                }
                else
                    dust.SetBool("Dust", false);
            }
            else
                dust.SetBool("Dust", false);
        }
        else
            dust.SetBool("Dust", false);

        // GG_Enter_On_Level refreshes stateInfo itself, since var_animation_false in the other
        // branch does not run during the entry walk.
        if(start_level)
        {
        //Идем в огонь (ворота отворены)
            GG_Enter_On_Level(); //Играем анимации
        }
        else
            if (!start_level)
        {
            //THE GAME IS START

            if (fly_left)
            {
                // Blast flights come before any ground logic, and at most one runs per frame,
                // checked in the order left, right, up. Each keeps mummy_agr true.
                mummy_agr = true;
                flying_left();
            }
            else
                if (fly_right)
            {
                mummy_agr = true;
                flying_right();
            }
            else
                if (fly_up)
            {
                mummy_agr = true;
                flying_up();
            }
            else
            {
                //Is GG on the ground
                is_on_ground();
                //Если нет костей и уровень пройден
                bricks_detect(Vector3.forward, ray_distance);
                // The order matters. is_on_ground refreshes on_ground and hit, bricks_detect sets
                // move_allow from a forward ray, and if_not_center then uses move_allow to decide
                // down_run, all before on_ground is tested below.
                if_not_center();

                if(on_ground)
                {
                    if (stateInfo.IsName("Run"))
                    mummy_agr = true;
                    else
                    mummy_agr = false;

                // Input and movement run only while neither death flag is set. Once end_level is
                // set, the walk-out replaces all player input.
                if(!fly_gold_die)
                {
                    if(!mummy_die)
                    {
                        if(end_level)
                        {
                            GG_Exit_From_Level();
                        }
                        else
                        {
                            up_down();
                            wait_and_bored();
                            shooting();
                            // Turning and running are blocked while crouched, bored or in a
                            // forward shot. up_down, wait_and_bored and shooting run first, so
                            // those flags are set this frame.
                            if ((!sitdown && !bored) && (!shoot && !fly_gold_die))
                            {
                                left_right();

                                // With no horizontal input, down_run keeps the character running
                                // to the next stop. Facing 90 from x = 3.0, 3.0 % 2.2 = 0.8 is
                                // above 0.62, so it runs until x passes 4.4, where the remainder
                                // drops near 0 and if_not_center clears down_run.
                                if (Input.GetAxis("Horizontal") == 0 && down_run && !rightdown_rotate && !leftdown_rotate)
                                {
                                    animator.SetBool("Run", true);
                                    transform.Translate(Vector3.forward * run_speed * Time.deltaTime);
                                }
                            }
                        }
                    }
                }
                else //если слетел ворот
                {
                    // With fly_gold_die set, input is ignored and Wait plus Gold death are
                    // requested every grounded frame.
                    animator.SetBool("Wait", true);
                    animator.SetBool("Gold death", true);
                }

                // A grounded frame in Jump down requests Wait, as does every grounded frame with
                // fly_gold_die set.
                if(fly_gold_die)
                    animator.SetBool("Wait", true);
                else
                    if(stateInfo.IsName("Jump down"))
                    animator.SetBool("Wait", true);
                }
                else
                {
                    // In the air, jump_fall picks a fall or jump animation from the drop measured
                    // by is_on_ground, and a pending down_run keeps the character moving forward
                    // while it drops.
                    jump_fall();

                    if (down_run)
                        transform.Translate(Vector3.forward * run_speed * Time.deltaTime);
                }
            }

            if (trap_switch_off)
                 trap_off();

            //Animation sounds and false
            var_animation_false();

            // The boredom countdown only runs across uninterrupted Wait; any other state refills
            // it. Here stateInfo was just refreshed, so this tests the current state.
            if (!stateInfo.IsName("Wait"))
                time_bored = time_to_bored;
        }
        }
	}
    /// <summary>
    /// The exit counts only when the character is on the ground, not in a blast flight, and within
    /// 0.15 in x of the trigger's centre. With the exit at x = 8.8, any x from 8.65 to 8.95 ends
    /// the level.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if(other.name == "Exit")
        {
            if ((on_ground) && (!fly_left && !fly_up && !fly_right))
            {
                if ((transform.position.x <= other.transform.position.x + 0.15f) && (transform.position.x >= other.transform.position.x - 0.15f))
                {
                    // With move_end false, left_right no longer runs the character; OnTriggerExit
                    // sets it back.
                    move_end = false;
                    end_level = true; //На уровне закончились кости
                }
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if(other.name == "Exit")
        {
            move_end = true;
        }
    }

    //Встаем на выход из огня
    void GG_Enter_On_Level()
    {
        // Walks forward while z is above start_position_z, then snaps z to that value. After that,
        // the Take gun request and the camera flag repeat each frame until Wait is reached.
        if(transform.position.z > start_position_z)
        {
            transform.Translate(Vector3.forward * walk_speed * Time.deltaTime);
        }
        else
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, start_position_z);
            animator.SetBool("Take gun", true);
            CameraScript.start_level = true;
        }
        // Refreshed here because var_animation_false does not run during the entry. The game logic
        // starts once the animator reports Wait.
        stateInfo = animator.GetCurrentAnimatorStateInfo(0);
        if(stateInfo.IsName("Wait"))
            start_level = false;
    }
    //Выходим из огня
    void GG_Exit_From_Level()
    {
        // Wait and Put gun are requested every frame. The character turns and walks out only once
        // the animator is in Walk 0.
        animator.SetBool("Wait", true);
        animator.SetBool("Put gun", true);

        if(stateInfo.IsName("Walk 0"))
        {
            // Turns toward yaw 0: yaw in (180, 358] turns up (increasing), and yaw in [2, 180)
            // turns down. Inside that band around 0, it walks forward while z is below
            // end_position_z, darkening the level, and on arrival shows the result.
            if(transform.rotation.eulerAngles.y > 180 && transform.rotation.eulerAngles.y <= 358)
                transform.Rotate(Vector3.up, walk_rotation_speed * Time.deltaTime);
            else
                if(transform.rotation.eulerAngles.y < 180 && transform.rotation.eulerAngles.y >= 2)
                transform.Rotate(Vector3.down, walk_rotation_speed * Time.deltaTime);
            else
                if(transform.position.z < end_position_z)
            {
                transform.Translate(Vector3.forward * walk_speed * Time.deltaTime);
                dark_level.SetBool("Bool", true);
            }
            else
            {
                //End level show
                show_level_result();

            }

        }
    }

    void show_level_result()
    {
        // FindObjectsOfType returns only active objects, and this player is one of them. This loop
        // therefore also deactivates the player, so its Update no longer runs. Objects named
        // Directional light are the only ones kept.
        GameObject[] go = FindObjectsOfType(typeof(GameObject)) as GameObject[];

        foreach(GameObject obj in go)
        {
            if(obj.name != "Directional light")
                obj.SetActive(false);
        }

        // The three result objects are switched on after the loop, which also reactivates any of
        // them that were just turned off.
        for(int i = 0; i < end_level_objects.Length; i++)
            end_level_objects[i].SetActive(true);

        end_level_light.intensity = 0.82f;

        //Присуждаем ачивку
        PlayerPrefs.SetInt("level_open_" + Application.loadedLevelName.ToString(), 1);

        // gold_mini_ keeps the best result. It is written when the key is missing or when
        // gold_count_end beats the stored value, so a worse run never lowers it.
        if (PlayerPrefs.HasKey("gold_mini_" + Application.loadedLevelName.ToString()))
        {
            if (PlayerPrefs.GetInt("gold_mini_" + Application.loadedLevelName.ToString()) < gold_count_end)
            {
                PlayerPrefs.SetInt("gold_mini_" + Application.loadedLevelName.ToString(), gold_count_end);
            }
        }
        else
            PlayerPrefs.SetInt("gold_mini_" + Application.loadedLevelName.ToString(), gold_count_end);

        // The scene name must parse as an integer, or int.Parse throws. Levels below 20 also
        // unlock the next one; for example, scene 7 writes level_open_8 = 1.
        if(int.Parse(Application.loadedLevelName) < 20)
            PlayerPrefs.SetInt("level_open_" + (int.Parse(Application.loadedLevelName) + 1).ToString(), 1);

        //Сохраняем
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Vertical input beyond ±0.01 crouches into Wait up or Wait down, but only when not running
    /// on, turning or bored. After release, sitdown stays true, and Wait keeps being requested,
    /// until the animator reports Wait.
    /// </summary>
    void up_down()
    {
        //Присядем, мишка
        if((Input.GetAxis("Vertical") > 0.01) && !down_run && !rightdown_rotate && !leftdown_rotate && !bored)
        {
            sitdown = true;
            animator.SetBool("Wait up", true);
        }
        else if((Input.GetAxis("Vertical") < -0.01) && !down_run && !rightdown_rotate && !leftdown_rotate && !bored)
        {
            sitdown = true;
            animator.SetBool("Wait down", true);
        }
        else
        {
            if(sitdown)
                animator.SetBool("Wait", true);
            if(stateInfo.IsName("Wait"))
                sitdown = false;
        }

    }
    /// <summary>
    /// Yaw 90 faces right and 270 faces left. Pressing right snaps to 90 once yaw is at most 90.1,
    /// and runs if the forward ray is clear and move_end holds; otherwise it turns toward 90,
    /// lowering yaw by run_rotation_speed per second. From 270 at 180 degrees per second, the turn
    /// takes about one second. Left mirrors this toward 270. Releasing mid-turn leaves the rotate
    /// flag set, so the lower blocks complete the turn.
    /// </summary>
    void left_right()
    {
        //Если нажата клавиша вправо и не происходит поворота влево
        if((Input.GetAxis("Horizontal") > 0.01))
        {
            leftdown_rotate = false;

            //Поворачиваем деда к стене
            if(transform.rotation.eulerAngles.y <= 90.1)
            {
                // Snapping to exactly 90 matters because other methods compare the truncated yaw
                // to 90 or 270 with ==.
                transform.eulerAngles = new Vector3(0f, 90f, 0f);
                rightdown_rotate = false;

                if (move_allow && move_end)
                {
                    animator.SetBool("Run", true);
                    transform.Translate(Vector3.forward * run_speed * Time.deltaTime);
                }
            }
            else
            {
                animator.SetBool("Rotate", true);
                transform.Rotate(Vector3.down, run_rotation_speed * Time.deltaTime);
                rightdown_rotate = true;
            }
        }
        //Если нажата клавиша влево и не происходит поворота вправо
        else if((Input.GetAxis("Horizontal") < -0.01))
        {
            rightdown_rotate = false;

            if (transform.rotation.eulerAngles.y >= 269.9)
            {
                transform.eulerAngles = new Vector3(0f, 270f, 0f);
                leftdown_rotate = false;

                if (move_allow && move_end)
                {
                    animator.SetBool("Run", true);
                    transform.Translate(Vector3.forward * run_speed * Time.deltaTime); 
                }
            } 
            else
            {
                animator.SetBool("Rotate", true);
                transform.Rotate(Vector3.up, run_rotation_speed * Time.deltaTime);
                leftdown_rotate = true;
            }
        }

        //Если отпущена клавиша "Вправо" и не отпущена клавиша "Влево" (и происходит поворот вправо)
        if(Input.GetAxis("Horizontal") == 0 && rightdown_rotate)
        {
            // Finishes a right turn after release without running, ending with the same threshold
            // and snap as above.
            if (transform.rotation.eulerAngles.y <= 90.1)
            {
                transform.eulerAngles = new Vector3(0f, 90f, 0f);
                rightdown_rotate = false;
            } 
            else
            {
                animator.SetBool("Rotate", true);
                transform.Rotate(Vector3.down, run_rotation_speed * Time.deltaTime);
            }
        }
        //Обратно, если отпущена клавиша "Влево" и не отпущена клавиша "Вправо" (и происходит поворот влево)
        else if (Input.GetAxis("Horizontal") == 0 && leftdown_rotate)
        {
            if (transform.rotation.eulerAngles.y >= 269.9)
            {
                transform.eulerAngles = new Vector3(0f, 270f, 0f);
                leftdown_rotate = false;
            }
            else
            {
                animator.SetBool("Rotate", true);
                transform.Rotate(Vector3.up, run_rotation_speed * Time.deltaTime);
            }
        }
    }
    #region Костный детектор
    /// <summary>
    /// Casts from the character's position along my_direction, turned into world space, against
    /// layer 8 only. A hit within my_distance clears move_allow, and no hit sets it. Callers pass
    /// forward for running, forward or back for sideways flights, and up with 1.6 for upward
    /// flight.
    /// </summary>
    void bricks_detect(Vector3 my_direction, float my_distance)
    {
        if (Physics.Raycast(transform.position, transform.TransformDirection(my_direction), my_distance, 1<<ray_layer))
            move_allow = false;
        else
            move_allow = true;
    }
    /// <summary>
    /// Decides down_run from the position within the current 2.2 brick. Facing 90, x = 5.5 gives
    /// 5.5 % 2.2 = 1.1, above 0.62, so down_run is set if move_allow holds, while x = 5.0 gives 0.6
    /// and clears it. Facing 270, x is shifted by 0.5 first. At any other yaw, down_run keeps its
    /// value.
    /// </summary>
    void if_not_center()
    {
        //Если повернут на право
        if ((int)transform.eulerAngles.y == 90)
        {
            //Чтобы детектор не срабатывал при подходе к центру кости      
            if (transform.position.x % brick_length <= 0.62f || !move_allow)
                down_run = false;
            //Если перс далеко от центра
            else
                if (transform.position.x % brick_length > 0.62f && move_allow)
                down_run = true;
        }
        //Если повернут на лево, то все аналогичто
        else if ((int)transform.eulerAngles.y == 270)
        {
            //Чтобы детектор не срабатывал при подходе к центру кости             
            if ((transform.position.x + 0.5f) % brick_length <= 0.62f || !move_allow)
                down_run = false;
            //Если перс далеко от центра           
            else
                if ((transform.position.x + 0.5f) % brick_length > 0.62f && move_allow)
                down_run = true;
        }
    }
    #endregion
    #region bieden wait and bored
    /// <summary>
    /// Counts idle time when there is no vertical input and either the forward ray is blocked, or
    /// there is no horizontal input with no run-on or turn pending. While time is left it requests
    /// Wait; when time runs out it requests one random bored animation and refills the countdown.
    /// The bored flag then comes from the animator state.
    /// </summary>
    void wait_and_bored()
    {
        // Считаем время первого перехода в режим бременения
        if ((Input.GetAxis("Vertical") == 0) && ((Input.GetAxis("Horizontal") == 0) && !down_run && !rightdown_rotate && !leftdown_rotate || !move_allow))
            {
                time_bored -= Time.deltaTime;
                if (time_bored > 0)
                {
                    animator.SetBool("Wait", true);
                }//Решаем рандомная ли будет анимация
                else
                {
                    // One draw picks among five ranges 0.2 wide, an even 20 percent each.
                    float pick = Random.value;
                    if (pick < 0.2)
                    {
                        animator.SetBool("Bored", true);
                    }
                    else if (pick >= 0.2 && pick < 0.4)
                        animator.SetBool("Bored left", true);
                    else if (pick >= 0.4 && pick < 0.6)
                        animator.SetBool("Bored right", true);
                    else if (pick >= 0.6 && pick < 0.8)
                        animator.SetBool("Bored jump right", true);
                    else
                        animator.SetBool("Bored jump left", true);

                    time_bored = time_to_bored;
                } 
            }

            // Проверка в режиме ли мы бременения сейчас
            if (stateInfo.IsName("Bored") || stateInfo.IsName("Bored right") || stateInfo.IsName("Bored left") || stateInfo.IsName("Bored jump right") || stateInfo.IsName("Bored jump left"))
                bored = true;
            else
                bored = false;
    }
    #endregion
    #region shooting

    /// <summary>
    /// Each hover scan stops at the first raised mous flag, and an empty list leaves its flag
    /// unchanged. A shot needs rockets left, no boredom, and a yaw of 90, 180 or 270. From Wait up
    /// or Wait down a rocket leaves at once. From Wait or Run, facing 90 or 270, only the Shoot
    /// forward request and the shoot flag are set.
    /// </summary>
    void shooting()
    {
        for (int i = 0; i < mouse_over_list.Count; i++)
        {
            if (mouse_over_list[i].mous)
            {
                mouse_over_the_mine = true;
                break;
            }
            else
                mouse_over_the_mine = false;
        }

        for (int i = 0; i < mouse_over_list_menu.Count; i++)
        {
            if (mouse_over_list_menu[i].mous)
            {
                mouse_over_the_menu = true;
                break;
            }
            else
                mouse_over_the_menu = false;
        }
        
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Mouse0)&& !mouse_over_the_mine && !mouse_over_the_menu)
        {
            //Если ракеты есть и не происходит выстрелов на данный момент.
            if (rockets_number > 0 && !bored)
            {
                if ((int)transform.eulerAngles.y == 90 || ((int)transform.eulerAngles.y == 180 || (int)transform.eulerAngles.y == 270))
                {//перс стоит на видном именно повороте
                    if (stateInfo.IsName("Wait up"))
                    {                        
                        shot_audio.Play();
                        animator.SetBool("Shoot up", true);
                        shoot_rocket("up");                        
                        boom.SetTrigger("Boom");
                    } else if (stateInfo.IsName("Wait down"))
                    {                        
                        shot_audio.Play();
                        animator.SetBool("Shoot down", true);
                        boom.SetTrigger("Boom");
                        shoot_rocket("down");
                    } else if (stateInfo.IsName("Wait") || stateInfo.IsName("Run"))
                    {
                        if ((int)transform.eulerAngles.y == 90 || (int)transform.eulerAngles.y == 270)
                        {
                            animator.SetBool("Shoot forward", true);
                            shoot = true;
                        }
                    }
                }
            }
        }

        // time_fire counts from the start of Shoot forward1. With time_to_fire at 0.3, the rocket
        // leaves on the first Shoot forward2 frame after 0.3 seconds in those states, and each
        // launch restarts the countdown.
        if(time_fire < 0 && stateInfo.IsName("Shoot forward2"))
        {
            time_fire = time_to_fire;
            shot_audio.Play();
            shoot_rocket("forward");
            boom.SetTrigger("Boom");
        }
        //shoot_delay - переменная которая включает проверку пока не проиграется анимация стрельбы "прямо"
        if(stateInfo.IsName("Shoot forward1") || stateInfo.IsName("Shoot forward2") ||  stateInfo.IsName("Shoot forward3"))
        {
            time_fire -= Time.deltaTime;
            shoot_delay = true;
        }
        //Иначе перезапускаем эти переменные, чтобы корректно сработал код выше
        else
        {
            // Leaving the forward states refills time_fire. If a forward shot was under way, shoot
            // is also cleared, so turning and running resume.
            time_fire = time_to_fire;
            if(shoot_delay)
            {
                shoot_delay = false;
                shoot = false;
            }
        }
    }

    //Стреляем и перемещаем ракету
    void shoot_rocket(string pos)
    {
        // Uses pool slot rockets_number - 1, so at least one rocket must be left. The offsets
        // place the rocket relative to the body and are mirrored in x and z between yaw 90 and
        // 270. The rocket is then activated, and rockets_number, which is both the ammo count and
        // the next pool index, is lowered by one.
        if(pos == "forward")
        {
            //В зависимости от угла поворота определяем позицию ракеты
            if((int)transform.eulerAngles.y == 90) //наперед
                rockets_list[rockets_number - 1].transform.position = transform.position + new Vector3(0.642966f, 0.21483f, -0.3504815f);
            else
                if((int)transform.eulerAngles.y == 270) //назад
                rockets_list[rockets_number - 1].transform.position = transform.position + new Vector3(-0.642966f, 0.21483f, 0.3504815f);

            // A forward rocket takes the character's own rotation, so it points the way the
            // character faces.
            rockets_list[rockets_number - 1].transform.eulerAngles = transform.eulerAngles;
        }
        else
            if(pos == "down")
        {
            //В зависимости от угла поворота определяем позицию ракеты
            if((int)transform.eulerAngles.y == 90) //наперед
                rockets_list[rockets_number - 1].transform.position = transform.position + new Vector3(0.137519f, -0.4f, 0.1969552f);
            else
                if((int)transform.eulerAngles.y == 270) //назад
                rockets_list[rockets_number - 1].transform.position = transform.position + new Vector3(-0.137519f, -0.4f, -0.1969552f);
            else
                if((int)transform.eulerAngles.y == 180) //назад
                rockets_list[rockets_number - 1].transform.position = transform.position + new Vector3(-0.137519f, -0.4f, -0.1969552f);

            // Down shots get x rotation 90 and up shots get 270, whatever the facing.
            rockets_list[rockets_number - 1].transform.eulerAngles = new Vector3(90f, 0f, 0f);
        }
        else
            if(pos == "up")
        {
            //В зависимости от угла поворота определяем позицию ракеты
            if((int)transform.eulerAngles.y == 90) //наперед
                rockets_list[rockets_number - 1].transform.position = transform.position + new Vector3(0f, 1.4f, -0.0457866f);
            else
                if((int)transform.eulerAngles.y == 270) //назад
                rockets_list[rockets_number - 1].transform.position = transform.position + new Vector3(0f, 1.4f, 0.0457866f);
            else
                if((int)transform.eulerAngles.y == 180) //назад
                rockets_list[rockets_number - 1].transform.position = transform.position + new Vector3(0f, 1.4f, 0.0457866f);

            rockets_list[rockets_number - 1].transform.eulerAngles = new Vector3(270f, 0f, 0f);
        }


        //Активируем ракету
        rockets_list[rockets_number - 1].SetActive(true);
        //Уменьшаем число ракет
        rockets_number -= 1;
    }
    #endregion

    #region ACTUALLY UNDERSTOOD
    /// <summary>
    /// Reads hit.distance from the last downward ray. Above 6 units, the fall is fatal: it sets
    /// fly_gold_die and requests Fall. Above 4 and up to 6 it requests Jump down, and 4 or less
    /// changes nothing. A drop of 5 plays Jump down; a drop of 7 kills.
    /// </summary>
    void jump_fall()
    {        
        //ВНИЗ с прыгом
        if(hit.distance > 6)
        {            
            fly_gold_die = true;
            animator.SetBool("Fall", true);
            animator.SetBool("Wait", false);
        }       
        else
            if((hit.distance > 4) && (hit.distance <= 6))
        {            
            animator.SetBool("Jump down", true);
            animator.SetBool("Wait", false);
        }

    }
    /// <summary>
    /// Casts down 25 units against layer 8 and keeps the hit for jump_fall. The character is
    /// airborne only when the ground is more than 1 unit below and the body falls faster than 0.3
    /// per second, so a short drop or slow descent still counts as grounded. With no hit, on_ground
    /// keeps its last value.
    /// </summary>
    void is_on_ground()
    {
        //Перс на земле?
        if(Physics.Raycast(transform.position, transform.TransformDirection(Vector3.down), out hit, 25f, 1<<ray_layer))            
        {
            if((hit.distance > 1) && (my_rigidbody.velocity.y < -0.3f))
            {
                on_ground = false;
                mummy_agr = true;
            }
            else
                    on_ground = true;
        }
    }

    /// <summary>
    /// A mine's blast throws the player two brick lengths: up when the mine is below him, else
    /// sideways away from it. The flying moves below then fly him.
    /// </summary>
    public void blast(Vector3 mine)
    {
        // The below test comes first, so a mine under the player sends him up even when it is off
        // to one side. A player at x = 10 with a mine at x = 11 on the same height gets fly_left,
        // with fly_point 10 - 4.4 = 5.6.
        if (mine.y < transform.position.y)
        {
            fly_up = true;
            fly_point = transform.position.y + 2 * brick_length;
        }
        else if (mine.x > transform.position.x)
        {
            fly_left = true;
            fly_point = transform.position.x - 2 * brick_length;
        }
        else
        {
            fly_right = true;
            fly_point = transform.position.x + 2 * brick_length;
        }
    }

    /// <summary>
    /// fly_left and fly_point are set by blast when a mine goes off.
    /// Physics is frozen while the flight runs, and the player's own Translate calls move it.
    /// </summary>
    void flying_left()
    {
        animator.SetBool("Wait", false);
        my_rigidbody.useGravity = false; //Отключаем сопротивление воздуха
        my_rigidbody.constraints = RigidbodyConstraints.FreezeAll;//Задаем правила вращения и перемещения
        rightdown_rotate = false;
        leftdown_rotate = false;

        //Задаем позицию в пространстве
        if(transform.eulerAngles.y < 180) //Право
        {
            // Any turn is completed first: yaw below 180 settles at 90, otherwise at 270, turning
            // by fly_rotation_speed. No flight movement happens until the yaw truncates to exactly
            // 90 or 270.
            if(transform.rotation.eulerAngles.y <= 90.1)
                transform.eulerAngles = new Vector3(0f, 90f, 0f);
            else
                transform.Rotate(Vector3.down, fly_rotation_speed * Time.deltaTime);
        }
        else
        {
            if(transform.rotation.eulerAngles.y >= 269.9)
                transform.eulerAngles = new Vector3(0f, 270f, 0f);
            else
                transform.Rotate(Vector3.up, fly_rotation_speed * Time.deltaTime);
        }

        if((int)transform.eulerAngles.y == 270 || (int)transform.eulerAngles.y == 90)
        {
            //Дистанция полета
            if(transform.position.x - fly_point >= 0.1f)
            {
                //Обнаружен костный хвост?
                if((int)transform.eulerAngles.y == 270)
                    bricks_detect(Vector3.forward, ray_distance);
                else
                    if((int)transform.eulerAngles.y == 90)
                    bricks_detect(Vector3.back, ray_distance);

                // While moving, height drifts at 1/2.5 of fly_speed toward the nearest multiple of
                // 2.2. At y = 3.0 the remainder is 0.8, not above 1.1, so it drifts down toward
                // 2.2.
                if(move_allow)
                {
                    //костный хвост под или над нами
                    if(transform.position.y % brick_length > brick_length / 2)
                        transform.Translate(Vector3.up * fly_speed / 2.5f * Time.deltaTime);
                    else
                        transform.Translate(Vector3.down * fly_speed / 2.5f * Time.deltaTime);

                    //перемещение
                    if((int)transform.eulerAngles.y == 270)
                    {
                        transform.Translate(Vector3.forward * fly_speed * Time.deltaTime);
                        animator.SetBool("Fly forward", true);
                    }
                    else
                        if((int)transform.eulerAngles.y == 90)
                    {
                        transform.Translate(Vector3.back * fly_speed * Time.deltaTime);
                        animator.SetBool("Fly back", true);

                    }
                }

                else //Нет хвоста или конец полета
                {
                    // Ending the flight restores gravity and lifts only the Y position freeze; the
                    // other freeze flags from FreezeAll stay set.
                    my_rigidbody.useGravity = true; //Активируем сопротивление воздуха обратно
                    my_rigidbody.constraints = my_rigidbody.constraints & ~(RigidbodyConstraints.FreezePositionY);//Корректируем правила вращения и перемещения (~ 4 и &)
                    animator.SetBool("Wait", true);
                    fly_left = false;
                }
            }
            else //Нет пролетов или конец
            {
                my_rigidbody.useGravity = true; //Активируем сопротивление воздуха обратно
                my_rigidbody.constraints = my_rigidbody.constraints & ~(RigidbodyConstraints.FreezePositionY); //Корректируем правила вращения и перемещения (~ 4 и &)
                animator.SetBool("Wait", true);
                fly_left = false;
            }
        }

    }
    /// <summary>
    /// Mirror of flying_left toward +x. It runs while x has not passed fly_point, with no 0.1
    /// margin; facing 90 moves forward and facing 270 moves backward.
    /// </summary>
    void flying_right()
    {
        animator.SetBool("Wait", false);
        my_rigidbody.useGravity = false;
        my_rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        rightdown_rotate = false;
        leftdown_rotate = false;

        if(transform.eulerAngles.y < 180) //Право
        {
            if(transform.rotation.eulerAngles.y <= 90.1)
                transform.eulerAngles = new Vector3(0f, 90f, 0f);
            else
                transform.Rotate(Vector3.down, fly_rotation_speed * Time.deltaTime);
        }
        else
        {
            if(transform.rotation.eulerAngles.y >= 269.9)
                transform.eulerAngles = new Vector3(0f, 270f, 0f);
            else
                transform.Rotate(Vector3.up, fly_rotation_speed * Time.deltaTime);
        }

        if((int)transform.eulerAngles.y == 270 || (int)transform.eulerAngles.y == 90)
        {
            if(fly_point - transform.position.x >= 0)
            {
                if((int)transform.eulerAngles.y == 90)
                    bricks_detect(Vector3.forward, ray_distance);

                else
                    if((int)transform.eulerAngles.y == 270)
                    bricks_detect(Vector3.back, ray_distance);

                if(move_allow)
                {
                    if(transform.position.y % brick_length > brick_length / 2)
                        transform.Translate(Vector3.up * fly_speed / 2.5f * Time.deltaTime);
                    else
                        transform.Translate(Vector3.down * fly_speed / 2.5f * Time.deltaTime);

                    if((int)transform.eulerAngles.y == 90)
                    {
                        transform.Translate(Vector3.forward * fly_speed * Time.deltaTime);
                        animator.SetBool("Fly forward", true);
                    }
                    else
                        if((int)transform.eulerAngles.y == 270)
                    {
                        transform.Translate(Vector3.back * fly_speed * Time.deltaTime);
                        animator.SetBool("Fly back", true);
                    }
                }
                else 
                {
                    my_rigidbody.useGravity = true; 
                    my_rigidbody.constraints = my_rigidbody.constraints & ~(RigidbodyConstraints.FreezePositionY);
                    animator.SetBool("Wait", true);
                    fly_right = false;
                }
            }
            else 
            {
                 my_rigidbody.useGravity = true; 
                 my_rigidbody.constraints = my_rigidbody.constraints & ~(RigidbodyConstraints.FreezePositionY);
                 animator.SetBool("Wait", true);
                 fly_right = false;
            }
        }
    }
    /// <summary>
    /// Rises at fly_speed until y passes fly_point or a layer 8 collider lies within 1.6 above.
    /// Meanwhile x drifts at 1/2.5 of fly_speed toward the nearest multiple of 2.2. The local
    /// direction is picked so the drift acts the same in world x for either facing.
    /// </summary>
    void flying_up()
    {
        animator.SetBool("Wait", false);
        my_rigidbody.useGravity = false;
        my_rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        rightdown_rotate = false;
        leftdown_rotate = false;

        if(transform.eulerAngles.y < 180) //Право
        {
            if(transform.rotation.eulerAngles.y <= 90.1)
                transform.eulerAngles = new Vector3(0f, 90f, 0f);
            else
                transform.Rotate(Vector3.down, fly_rotation_speed * Time.deltaTime);
        }
        else
        {
            if(transform.rotation.eulerAngles.y >= 269.9)
                transform.eulerAngles = new Vector3(0f, 270f, 0f);
            else
                transform.Rotate(Vector3.up, fly_rotation_speed * Time.deltaTime);
        }

        if((int)transform.eulerAngles.y == 270 || (int)transform.eulerAngles.y == 90)
        {
            if(fly_point - transform.position.y >= 0)
            {
                bricks_detect(Vector3.up, 1.6f);
                if(move_allow)
                {
                    //костный хвост под или над нами
                    if(transform.position.x % brick_length > brick_length / 2)
                    {
                        if((int)transform.eulerAngles.y == 270)
                            transform.Translate(Vector3.back * fly_speed / 2.5f * Time.deltaTime);
                        else
                            if((int)transform.eulerAngles.y == 90)
                            transform.Translate(Vector3.forward * fly_speed / 2.5f * Time.deltaTime);
                    }
                    else
                    {
                        if((int)transform.eulerAngles.y == 270)
                            transform.Translate(Vector3.forward * fly_speed / 2.5f * Time.deltaTime);
                        else
                            if((int)transform.eulerAngles.y == 90)
                            transform.Translate(Vector3.back * fly_speed / 2.5f * Time.deltaTime);
                    }
                    transform.Translate(Vector3.up * fly_speed * Time.deltaTime);
                    animator.SetBool("Fly up", true);
                }
                else
                {
                    my_rigidbody.useGravity = true; 
                    my_rigidbody.constraints = my_rigidbody.constraints & ~(RigidbodyConstraints.FreezePositionY); 
                    animator.SetBool("Wait", true);
                    fly_up = false;
                }
            }
            else
            {
                my_rigidbody.useGravity = true;
                my_rigidbody.constraints = my_rigidbody.constraints & ~(RigidbodyConstraints.FreezePositionY); 
                animator.SetBool("Wait", true);                
                fly_up = false;
            }
        }

    }
    #endregion

    /// <summary>
    /// Moves each red brick along its local y at trap_speed, 2 units per second, while its z is at
    /// most trap_position, and drops it from the list once past. RemoveAt(i--) keeps the index on
    /// the element that shifts into the freed slot. An empty list clears the flag, and Update then
    /// stops calling this.
    /// </summary>
    void trap_off()
    {
        for(int i = 0; i < red_bricks_list.Count; i++)
        {
            if(red_bricks_list[i].transform.position.z <= trap_position)
            {
                red_bricks_list[i].transform.Translate(new Vector3(0f, trap_speed, 0f) * Time.deltaTime);
            }
            else
                red_bricks_list.RemoveAt(i--);
        }

        if(red_bricks_list.Count <= 0)
            trap_switch_off = false;
    }
    /// <summary>
    /// Each animator bool works as a one-shot request: logic sets it, and it is cleared here once
    /// the animator is in the matching state. Only the first matching state in the chain is handled
    /// per frame. This call also refreshes stateInfo, so it must stay last in Update for the next
    /// frame's checks.
    /// </summary>
    void var_animation_false()
    {
        stateInfo = animator.GetCurrentAnimatorStateInfo(0); //Получение информации от аниматора

        if (stateInfo.IsName("Take gun"))
            animator.SetBool("Take gun", false);
        else
            if (stateInfo.IsName("Bored"))
            animator.SetBool("Bored", false);
        else
            if (stateInfo.IsName("Bored jump left"))
            animator.SetBool("Bored jump left", false);
        else
            if (stateInfo.IsName("Bored jump right"))
            animator.SetBool("Bored jump right", false);
        else
            if (stateInfo.IsName("Bored left"))
            animator.SetBool("Bored left", false);
        else
            if (stateInfo.IsName("Bored right"))
            animator.SetBool("Bored right", false);
        else
            if (stateInfo.IsName("Run"))
            animator.SetBool("Run", false); 
        else
            if (stateInfo.IsName("Fall"))
            animator.SetBool("Fall", false);
        else
            if(stateInfo.IsName("Gold death") || stateInfo.IsName("Gold death2"))
                 animator.SetBool("Gold death", false);
        else
            if (stateInfo.IsName("Jump down"))
            animator.SetBool("Jump down", false);
        else
            if (stateInfo.IsName("Shoot forward1") || stateInfo.IsName("Shoot forward2") || stateInfo.IsName("Shoot forward3"))
            animator.SetBool("Shoot forward", false);
        else
            if (stateInfo.IsName("Shoot down2"))
        {
            animator.SetBool("Shoot down", false);
            animator.SetBool("Wait down", false);//На некоторое время задерживаем взгляд вниз.
        }
        else
            if (stateInfo.IsName("Shoot down1") || stateInfo.IsName("Wait down"))
            animator.SetBool("Wait down", false);
        else
            if (stateInfo.IsName("Shoot up2"))
        {
            // Shoot up2 clears both the shot and the Wait up request, mirroring the Shoot down2
            // branch above.
            animator.SetBool("Shoot up", false);
            animator.SetBool("Wait up", false);
        }
        else
            if (stateInfo.IsName("Shoot up1") || stateInfo.IsName("Wait up"))
            animator.SetBool("Wait up", false);
        else
            if (stateInfo.IsName("Fly up1") || stateInfo.IsName("Fly up2") || stateInfo.IsName("Fly up3"))
            animator.SetBool("Fly up", false);
        else
            if (stateInfo.IsName("Fly back1") || stateInfo.IsName("Fly back2") || stateInfo.IsName("Fly back3"))
            animator.SetBool("Fly back", false);
        else
            if (stateInfo.IsName("Fly forward1") || stateInfo.IsName("Fly forward2") || stateInfo.IsName("Fly forward3"))
            animator.SetBool("Fly forward", false);
        else
            if(stateInfo.IsName("Put gun"))
                animator.SetBool("Put gun", false);
        else
            if(stateInfo.IsName("Wait"))
                animator.SetBool("Wait", false);
        else
            if(stateInfo.IsName("Rotate"))
                 animator.SetBool("Rotate", false);
   }
}
