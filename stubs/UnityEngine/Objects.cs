// Plain stand-in for the Unity engine: objects, components, behaviours and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string object_name;
		public virtual string name { get => object_name; set => object_name = value; }

		/// <summary>Clones a GameObject with its children and components; see GameObject.clone.</summary>
		public static Object Instantiate(Object original) => GameObject.clone((GameObject)original);

		/// <summary>The active objects, or the components of the given type on active objects.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var live = Host.objects.Where(o => o.activeInHierarchy);
			if (type == typeof(GameObject))
				return live.ToArray();
			var found = live.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			var result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active_self = true;
		internal bool destroyed;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		/// <summary>A new object in the loaded scene; a RectTransform among the types becomes its transform.</summary>
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			attach(transform);
			foreach (Type t in types.Where(t => t != typeof(RectTransform)))
				attach((Component)Activator.CreateInstance(t));
			Host.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active_self;
		public bool activeInHierarchy => active_self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active_self = value;
			// Deactivating an object stops the coroutines in its hierarchy.
			if (!value)
				foreach (MonoBehaviour b in transform.hierarchy().SelectMany(t => t.gameObject.components).OfType<MonoBehaviour>())
					b.coroutines.Clear();
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default;
		}

		public T AddComponent<T>() where T : Component, new() => (T)attach(new T());

		Component attach(Component c)
		{
			c.game_object = this;
			components.Add(c);
			return c;
		}

		/// <summary>Calls the named method, with no arguments or with the one given, on each script of this object.</summary>
		public void SendMessage(string method, object argument = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Host.call(b, method, argument);
		}

		/// <summary>An active object by name.</summary>
		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		// Clones the hierarchy; fields of the clone's components that referred into the original
		// hierarchy are pointed at the clone's own parts.
		internal static GameObject clone(GameObject original)
		{
			var map = new Dictionary<object, object>();
			GameObject copy = copy_tree(original, null, map);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out object mine))
							f.SetValue(c, mine);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject copy_tree(GameObject original, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active_self = original.active_self };
			copy.components.Clear();
			map[original] = copy;
			foreach (Component c in original.components) {
				Component d = c.copy();
				d.game_object = copy;
				copy.components.Add(d);
				map[c] = d;
			}
			copy.transform = (Transform)map[original.transform];
			copy.transform.children = new List<Transform>();
			copy.transform.parent_transform = parent;
			parent?.children.Add(copy.transform);
			foreach (Transform child in original.transform.children)
				copy_tree(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject game_object;
		public GameObject gameObject => game_object;
		public Transform transform => game_object.transform;
		public override string name { get => game_object.name; set => game_object.name = value; }
		public string tag { get => game_object.tag; set => game_object.tag = value; }
		public T GetComponent<T>() => game_object.GetComponent<T>();

		internal virtual Component copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		/// <summary>Runs the routine to its first yield now; the host resumes it in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { routine = routine, frame = Host.frame };
			if (c.advance())
				coroutines.Add(c);
			return c;
		}

		internal override Component copy()
		{
			var c = (MonoBehaviour)base.copy();
			c.started = false;
			c.coroutines = new List<Coroutine>();
			return c;
		}
	}

	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal int frame;
		internal double until;

		// Steps the routine; false when it has ended.
		internal bool advance()
		{
			if (!routine.MoveNext())
				return false;
			until = routine.Current is WaitForSeconds w ? Host.time + w.seconds : 0;
			return true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
