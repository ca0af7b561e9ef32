using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: registers the screens, starts at Intro and runs frames on the commands read
/// from standard input, printing each scene it loads.
/// </summary>
public static class Program
{
	static GameObject pointer;

	public static void Main()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		// Every load prints its scene, a reload too, and the pointer is off the new objects.
		foreach (var (name, build) in Host.scenes.ToList())
			Host.Register(name, () => { pointer = null; build(); Console.WriteLine("scene " + name); });
		Host.Load("Intro");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#"))
				continue;
			try {
				command(w);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
		if (!Host.quit)
			Application.Quit();
	}

	static void command(string[] w)
	{
		switch (w[0]) {
		case "press":
			Host.Press(Enum.Parse<KeyCode>(w[1]));
			step();
			break;
		case "axis":
			Host.SetAxis(w[1], float.Parse(w[2]));
			break;
		case "click":
			click(find(string.Join(" ", w.Skip(1))));
			break;
		case "hover":
			hover(w[^1] == "on" ? find(string.Join(" ", w[1..^1])) : null);
			break;
		case "play":
			find(w[1]).GetComponent<Animator>().Play(string.Join(" ", w.Skip(2)));
			break;
		case "run":
			Host.Run(float.Parse(w[1]));
			break;
		case "screen":
			Host.SetScreen(int.Parse(w[1]), int.Parse(w[2]));
			break;
		case "event":
			find(string.Join(" ", w[1..^1])).SendMessage(w[^1]);
			break;
		case "show":
			GameObject o = find(string.Join(" ", w.Skip(1)));
			Text text = o.GetComponent<Text>();
			Image image = o.GetComponent<Image>();
			Animator animator = o.GetComponent<Animator>();
			Button button = o.GetComponent<Button>();
			Console.WriteLine(o.name + " active " + o.activeInHierarchy + " position " + o.transform.position + " angles " + o.transform.eulerAngles + (text != null ? " text \"" + text.text + "\"" : "")
				+ (image != null ? " sprite " + image.sprite?.name : "")
				+ (animator != null ? " enabled " + animator.enabled + " state " + animator.state + " bools " + string.Join(",", animator.bools.Where(b => b.Value).Select(b => b.Key)) : "")
				+ (button != null ? " interactable " + button.interactable : ""));
			break;
		default:
			Console.WriteLine("unknown command " + w[0]);
			break;
		}
	}

	static void step() => Host.Step(0.02f);

	/// <summary>An object of the scene by name, else the one whose Text shows that name (a level tile).</summary>
	public static GameObject find(string name)
	{
		return Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy)
			?? Host.Objects.FirstOrDefault(o => o.name == name)
			?? Host.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Text>()?.text == name).Select(o => o.transform.parent.gameObject).FirstOrDefault()
			?? throw new ArgumentException("no object " + name);
	}

	/// <summary>Moves the pointer: exit from the object it leaves, enter on the new one (a HUD button's MouseCursore too).</summary>
	public static void hover(GameObject target)
	{
		if (pointer == target)
			return;
		if (pointer != null) {
			Host.MouseExit(pointer);
			pointer.GetComponent<MouseCursore>()?.MouseExit();
		}
		pointer = target;
		if (target != null) {
			Host.MouseEnter(target);
			target.GetComponent<MouseCursore>()?.MouseEnter();
		}
	}

	/// <summary>Points at the object, runs a frame with Mouse0 down, then clicks its Button or sends OnMouseDown.</summary>
	public static void click(GameObject target)
	{
		hover(target);
		Host.Press(KeyCode.Mouse0);
		step();
		Button button = target.GetComponent<Button>();
		if (button == null)
			Host.MouseDown(target);
		else if (button.interactable && target.activeInHierarchy)
			button.onClick.Invoke();
	}
}
