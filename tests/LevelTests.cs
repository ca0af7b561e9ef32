/*
 * Drives whole levels through the host with axes, key presses, clicks and forced animator states,
 * then checks positions, animator flags, keyPress's static fields, UI text and saved PlayerPrefs.
 * Each test builds on Game, whose constructor resets the host and the preferences, and most tests
 * start with enter_level so that Bangy already holds the gun. Time passes only through run, so
 * each check waits a set number of seconds for scripts, coroutines and physics to act, and the
 * order of the SetAxis, play and run calls matters. The at helper finds level pieces by grid cell,
 * so a test can remove a brick or a ledge at a chosen spot.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Game
{
	[Fact]
	public void The_mummy_wakes_walks_to_Bangy_and_its_kill_restarts_the_level()
	{
		enter_level();
		GameObject bangy = find("Bangy");
		Mummy mummy = get<Mummy>("Mummy");
		// Speed 10 lets the mummy reach Bangy within the few seconds that the test runs.
		mummy.speed = 10;
		Vector3 start = mummy.transform.position;
		// While Bangy only waits, a whole second passes without the mummy's Start flag being set.
		run(1);
		Assert.False(get<Animator>("Mummy").GetBool("Start"));

		// Forcing Bangy's Run state wakes the mummy and opens the sarcophagus within 0.04 s.
		play("Bangy", "Run");
		run(0.04f);
		Assert.True(get<Animator>("Mummy").GetBool("Start"));
		Assert.True(get<Animator>("sarkofag").GetBool("Open"));
		play("Mummy", "Walk");
		run(0.5f);
		// Yaw 270 faces along negative x, and the mummy has moved more than 1 to the left of where
		// it started.
		Assert.Equal(270, mummy.transform.eulerAngles.y);
		Assert.True(mummy.transform.position.x < start.x - 1);
		run(1.5f);
		Assert.True(keyPress.mummy_die);
		run(2.5f);
		// A different Bangy object means that the level has been loaded again.
		Assert.NotSame(bangy, find("Bangy"));
	}

	[Fact]
	public void Death_restarts_the_level_after_the_delay()
	{
		enter_level();
		GameObject bangy = find("Bangy");
		play("Bangy", "Gold death2");
		// The restart falls between 2 and 2.4 s after the death state: the same Bangy still exists
		// at 2 s, is replaced by 2.4 s, and the scene is level 1 again.
		run(2);
		Assert.True(keyPress.die_sitdown);
		Assert.Same(bangy, find("Bangy"));
		run(0.4f);
		Assert.NotSame(bangy, find("Bangy"));
		Assert.Equal("1", Application.loadedLevelName);
	}

	/// <summary>
	/// Matches a piece whose x is within 0.01 of cell times Scenes.brick plus 0.05 and whose y is
	/// within 0.01 of the given value; First throws if nothing matches.
	/// </summary>
	static GameObject at(string name, float cell, float y) =>
		Host.Objects.First(o => o.name == name && System.Math.Abs(o.transform.position.x - (Scenes.brick * cell + 0.05f)) < 0.01f && System.Math.Abs(o.transform.position.y - y) < 0.01f);

	[Fact]
	public void Bangy_walks_in_takes_the_gun_and_the_camera_zooms_to_play()
	{
		// With level_open_2 set, the pause menu's skip button is interactable on level 1.
		PlayerPrefs.SetInt("level_open_2", 1);
		Host.Load("1");
		run(0.5f);
		GameObject bangy = find("Bangy");
		// Half a second in, Bangy is still 0.4 to 0.6 off the play plane in z, and the camera has
		// not yet started the level.
		Assert.InRange(bangy.transform.position.z, Scenes.plane + 0.4f, Scenes.plane + 0.6f);
		Assert.False(CameraScript.start_level);
		run(0.6f);
		Assert.Equal(Scenes.plane, bangy.transform.position.z);
		Assert.True(get<Animator>("Bangy").GetBool("Take gun"));
		Assert.True(CameraScript.start_level);
		Assert.Same(get<Level_UIScript>("hud").numbers_arr[5], get<Image>("number").sprite);
		Assert.True(get<Button>("pause_skip_level").interactable);
		// Three more seconds finish the zoom: play_level is set and both cameras end at a field of
		// view of 60.
		run(3);
		Assert.True(CameraScript.play_level);
		Assert.Equal(60, get<Camera>("Main Camera").fieldOfView, 0);
		Assert.Equal(new Vector3(10, 3, Scenes.plane), find("camera_center").transform.position);
		Assert.Equal(60, get<Camera>("sub_camera").fieldOfView, 0);

		// On level 2, with the same preferences, the skip button is not interactable.
		Host.Load("2");
		run(0.02f);
		Assert.False(get<Button>("pause_skip_level").interactable);
	}

	[Fact]
	public void Bangy_turns_runs_stops_before_a_brick_carries_on_to_a_centre_and_crouches()
	{
		keyPress bangy = enter_level();
		Host.SetAxis("Horizontal", -1);
		run(0.1f);
		Assert.True(get<Animator>("Bangy").GetBool("Rotate"));
		run(1.5f);
		Assert.Equal(270, bangy.transform.eulerAngles.y);
		// The left wall is cell 0: he stops on cell 1, short of it.
		Assert.InRange(bangy.transform.position.x, Scenes.brick + 0.05f - 0.1f, Scenes.brick + 0.05f + 0.15f);

		// Reversing the axis turns him to yaw 90, and after 0.5 s he is mid-cell, with x modulo
		// brick at 0.62 or more.
		Host.SetAxis("Horizontal", 1);
		run(0.5f);
		Assert.Equal(90, bangy.transform.eulerAngles.y);
		Assert.InRange(bangy.transform.position.x % Scenes.brick, 0.62f, Scenes.brick);
		// Releasing the axis lets him run on until x modulo brick is 0.1 or less, near brick times
		// cell plus 0.05, instead of stopping at once.
		Host.SetAxis("Horizontal", 0);
		run(1);
		Assert.InRange(bangy.transform.position.x % Scenes.brick, 0, 0.1f);

		// Vertical input while standing sets the Wait up flag, then the Wait down flag, each
		// within one 0.02 s step.
		Host.SetAxis("Vertical", 1);
		run(0.02f);
		Assert.True(get<Animator>("Bangy").GetBool("Wait up"));
		Host.SetAxis("Vertical", -1);
		run(0.02f);
		Assert.True(get<Animator>("Bangy").GetBool("Wait down"));
	}

	[Fact]
	public void Idle_time_picks_each_bored_animation_evenly()
	{
		Host.Load("1");
		// A tiny time_to_bored lets the 0.02 s after each replay of Wait pick a bored animation,
		// and the seed 7 makes the picks repeatable.
		get<keyPress>("Bangy").time_to_bored = 0.01f;
		run(1.1f);
		UnityEngine.Random.source = new System.Random(7);
		string[] bored = { "Bored", "Bored left", "Bored right", "Bored jump right", "Bored jump left" };
		var counts = new int[5];
		Animator animator = get<Animator>("Bangy");
		for (int i = 0; i < 1000; i++) {
			play("Bangy", "Wait");
			run(0.02f);
			// Each flag is counted and then cleared, so that the next pick shows up as a fresh
			// true.
			for (int b = 0; b < 5; b++)
				if (animator.GetBool(bored[b])) {
					counts[b]++;
					animator.SetBool(bored[b], false);
				}
		}
		// 1000 picks over five animations average 200 each; the range of 160 to 240 allows 40
		// either way.
		Assert.All(counts, c => Assert.InRange(c, 160, 240));
	}

	[Fact]
	public void A_drop_over_6_kills_and_over_4_plays_the_jump_down()
	{
		keyPress bangy = enter_level();
		// Removing the floor brick of cell 2 makes Bangy fall far enough to set fly_gold_die and
		// the Fall flag within 0.2 s.
		at("brick", 2, 0).SetActive(false);
		run(0.2f);
		Assert.True(keyPress.fly_gold_die);
		Assert.True(get<Animator>("Bangy").GetBool("Fall"));

		// The hole of cell 3 drops to a deep brick two down.
		bangy = enter_level();
		// The second enter_level loads level 1 again with every brick in place; walking right for
		// 0.8 s then carries Bangy into the hole of cell 3.
		at("brick", 3, 0).SetActive(false);
		Host.SetAxis("Horizontal", 1);
		run(0.8f);
		Host.SetAxis("Horizontal", 0);
		run(0.2f);
		Assert.False(keyPress.fly_gold_die);
		Assert.True(get<Animator>("Bangy").GetBool("Jump down"));
		Assert.False(get<Animator>("Bangy").GetBool("Fall"));
		// After 2 s he rests two bricks lower than 2.2, checked to one decimal place.
		run(2);
		Assert.Equal(1.1f - 2 * Scenes.brick + 1.1f, bangy.transform.position.y, 1);
	}

	[Fact]
	public void Coins_fall_faster_and_faster_raise_the_alarm_and_are_collected()
	{
		keyPress bangy = enter_level();
		// Removing the ledge of cell 5, two bricks up, lets coin 1 fall and raises its alarm
		// within 0.3 s.
		at("ledge", 5, 2 * Scenes.brick).SetActive(false);
		GameObject falling = coin(1);
		float y0 = falling.transform.position.y;
		run(0.3f);
		float y1 = falling.transform.position.y;
		Assert.True(keyPress.gold_agr[1]);
		Assert.True(falling.GetComponent<Animator>().GetBool("Fly"));
		run(0.3f);
		// The second 0.3 s must cover more than 0.2 beyond the first, so the coin has to speed up
		// instead of falling at a steady rate.
		Assert.True(y1 - falling.transform.position.y > y0 - y1 + 0.2f);
		run(1);
		Assert.False(keyPress.gold_agr[1]);
		// A second later the alarm is off and the coin lies at a height between 1.4 and 1.6.
		Assert.InRange(falling.transform.position.y, 1.4f, 1.6f);

		// Walking right for 1 s picks up coin 0, counts it in both gold counters and lights only
		// the first coin icon.
		Host.SetAxis("Horizontal", 1);
		run(1);
		Assert.False(coin(0).activeSelf);
		Assert.Equal(1, keyPress.gold_count);
		Assert.Equal(1, keyPress.gold_count_end);
		Assert.True(get<Animator>("gold_icon1").enabled);
		Assert.False(get<Animator>("gold_icon2").enabled);
	}

	[Fact]
	public void Coin_rules_a_fast_coin_kills_the_upper_coin_stops_the_mummy_takes_one_and_a_broken_slot_is_skipped()
	{
		keyPress bangy = enter_level();
		keyPress.gold_bang_count = 2;
		// Bangy stands at cell 5 on a brick and coin 2 is lifted 2.5 above coin 0 before the ledge
		// is removed, so the falling coin 1 kills him.
		bangy.transform.position = new Vector3(5 * Scenes.brick + 0.05f, Scenes.brick, Scenes.plane);
		coin(2).transform.position = coin(0).transform.position + new Vector3(0, 2.5f, 0);
		at("ledge", 5, 2 * Scenes.brick).SetActive(false);
		run(1.5f);
		Assert.True(keyPress.fly_gold_die);
		// The falling coin is gone, the upper coin 2 rests near y 2, coin 0 is still there, and no
		// coin has been counted.
		Assert.False(coin(1).activeSelf);
		Assert.True(coin(2).activeSelf);
		Assert.InRange(coin(2).transform.position.y, 1.9f, 2.1f);
		Assert.True(coin(0).activeSelf);
		Assert.Equal(0, keyPress.gold_count);

		enter_level();
		keyPress.gold_bang_count = 2;
		Host.SetAxis("Horizontal", 1);
		run(1);
		// On a fresh load with gold_bang_count 2, walking right for 1 s leaves gold_count at 3.
		Assert.Equal(3, keyPress.gold_count);

		enter_level();
		// Moving the mummy onto coin 2 takes the coin away within 0.04 s.
		find("Mummy").transform.position = coin(2).transform.position;
		run(0.04f);
		Assert.False(coin(2).activeSelf);
	}

	[Fact]
	public void A_red_brick_sinks_after_Bangy_leaves_its_trap_and_rises_back_when_the_switch_is_off()
	{
		keyPress bangy = enter_level();
		GameObject red = find("red_brick");
		Host.SetAxis("Horizontal", 1);
		run(0.9f);
		// After 0.9 s of walking right, the red brick still sits on the play plane; it sinks
		// beyond plane + 0.5 in z only once Bangy has run on and stopped.
		Assert.Equal(Scenes.plane, red.transform.position.z);
		run(1.3f);
		Host.SetAxis("Horizontal", 0);
		run(1);
		Assert.True(red.transform.position.z > Scenes.plane + 0.5f);
		Assert.Contains(red, keyPress.red_bricks_list);
		Assert.Equal(new Vector3(2, 8, 2), red.components.OfType<BoxCollider>().Last().size);

		// Setting trap_switch_off brings the brick back within 0.04 s, hides the trap, resets the
		// tag, empties the list and clears the flag itself.
		keyPress.trap_switch_off = true;
		run(0.04f);
		Assert.Equal(Scenes.plane, red.transform.position.z);
		Assert.False(find("trap").activeSelf);
		Assert.Equal("Untagged", red.tag);
		Assert.Empty(keyPress.red_bricks_list);
		Assert.False(keyPress.trap_switch_off);
	}

	/// <summary>
	/// Puts Bangy at cell 8 facing +x so the exit fires within 0.1 s, then forces Walk 0 and gives
	/// him 2 s to walk out.
	/// </summary>
	static void exit_level(keyPress bangy)
	{
		bangy.transform.position = new Vector3(8 * Scenes.brick + 0.05f, Scenes.brick, Scenes.plane);
		bangy.transform.eulerAngles = new Vector3(0, 90, 0);
		run(0.1f);
		Assert.True(keyPress.end_level);
		Assert.True(get<Animator>("Bangy").GetBool("Put gun"));
		play("Bangy", "Walk 0");
		run(2);
	}

	[Fact]
	public void On_the_exit_Bangy_walks_out_the_result_shows_and_progress_is_saved()
	{
		PlayerPrefs.SetInt("gold_mini_1", 3);
		keyPress bangy = enter_level();
		keyPress.gold_count_end = 1;
		exit_level(bangy);
		// He ends facing yaw 0 within 2 degrees, on either side of the wrap at 360.
		Assert.True(bangy.transform.eulerAngles.y < 2 || bangy.transform.eulerAngles.y > 358);
		Assert.False(bangy.gameObject.activeSelf);
		Assert.False(find("Main Camera").activeSelf);
		Assert.True(find("Directional light").activeSelf);
		Assert.True(find("result").activeSelf);
		Assert.True(find("result_back").activeSelf);
		Assert.Equal(0.82f, get<Light>("result_light").intensity);
		// Dropping the cached values makes the next reads come from the file, so these checks pass
		// only if the exit saved them; gold_mini_1 stays 3 even though only 1 coin was taken.
		PlayerPrefs.reload();
		Assert.Equal(1, PlayerPrefs.GetInt("level_open_1"));
		Assert.Equal(3, PlayerPrefs.GetInt("gold_mini_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("level_open_2"));

		bangy = enter_level("20");
		keyPress.gold_count_end = 2;
		exit_level(bangy);
		// Level 20 saves its coins but opens no level 21.
		Assert.Equal(2, PlayerPrefs.GetInt("gold_mini_20"));
		Assert.False(PlayerPrefs.HasKey("level_open_21"));
	}

	[Fact]
	public void The_result_screen_counts_the_bonuses_and_leads_to_the_next_level()
	{
		keyPress bangy = enter_level();
		keyPress.gold_count_end = 2;
		Host.Press(KeyCode.Space);
		run(0.02f);
		play("Bangy", "Shoot forward2");
		run(0.2f);
		exit_level(bangy);
		// The travel time is read right after the exit, before the result screen counts up.
		float elapsed = keyPress.level_travel_time;
		Assert.Equal("Great!", get<Text>("rezultat").text);
		run(1.1f);
		Assert.True(get<Animator>("svitok_left").GetBool("Open"));
		Assert.True(get<Animator>("next").GetBool("Activate"));
		run(1);
		Assert.True(get<Animator>("result_gold2").GetBool("Activate"));
		Assert.False(get<Animator>("result_gold3").GetBool("Activate"));
		run(6);
		// For example, an elapsed time of 12.3 gives (int)47.7 = 47 and a bonus of 470; adding 200
		// and 400 makes a score of 1070.
		int time_bonus = (int)(60 - elapsed) * 10;
		Assert.Equal("200", get<Text>("gold_bonus_score").text);
		Assert.Equal(time_bonus.ToString(), get<Text>("time_bonus_score").text);
		Assert.Equal("400", get<Text>("bomb_bonus_score").text);
		Assert.Equal((600 + time_bonus).ToString(), get<Text>("score_score").text);

		// The coin flares blink once the coin is Active (the controller's state).
		play("result_gold1", "Active");
		bool flared = false, glinted = false;
		// 300 steps of 0.02 s watch six seconds, and |= keeps any moment at which the flare or
		// glint flag was true.
		for (int i = 0; i < 300; i++) {
			run(0.02f);
			flared |= find("result_gold1").transform.Find("flare").GetComponent<Animator>().GetBool("Bool");
			glinted |= find("result_gold1").transform.Find("glint").GetComponent<Animator>().GetBool("Bool");
		}
		Assert.True(flared && glinted);
		// The second coin, not forced to Active, keeps its flare hidden.
		Assert.False(find("result_gold2").transform.Find("flare").gameObject.activeSelf);

		click_loads("next", "2");
	}

	[Fact]
	public void The_result_word_follows_the_coins_and_after_level_20_next_goes_to_the_level_select()
	{
		string[] words = { "Passable!", "Good!", "Great!", "Excellent!" };
		// Each pass loads level 20 again and opens the result directly; the word's index equals
		// the coin count, from Passable! at 0 to Excellent! at 3.
		for (int coins = 0; coins < 4; coins++) {
			enter_level("20");
			keyPress.gold_count_end = coins;
			find("result").SetActive(true);
			run(0.02f);
			Assert.Equal(words[coins], get<Text>("rezultat").text);
		}
		// After level 20, next_level leads to Level_select instead of a level 21.
		get<Level_End>("result").next_level();
		run(1.1f);
		Assert.Equal("Level_select", Application.loadedLevelName);
	}

	[Fact]
	public void The_pause_menu_stops_time_and_its_scene_changes_wait_in_real_time()
	{
		keyPress bangy = enter_level();
		// Clicking Menu1 pauses at once, before any frame runs.
		Program.click(find("Menu1"));
		Assert.True(keyPress.pause);
		Assert.Equal(0, Time.timeScale);
		Assert.All(get<Level_UIScript>("hud").pause_buttons, b => Assert.True(b.activeSelf));
		Assert.False(get<Button>("bomb").interactable);
		run(0.1f);
		Assert.False(get<AudioSource>("sound").isPlaying);
		Assert.Equal(0.25f, get<AudioSource>("music").volume);
		Vector3 frozen = bangy.transform.position;
		Host.SetAxis("Horizontal", 1);
		// With timeScale at 0, holding the axis for 3.5 s leaves Bangy exactly where he was.
		run(3.5f);
		Assert.Equal(frozen, bangy.transform.position);
		Assert.True(find("pause_continue").transform.Find("flare").gameObject.activeSelf);
		Assert.False(find("pause_skip_level").transform.Find("flare").gameObject.activeSelf);

		Program.click(find("pause_continue"));
		Assert.False(keyPress.pause);
		Assert.Equal(1, Time.timeScale);
		Assert.False(find("pause_continue").activeSelf);
		run(0.1f);
		Assert.True(get<AudioSource>("sound").isPlaying);
		Assert.Equal(0.5f, get<AudioSource>("music").volume);

		// Mute is saved as 1 and carries over to the next level load, where Mute_on starts hidden.
		Program.click(find("Mute_on"));
		run(0.02f);
		Assert.True(keyPress.mute);
		Assert.True(get<AudioSource>("music").mute);
		Assert.Equal(1, PlayerPrefs.GetInt("Mute"));
		Assert.True(find("Mute_off").activeSelf);
		enter_level();
		Assert.False(find("Mute_on").activeSelf);

		// This pause sets timeScale to 0 again, yet the level select still loads within 1.1 s, so
		// the fade waits in real time.
		Program.click(find("Menu1"));
		click_loads("pause_level_select", "Level_select");
	}
}
