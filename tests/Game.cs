using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh host with the example's scenes and empty saved progress.</summary>
public abstract class Game
{
	protected Game()
	{
		Host.Reset();
		Host.prefs_path = Path.Combine(Path.GetTempPath(), "bangy-tests", "PlayerPrefs.txt");
		PlayerPrefs.DeleteAll();
		PlaneScript.loadlevel = false;
		Scenes.Register();
	}

	protected static void run(float seconds) => Host.Run(seconds);

	protected static GameObject find(string name) => Program.find(name);

	protected static T get<T>(string name) => find(name).GetComponent<T>();

	/// <summary>Loads a level and lets Bangy walk in and take the gun (the controller's Wait).</summary>
	protected static keyPress enter_level(string scene = "1")
	{
		Host.Load(scene);
		run(1.1f);
		play("Bangy", "Wait");
		run(0.02f);
		return get<keyPress>("Bangy");
	}

	/// <summary>Clicks the object; the scene loads after the one-second fade.</summary>
	protected static void click_loads(string name, string scene)
	{
		Program.click(find(name));
		run(1.1f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	protected static GameObject coin(int number) => Host.Objects.First(o => o.name == "Gold" && o.GetComponent<Gold>().agr_number == number);

	protected static void play(string name, string state) => get<Animator>(name).Play(state);
}
