// Plain stand-in for the Unity engine: animator, sound, camera, light, rendering data (nothing is drawn or heard).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Holds the parameters; the controller is the host's, so the current state is the one last played.</summary>
	public class Animator : Behaviour
	{
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
		internal List<string> triggers = new List<string>();
		internal string state = "";

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
		public void SetTrigger(string name) => triggers.Add(name);
		public void Play(string state_name) => state = state_name;
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { name = state };

		internal override Component copy()
		{
			var a = (Animator)base.copy();
			a.bools = new Dictionary<string, bool>(bools);
			a.triggers = new List<string>(triggers);
			return a;
		}
	}

	public struct AnimatorStateInfo
	{
		internal string name;
		public bool IsName(string state_name) => name == state_name;
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public float volume = 1;
		bool paused;
		// It plays from the scene's start, as with play on awake.
		public bool isPlaying => !paused;
		public void Play() => paused = false;
		public void Pause() => paused = true;
		public void UnPause() => paused = false;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Texture : Object { }

	/// <summary>Plays for its length in game seconds.</summary>
	public class MovieTexture : Texture
	{
		float length;
		double started = double.NaN;
		public MovieTexture(float length) { this.length = length; }
		public void Play() => started = Host.time;
		public bool isPlaying => Host.time - started < length;
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Mesh : Object
	{
		public int[] triangles = new int[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Sprite : Object { }
}
