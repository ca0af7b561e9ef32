/*
 * Builds each screen of the game in code and registers the builders by scene name, so that
 * Host.Load can run one after clearing the previous scene. The make, ui, animator and button
 * helpers create objects with their components, and the builders then fill the scripts' public
 * fields by hand, linking objects to each other. Objects that scripts copy at run time are handed
 * to Host.Prefab, which takes them out of the scene's object list. The level builder lays out
 * bricks, triggers, player, camera, coins and mummy first, then passes the player and the fade
 * animator to hud and result so that both can be wired to them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The screens, built in code as the editor would lay them out: objects carry the names the
/// scripts look up, and fields hold plain designer values. Missing art is a blank Sprite/Texture.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The edge of one brick, used both as the width of a column cell and as the height of a row;
	/// cell n sits at x = 2.2 * n + 0.05, so cell 4 is at 8.85.
	/// </summary>
	public const float brick = 2.2f;
	/// <summary>The depth of the level's plane of bricks.</summary>
	public const float plane = 3f;

	/// <summary>
	/// Each name maps to one builder, and Host.Register overwrites by name, so registering a name
	/// again replaces its builder.
	/// </summary>
	public static void Register()
	{
		Host.Register("Intro", intro);
		Host.Register("Options_prev", options_prev);
		Host.Register("Main_menu", main_menu);
		Host.Register("Options", options);
		Host.Register("Level_select", level_select);
		// All twenty level names, "1" to "20", share the one level builder, so every numbered
		// level builds the same layout.
		for (int i = 1; i <= 20; i++)
			Host.Register(i.ToString(), level);
	}

	/// <summary>
	/// Every object in these screens is made here; the component types are added at construction,
	/// and the object is parented before its position is set.
	/// </summary>
	static GameObject make(string name, Vector3 position, Transform parent, params Type[] types)
	{
		var o = new GameObject(name, types);
		o.transform.SetParent(parent);
		o.transform.position = position;
		return o;
	}

	/// <summary>
	/// Puts a RectTransform ahead of the other component types, for objects that belong to the
	/// interface; they all start at the origin.
	/// </summary>
	static GameObject ui(string name, Transform parent, params Type[] types) => make(name, Vector3.zero, parent, [typeof(RectTransform), .. types]);

	/// <summary>
	/// Plays the given state at once, so a script that reads the animator's state on its first
	/// frame already sees it; with no state given, the empty name is played.
	/// </summary>
	static Animator animator(string name, Transform parent = null, string state = "") 
	{
		var a = ui(name, parent, typeof(Animator)).GetComponent<Animator>();
		a.Play(state);
		return a;
	}

	/// <summary>
	/// Program.click invokes this onClick only while the button is interactable and its object is
	/// active in the hierarchy.
	/// </summary>
	static Button button(string name, Transform parent, UnityAction on_click, params Type[] types)
	{
		var b = ui(name, parent, [typeof(Button), .. types]).GetComponent<Button>();
		b.onClick.AddListener(on_click);
		return b;
	}

	/// <summary>
	/// The sprites are named sprite0 up to sprite(count-1), so the show command reports the index
	/// of the sprite an Image holds; sprites(10) gives sprite0 to sprite9.
	/// </summary>
	static Sprite[] sprites(int count)
	{
		var s = new Sprite[count];
		for (int i = 0; i < count; i++)
			s[i] = new Sprite { name = "sprite" + i };
		return s;
	}

	static void intro()
	{
		var plane_obj = make("plane", Vector3.zero, null, typeof(Renderer), typeof(PlaneScript));
		// A five-second movie on the plane's material.
		plane_obj.GetComponent<Renderer>().material.mainTexture = new MovieTexture(5);
		plane_obj.GetComponent<PlaneScript>().scale_factor = 1.8f;
		// The loader's fade animator is made at the root of the scene, not under the loader.
		var loader = make("loader", Vector3.zero, null, typeof(LoadLevelScript)).GetComponent<LoadLevelScript>();
		loader.dark_level = animator("dark_level");
		loader.replay_delay = 1;
	}

	static void options_prev()
	{
		var load = make("press_any_key", Vector3.zero, null, typeof(LoadMainMenu)).GetComponent<LoadMainMenu>();
		load.dark_level = animator("dark_level");
		load.replay_delay = 1;
	}

	static void main_menu()
	{
		var menu = ui("menu", null, typeof(AudioSource), typeof(UI_Script)).GetComponent<UI_Script>();
		menu.dark_level = animator("dark_level");
		menu.replay_delay = 1;
		// The two volume buttons call the menu's own handlers, so the menu object has to exist
		// before they are made.
		menu.volume_on = button("volume_on", menu.transform, menu.volume_on_click).gameObject;
		menu.volume_off = button("volume_off", menu.transform, menu.volume_off_click).gameObject;
		// Start, options and exit each get an Animator already in the Normal state and a child
		// flare animator for their FlareScript.
		foreach (var (name, action) in new (string, UnityAction)[] { ("start", menu.start_game), ("options", menu.options), ("exit", menu.exit_game) }) {
			var b = button(name, menu.transform, action, typeof(Animator), typeof(FlareScript));
			b.GetComponent<Animator>().Play("Normal");
			b.GetComponent<FlareScript>().flare = animator("flare", b.transform).gameObject;
		}
		make("flare_delay", Vector3.zero, null, typeof(Flare_delay)).GetComponent<Flare_delay>().flare_delay = 5;
		make("music", Vector3.zero, null, typeof(AudioSource), typeof(Sound_on_off));
	}

	static void options()
	{
		make("background", Vector3.zero, null, typeof(OptionsBack));
		var back = ui("options_back", null, typeof(OptionsBack1)).GetComponent<OptionsBack1>();
		back.dark_level = animator("dark_level");
		back.replay_delay = 1;
		button("back", back.transform, back.main_menu);
	}

	static void level_select()
	{
		// The level tile template has a Text child; Program.find matches an active Text by its
		// content and returns that Text's parent, so a tile can be clicked by the text it shows.
		var open = ui("level_open", null, typeof(Button));
		ui("Text", open.transform, typeof(Text));
		// The tile and the gold_mini marker leave the scene as templates, so the scene itself
		// holds only the copies that are made from them.
		Host.Prefab(open);
		var gold_mini = ui("gold_mini", null, typeof(Animator), typeof(GoldMiniFlare));
		gold_mini.GetComponent<GoldMiniFlare>().flare_animator = animator("flare", gold_mini.transform);
		Host.Prefab(gold_mini);

		var levels = ui("levels", null, typeof(AudioSource), typeof(Create_levels)).GetComponent<Create_levels>();
		levels.level_open = open;
		// The closed-level template carries only its RectTransform.
		levels.level_close = Host.Prefab(ui("level_close", null));
		levels.gold_mini = gold_mini;
		levels.pack_gold_count = ui("pack_gold_count", null, typeof(Text)).GetComponent<Text>();
		// Tiles start at (-200, 120) and step 100 across and 80 down, over 4 rows of 5 columns:
		// twenty places, one for each level scene registered.
		levels.start_pos_x = -200;
		levels.start_pos_y = 120;
		levels.pos_x_inc = 100;
		levels.pos_y_inc = 80;
		levels.level_row_count = 4;
		levels.level_col_count = 5;
		// Here the fade animator is a child of levels, and dark_level_obj points to the same
		// object.
		levels.dark_level = animator("dark_level", levels.transform);
		levels.dark_level_obj = levels.dark_level.gameObject;
		levels.replay_delay = 1;
		button("back", null, levels.main_menu);
		make("flare_delay", Vector3.zero, null, typeof(Flare_delay)).GetComponent<Flare_delay>().flare_delay = 5;
	}

	/// <summary>One brick: layer 8, 2.2 wide, turned as the modelling program exported it.</summary>
	static GameObject brick_at(string name, float cell, float y)
	{
		// x follows the cell rule and z is the brick plane, 3; for cell 9 this gives (19.85, y,
		// 3). The collider is a cube with 2.2 edges.
		var b = make(name, new Vector3(brick * cell + 0.05f, y, plane), null, typeof(BoxCollider));
		b.layer = 8;
		b.transform.eulerAngles = new Vector3(270, 0, 0);
		b.GetComponent<BoxCollider>().size = new Vector3(brick, brick, brick);
		return b;
	}

	/// <summary>
	/// Like brick_at, but with a collider of the given size that is a trigger and a selectable
	/// depth. T is returned from the collider that make already added when T is BoxCollider, and is
	/// added otherwise.
	/// </summary>
	static T trigger<T>(string name, float cell, float y, float size, float z = plane) where T : Component, new()
	{
		var o = make(name, new Vector3(brick * cell + 0.05f, y, z), null, typeof(BoxCollider));
		o.GetComponent<BoxCollider>().size = new Vector3(size, size, size);
		o.GetComponent<BoxCollider>().isTrigger = true;
		return o.GetComponent<T>() ?? o.AddComponent<T>();
	}

	/// <summary>
	/// The level layout all twenty scenes share: a floor of bricks (cells 0-9), walls at cells 0
	/// and 9, a ledge at cell 5 with a coin on it, a trap at cell 4, the exit at cell 8, the mummy
	/// at cell 7 and a deep floor below, three bricks down (two under cell 3, for a jump down).
	/// </summary>
	static void level()
	{
		make("Directional light", Vector3.zero, null, typeof(Light));
		// The floor runs along y = 0, except at cell 4, where the trap's red brick fills the gap.
		// The deep floor lies at -6.6, except at cell 3, which is one brick higher at -4.4.
		for (int cell = 0; cell <= 9; cell++) {
			if (cell != 4)
				brick_at("brick", cell, 0);
			brick_at("deep_brick", cell, (cell == 3 ? -2 : -3) * brick);
		}
		foreach (int cell in new[] { 0, 9 }) {
			// Each wall is two bricks high, at y 2.2 and 4.4.
			brick_at("wall", cell, brick);
			brick_at("wall", cell, 2 * brick);
		}
		// The ledge is centred at y 4.4, so its top is at 5.5; the coin with number 1 sits above
		// it at y 7.0.
		brick_at("ledge", 5, 2 * brick);
		// A size-2 trigger over the gap at cell 4, one row above the floor; the red brick made
		// next is the trap's floor piece.
		var trap = trigger<Trap>("trap", 4, brick, 2);
		trap.brick = brick_at("red_brick", 4, 0);
		trap.trap_speed = 1;
		// The exit is a small trigger of 0.5 at cell 8, at (17.65, 2.2, 3).
		trigger<BoxCollider>("Exit", 8, brick, 0.5f);

		var background = make("background", new Vector3(0, 0, 10), null, typeof(MeshFilter), typeof(BackgroundSize), typeof(BackSize), typeof(BackgroundScript));
		// Thirty indices, 0 to 29, which is ten triangles.
		background.GetComponent<MeshFilter>().mesh.triangles = Enumerable.Range(0, 30).ToArray();
		var dressing = background.GetComponent<BackgroundScript>();
		(dressing.number1, dressing.number2, dressing.number3, dressing.number4) = (1, 3, 5, 7);
		var size = background.GetComponent<BackgroundSize>();
		size.skelet = make("skelet", new Vector3(0, 1, 8), null);
		size.sarkofag = make("sarkofag", new Vector3(0, brick, plane + 1.5f), null, typeof(Animator));
		size.amphore = make("amphore", new Vector3(0, 1, 8), null);
		size.bomb = make("bomb_prop", new Vector3(0, 1, 8), null);
		size.switcher = trigger<BoxCollider>("switcher", 1, brick, 1).gameObject;
		(size.skelet_x, size.sarkofag_x, size.amphore_x, size.bomb_x, size.switcher_x) = (3, -brick * 7 - 0.05f, 12, 16, brick + 0.05f);
		var columns = background.GetComponent<BackSize>();
		columns.kolona_left = make("kolona_left", new Vector3(0, 0, 8), null);
		columns.kolona_right = make("kolona_right", new Vector3(0, 0, 8), null);
		(columns.kolona_left_x, columns.kolona_right_x) = (2, 24);
		var door = make("door", new Vector3(0, 0, 9), null, typeof(DoorScript)).GetComponent<DoorScript>();
		(door.x_number, door.y_number) = (3, 2);
		make("music", Vector3.zero, null, typeof(AudioSource), typeof(back_pause_mute));
		make("sound", Vector3.zero, null, typeof(AudioSource), typeof(Sound_Pause_Mute));
		make("Object022", Vector3.zero, null, typeof(AudioSource));
		var dark_level = animator("dark_level");

		// The player starts at cell 2, x 4.45, y 2.2, one unit in front of the brick plane at z 4,
		// turned 180 degrees about y.
		var bangy = make("Bangy", new Vector3(brick * 2 + 0.05f, brick, plane + 1), null, typeof(Animator), typeof(Rigidbody), typeof(AudioSource), typeof(BoxCollider), typeof(Renderer), typeof(keyPress));
		bangy.transform.eulerAngles = new Vector3(0, 180, 0);
		// The box reaches from y 2.2 - 0.3 - 0.8 = 1.1 to 2.7, so its bottom rests on the floor's
		// top at 1.1. A 1.15 ray down from y 2.2 ends at 1.05, 0.05 below that top.
		bangy.GetComponent<BoxCollider>().center = new Vector3(0, -0.3f, 0);
		bangy.GetComponent<BoxCollider>().size = new Vector3(0.8f, 1.6f, 0.8f);
		var player = bangy.GetComponent<keyPress>();
		(player.walk_speed, player.run_speed, player.walk_rotation_speed, player.run_rotation_speed) = (1, 3, 180, 720);
		(player.ray_distance, player.time_to_bored, player.fly_speed, player.fly_rotation_speed, player.time_to_fire) = (1.15f, 5, 4, 720, 0.1f);
		(player.start_position_z, player.end_position_z, player.rockets_number) = (plane, plane + 1, 5);
		player.Bangy = bangy.GetComponent<Renderer>();
		player.boom = animator("boom", bangy.transform);
		player.dust = animator("dust", null);
		player.dust_obj = player.dust.gameObject;
		player.dark_level = dark_level;
		// The rocket, explosion, bang and ostrovok are templates outside the scene, so the player
		// script can copy them.
		player.rocket = rocket_prefab();
		player.explosion = Host.Prefab(make("explosion", Vector3.zero, null, typeof(Animator), typeof(Explotion_Script)));
		player.bang = Host.Prefab(make("bang", Vector3.zero, null, typeof(Bang)));
		player.bang.GetComponent<Bang>().speed = 3;
		player.ostrovok = Host.Prefab(make("ostrovok", Vector3.zero, null));

		var camera = make("Main Camera", new Vector3(0, 0, -20), null, typeof(Camera), typeof(CameraScript)).GetComponent<CameraScript>();
		camera.center = make("camera_center", new Vector3(0, 0, plane), null);
		(camera.center_x, camera.center_y, camera.Bangy) = (10, 3, bangy);
		(camera.start_field_of_view, camera.play_field_of_view, camera.start_move_speed, camera.start_acceleration) = (40, 60, 10, 0.1f);
		// The second camera holds the main camera's Camera component, not its script.
		make("sub_camera", new Vector3(0, 0, -20), null, typeof(Camera), typeof(SubCameraScript)).GetComponent<SubCameraScript>().main_camera = camera.GetComponent<Camera>();

		var coins = new GameObject[3];
		// Each tuple gives number, cell and height. coins is indexed by number, so gold1 to gold3
		// of the mummy follow agr_number 0 to 2.
		foreach (var (number, cell, y) in new[] { (0, 3, 1.5f), (1, 5, 3 * brick + 0.4f), (2, 6, 1.5f) }) {
			var gold = trigger<Gold>("Gold", cell, y, 0.6f);
			gold.gameObject.AddComponent<Animator>();
			(gold.fall_speed, gold.ray_distance, gold.a_inc, gold.a_for_die, gold.agr_number) = (2, 0.45f, 4, 3, number);
			coins[number] = gold.gameObject;
		}
		// The mummy is at cell 7, x 15.45, and at depth plane + 1, the same depth as the player.
		var mummy = trigger<Mummy>("Mummy", 7, brick, 1, plane + 1);
		mummy.gameObject.AddComponent<Animator>();
		mummy.transform.eulerAngles = new Vector3(0, 180, 0);
		(mummy.bangy, mummy.sarkofag, mummy.gold1, mummy.gold2, mummy.gold3) = (bangy, size.sarkofag, coins[0], coins[1], coins[2]);
		(mummy.speed, mummy.rotation_speed, mummy.rotating_position, mummy.brick_distance) = (1, 360, -plane, 1.15f);

		// These run last because they need the player script and the shared fade animator.
		hud(player, dark_level);
		result(player, dark_level);
	}

	static GameObject rocket_prefab()
	{
		// The rocket has two colliders, and both are handed to its script as sphere and box.
		var rocket = make("rocket", Vector3.zero, null, typeof(AudioSource), typeof(SphereCollider), typeof(BoxCollider), typeof(Rocket));
		var script = rocket.GetComponent<Rocket>();
		script.bloom = make("bloom", Vector3.zero, rocket.transform, typeof(Animator), typeof(BloomScript));
		script.bloom.GetComponent<BloomScript>().bloom_delay = 2;
		(script.sphere, script.box) = (rocket.GetComponent<SphereCollider>(), rocket.GetComponent<BoxCollider>());
		(script.first_size, script.last_size, script.grow_speed) = (0.5f, 1, 1);
		(script.sphere_radius, script.box_length, script.box_offset, script.box_offset_Z) = (0.3f, 0.6f, 0.2f, 0);
		rocket.GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
		return Host.Prefab(rocket);
	}

	static void hud(keyPress player, Animator dark_level)
	{
		var canvas = ui("hud", null, typeof(Level_UIScript));
		var hud = canvas.GetComponent<Level_UIScript>();
		(hud.flare_time, hud.bomb_time, hud.pause_flare_delay, hud.replay_delay, hud.bangy_script, hud.dark_level) = (2, 0.3f, 3, 1, player, dark_level);
		hud.bomb = ui("bomb", canvas.transform, typeof(Image)).GetComponent<Image>();
		hud.bomb_arr = sprites(2);
		hud.bomb_button = hud.bomb.gameObject.AddComponent<Button>();
		hud.number = ui("number", canvas.transform, typeof(Image)).GetComponent<Image>();
		hud.double_number1 = ui("double_number1", canvas.transform, typeof(Image)).GetComponent<Image>();
		hud.double_number2 = ui("double_number2", canvas.transform, typeof(Image)).GetComponent<Image>();
		hud.numbers_arr = sprites(10);
		hud.pause_black = ui("pause_black", canvas.transform, typeof(Image)).GetComponent<Image>();
		hud.pause_black.enabled = false;
		// Only the HUD buttons carry a MouseCursore, which Program.hover calls on enter and on
		// exit.
		button("Menu1", canvas.transform, hud.menu_pause, typeof(Animator), typeof(MenuScript), typeof(MouseCursore));
		button("Replay", canvas.transform, hud.replay, typeof(MouseCursore));
		hud.mute_on = button("Mute_on", canvas.transform, hud.mute_on_click, typeof(MouseCursore)).gameObject;
		hud.mute_off = button("Mute_off", canvas.transform, hud.mute_off_click, typeof(MouseCursore)).gameObject;
		UnityAction[] actions = { hud.pause_continue, hud.pause_level_select, hud.pause_skip_level, hud.pause_main_menu };
		string[] names = { "pause_continue", "pause_level_select", "pause_skip_level", "pause_main_menu" };
		// actions, names and pause_buttons share the index, so pause_buttons[2] is the skip-level
		// button.
		for (int i = 0; i < 4; i++) {
			var b = button(names[i], canvas.transform, actions[i], typeof(Animator), typeof(PauseMenuScript));
			b.GetComponent<Animator>().Play("Normal");
			b.GetComponent<PauseMenuScript>().flare = animator("flare", b.transform).gameObject;
			hud.pause_buttons[i] = b.gameObject;
		}
		hud.skip_level = hud.pause_buttons[2].GetComponent<Button>();
		// It starts out non-interactable, so Program.click on pause_skip_level does nothing until
		// a script enables it.
		hud.skip_level.interactable = false;
		// One broken-coin sprite is shared by the three icons, which are numbered 1 to 3.
		Sprite broken = new Sprite { name = "gold_bang" };
		for (int i = 1; i <= 3; i++) {
			var icon = ui("gold_icon" + i, canvas.transform, typeof(Image), typeof(Animator), typeof(GoldScript)).GetComponent<GoldScript>();
			(icon.GoldBang, icon.GoldNumber, icon.GoldBangNumber) = (broken, i, i);
		}
	}

	static void result(keyPress player, Animator dark_level)
	{
		var root = ui("result", null, typeof(Level_End));
		// The result panel and all its children start out inactive. Program.find still reaches
		// them by name, because it tries active objects first and any object after that.
		root.SetActive(false);
		var end = root.GetComponent<Level_End>();
		(end.svitok_left_anim, end.svitok_right_anim) = (animator("svitok_left", root.transform), animator("svitok_right", root.transform));
		end.next_anim = button("next", root.transform, end.next_level, typeof(Animator)).GetComponent<Animator>();
		end.menu_anim = button("menu", root.transform, end.level_select, typeof(Animator)).GetComponent<Animator>();
		end.restart_anim = button("restart", root.transform, end.replay, typeof(Animator)).GetComponent<Animator>();
		var coins = new Animator[3];
		for (int i = 0; i < 3; i++) {
			var coin = ui("result_gold" + (i + 1), root.transform, typeof(Animator), typeof(FlareScr), typeof(Gold_Flare));
			coin.GetComponent<FlareScr>().flare = animator("flare", coin.transform).gameObject;
			coin.GetComponent<Gold_Flare>().flare_animator = animator("glint", coin.transform);
			coins[i] = coin.GetComponent<Animator>();
		}
		(end.gold1_anim, end.gold2_anim, end.gold3_anim) = (coins[0], coins[1], coins[2]);
		(end.buttons_activate_delay, end.svitok_open_delay, end.gold1_activate_delay, end.gold2_activate_delay, end.gold3_activate_delay) = (0.5f, 0.5f, 0.3f, 0.3f, 0.3f);
		(end.gold_bonus_delay, end.time_bonus_delay, end.bomb_bonus_delay, end.score_delay, end.score_inc_delay) = (0.3f, 0.3f, 0.3f, 0.3f, 0.05f);
		// Makes a Text child of the result panel that starts with the given value.
		Text text(string name, string value) {
			var t = ui(name, root.transform, typeof(Text)).GetComponent<Text>();
			t.text = value;
			return t;
		}
		(end.gold_bonus, end.gold_bonus_score) = (text("gold_bonus", "Gold bonus"), text("gold_bonus_score", "0"));
		(end.time_bonus, end.time_bonus_score) = (text("time_bonus", "Time bonus"), text("time_bonus_score", "0"));
		(end.bomb_bonus, end.bomb_bonus_score) = (text("bomb_bonus", "Bomb bonus"), text("bomb_bonus_score", "0"));
		(end.score, end.score_score, end.rezultat) = (text("score", "Score"), text("score_score", "0"), text("rezultat", ""));
		ui("flare_delay", root.transform, typeof(Flare_delay)).GetComponent<Flare_delay>().flare_delay = 5;
		(end.score_for_gold, end.time_for_level, end.Bangy, end.flare_delay, end.dark_level, end.replay_delay) = (100, 60, player.gameObject, 2, dark_level, 1);
		// Slots 0 to 2 hold the result panel, its backdrop and its light, and all three are
		// inactive when the level starts.
		player.end_level_objects[0] = root;
		player.end_level_objects[1] = make("result_back", Vector3.zero, null);
		player.end_level_objects[1].SetActive(false);
		player.end_level_objects[2] = make("result_light", Vector3.zero, null, typeof(Light));
		player.end_level_objects[2].SetActive(false);
	}
}
