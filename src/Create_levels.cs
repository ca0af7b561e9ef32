using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Builds the level-select grid in Start from saved PlayerPrefs. Each level gets a locked or open
/// tile, each open level also gets a coin badge, and the coin total is shown as collected out of
/// levels × 3 (a 3×4 grid shows "x/36").
/// </summary>
public class Create_levels : MonoBehaviour
{
	private AudioSource sound;
	public GameObject gold_mini;
	public GameObject level_open;
	public GameObject level_close;
	public Text pack_gold_count;
	int pack_gold_count_value;

	int level_temp;
	int gold_mini_temp;

	public float start_pos_x;	//постоянная погрешность смещения
	public float start_pos_y;	//слишком большие цифры
	public float pos_x_inc;	//для компенсации использоваения maincamera
	public float pos_y_inc;	//для проецирования на UI canvas

	//количество элементов в ряду и столбике
	public int level_row_count;
	public int level_col_count;


	public Animator dark_level;
	public GameObject dark_level_obj;
	public float replay_delay;

	// Use this for initialization
	void Start () 
	{
		sound = GetComponent<AudioSource> ();
		if (PlayerPrefs.HasKey ("Mute")) {
			if(PlayerPrefs.GetInt("Mute") == 1)
			{
				sound.mute = true;
			}
			else
			{
				sound.mute = false;
			}
		} else {
			sound.mute = false;
		}

		// The pause menu sets timeScale to 0 and can lead here. The fade below waits with scaled
		// WaitForSeconds, which would never finish unless time runs again.
		Time.timeScale = 1.0f;
		//первый уровень всегда отображается
		PlayerPrefs.SetInt ("level_open_1", 1);
		PlayerPrefs.Save ();

		//количество собраных мини монет
		pack_gold_count_value = 0;

		// Levels are numbered row by row from 1: i * level_col_count + j + 1. With 5 columns, row
		// 1 column 2 is level 8. A missing "level_open_N" key means locked, and a missing
		// "gold_mini_N" key means zero coins.
		for (int i = 0; i < level_row_count; i++) {
			for (int j = 0; j < level_col_count; j++) {

				//обнуляем переменые отвечающие за то
				//открыт ли уровни и сколько набрано монет
				level_temp = 0;
				gold_mini_temp = 0;

				//подгружаем из памяти открыт ли уровень
				if( PlayerPrefs.HasKey("level_open_" + (i * level_col_count + j + 1)) )
				{
					level_temp = PlayerPrefs.GetInt("level_open_" + (i * level_col_count + j + 1) );
				}

				//подгружаем из памяти сколько набрано монет на отдельном уровне
				if( PlayerPrefs.HasKey("gold_mini_" + (i * level_col_count + j + 1)) )
				{
					gold_mini_temp = PlayerPrefs.GetInt("gold_mini_" + (i * level_col_count + j + 1) );
				}
				//подсчитываем сумму всех монет
				pack_gold_count_value += gold_mini_temp;


				if( level_temp == 0 )
				{
					//закрытые уровни
					GameObject go1 = Instantiate( level_close ) as GameObject;
					go1.transform.SetParent( transform );
					go1.transform.localScale = new Vector3(0.514f, 0.514f, 1);
					// Locked tiles use a smaller scale and sit 3.7 units higher than open tiles at
					// the same grid cell.
					go1.GetComponent<RectTransform>().localPosition = new Vector3(start_pos_x + pos_x_inc * j, start_pos_y - pos_y_inc * i + 3.7f, 0);
				}
				else
				{
					//открытые уровни
					GameObject go2 = Instantiate( level_open ) as GameObject;
					go2.transform.SetParent( transform );
					go2.transform.localScale = new Vector3(0.5169335f, 0.5169335f, 1);
					go2.GetComponent<RectTransform>().localPosition = new Vector3(start_pos_x + pos_x_inc * j, start_pos_y - pos_y_inc * i, 0);

					//находим текстовое поле в каждом из уровней и выводим в него свой номер
					go2.transform.Find("Text").GetComponent<Text>().text = (i * level_col_count + j + 1).ToString();

					//создаем переменную из которой перейдем на сцену
					int local_level_number = i * level_col_count + j + 1;

					//обработчик события на нажатие кнопки
					go2.GetComponent<Button>().onClick.AddListener(() =>
							{
								// This captures local_level_number, which is a fresh variable each
								// pass. The loop's i and j are shared by the whole loop, so
								// capturing them would send every button to the same level.
								Go_to_level(local_level_number);
							});


					//минимальные монетки на выбор уровней
					GameObject go3 = Instantiate( gold_mini ) as GameObject;
					go3.transform.SetParent( transform );
					go3.transform.localScale = new Vector3(0.5575635f, 0.5575635f, 1);
					go3.GetComponent<RectTransform>().localPosition = new Vector3(start_pos_x + pos_x_inc * j - 1.1f, start_pos_y - pos_y_inc * i - 37.2f, 0);
					// The trigger name is the saved coin count as text, for example "2".
					go3.GetComponent<Animator>().SetTrigger( gold_mini_temp.ToString() );

				}
				
			}
		}

		//выводим сумму всех мини монет
		pack_gold_count.text = pack_gold_count_value + "/" + (level_row_count * level_col_count * 3).ToString();

		//затемняющий спрайт должен быть самым последним
		dark_level_obj.transform.SetAsLastSibling ();

	}
	
	private void Go_to_level(int level_number)
	{
		// Level scenes are named by their number, for example "7". Level_UIScript parses that
		// scene name back into a number.
		StartCoroutine (Go_To_Other_Scene (replay_delay, level_number.ToString()));
	}

	public void main_menu()
	{
		StartCoroutine (Go_To_Other_Scene (replay_delay, "Main_menu"));
	}

	private IEnumerator Go_To_Other_Scene(float delay, string scene_name)
	{
		dark_level.SetBool ("Bool", true);
		yield return new WaitForSeconds (delay);

		// If the scene is not in the build, nothing loads and the fade stays on.
		if (Application.CanStreamedLevelBeLoaded (scene_name))
		{
			Application.LoadLevel(scene_name);
		}
	}

}
