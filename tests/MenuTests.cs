/*
 * These tests drive each menu scene through a simulated host. Each test loads a scene with
 * Host.Load, advances time with run, and feeds in keys, clicks or animator states. It then checks
 * the loaded scene name, object states and PlayerPrefs. Preferences are written before Host.Load
 * so the scene reads them as it starts. key_fades_to is shared by the intro and press-any-key
 * checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void The_intro_reaches_the_press_any_key_screen_at_the_movies_end_or_on_a_key()
	{
		Host.Load("Intro");
		// Still Intro at 4.9 s but switched by 5.1 s, so the movie's automatic change falls
		// between those two times.
		run(4.9f);
		Assert.Equal("Intro", Application.loadedLevelName);
		run(0.2f);
		Assert.Equal("Options_prev", Application.loadedLevelName);

		Host.Load("Intro");
		// One second is well before the automatic switch, so the scene change below can only come
		// from the key.
		run(1);
		key_fades_to("Options_prev");
	}

	// A key fades (dark_level's Bool) and the scene loads after the fade.
	static void key_fades_to(string scene)
	{
		Host.Press(KeyCode.Space);
		// A single short step lets the fade start while the old scene is still loaded, and 1.1 s
		// then waits out the fade.
		run(0.02f);
		Assert.True(get<Animator>("dark_level").GetBool("Bool"));
		run(1.1f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void Any_key_fades_to_the_main_menu()
	{
		Host.Load("Options_prev");
		run(0.5f);
		key_fades_to("Main_menu");
	}

	[Fact]
	public void The_main_menu_leads_on_swaps_the_sound_buttons_and_blinks_its_flares()
	{
		// Mute is stored before loading so the menu starts with volume_off showing and both
		// sources muted.
		PlayerPrefs.SetInt("Mute", 1);
		Host.Load("Main_menu");
		run(0.02f);
		Assert.False(find("volume_on").activeSelf);
		Assert.True(find("volume_off").activeSelf);
		Assert.True(get<AudioSource>("menu").mute);
		Assert.True(get<AudioSource>("music").mute);

		// Clicking volume_off unmutes and stores 0, and clicking volume_on stores 1 again.
		Program.click(find("volume_off"));
		run(0.02f);
		Assert.True(find("volume_on").activeSelf);
		Assert.False(find("volume_off").activeSelf);
		Assert.False(get<AudioSource>("menu").mute);
		Assert.Equal(0, PlayerPrefs.GetInt("Mute"));
		Program.click(find("volume_on"));
		Assert.Equal(1, PlayerPrefs.GetInt("Mute"));

		// The flare blinks 0.3 s after a fifth of Flare_delay's 5 s, and only in the Normal state.
		Animator flare = find("start").transform.Find("flare").GetComponent<Animator>();
		run(1.1f);
		Assert.True(flare.GetBool("Bool"));
		play("start", "Highlighted");
		run(0.02f);
		// In the Highlighted state the flare object itself is hidden, not just its Bool cleared.
		Assert.False(find("start").transform.Find("flare").gameObject.activeSelf);
		run(0.4f);
		Assert.True(flare.GetBool("Bool"));
		play("start", "Normal");
		run(0.02f);
		Assert.False(flare.GetBool("Bool"));

		// Each click loads a new scene, so the main menu is reloaded before the next button is
		// tested.
		click_loads("options", "Options");
		Host.Load("Main_menu");
		click_loads("start", "Level_select");
		Host.Load("Main_menu");
		Program.click(find("exit"));
		// Exit sets Host.quit instead of loading a scene.
		Assert.True(Host.quit);
	}

	[Fact]
	public void The_options_back_button_loads_the_main_menu()
	{
		Host.Load("Options");
		click_loads("back", "Main_menu");
	}

	[Fact]
	public void The_level_select_shows_saved_progress_and_opens_a_level()
	{
		// level_open_2 is 0 and level_open_3 is 1, so the open labels are 1 and 3, with level 1
		// open without any key. Two open plus 18 closed make 20 buttons.
		PlayerPrefs.SetInt("level_open_2", 0);
		PlayerPrefs.SetInt("level_open_3", 1);
		PlayerPrefs.SetInt("gold_mini_1", 2);
		PlayerPrefs.SetInt("gold_mini_3", 3);
		PlayerPrefs.SetInt("Mute", 1);
		Host.Load("Level_select");
		run(0.02f);
		var open = Host.Objects.Where(o => o.name == "level_open(Clone)").ToArray();
		// The pack count of 5 is the sum of gold_mini_1 (2) and gold_mini_3 (3); each value
		// becomes its badge's animator trigger.
		Assert.Equal(new[] { "1", "3" }, open.Select(o => o.transform.Find("Text").GetComponent<Text>().text));
		Assert.Equal(18, Host.Objects.Count(o => o.name == "level_close(Clone)"));
		var badges = Host.Objects.Where(o => o.name == "gold_mini(Clone)").Select(o => o.GetComponent<Animator>().triggers.Single());
		Assert.Equal(new[] { "2", "3" }, badges);
		Assert.Equal("5/60", get<Text>("pack_gold_count").text);
		Assert.True(get<AudioSource>("levels").mute);
		// As the last child of levels, dark_level is drawn over the level buttons.
		Assert.Same(find("dark_level").transform, find("levels").transform.children.Last());

		// The button named 3 loads the scene named 3.
		click_loads("3", "3");
		Host.Load("Level_select");
		click_loads("back", "Main_menu");
	}
}
