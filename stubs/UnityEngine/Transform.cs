// Plain stand-in for the Unity engine: transforms (x right, y up, z forward; children follow their parent).
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	public class Transform : Component
	{
		Vector3 local_position;
		Vector3 local_euler;
		N.Quaternion local_rotation = N.Quaternion.Identity;
		Vector3 local_scale = Vector3.one;
		internal Transform parent_transform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent => parent_transform;
		public Vector3 localPosition { get => local_position; set => local_position = value; }
		public Vector3 localScale { get => local_scale; set => local_scale = value; }

		public Vector3 position {
			get => parent == null ? local_position : parent.TransformPoint(local_position);
			set => local_position = parent == null ? value : Vector3.of(N.Vector3.Transform(value.n, inverse(parent.matrix)));
		}

		public Quaternion rotation => parent == null ? Quaternion.Euler(local_euler) : Quaternion.of(world_rotation);

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set {
				Quaternion q = Quaternion.Euler(value);
				if (parent == null)
					set_local(q);
				else
					set_local(Quaternion.of(N.Quaternion.Inverse(parent.world_rotation) * q.q));
			}
		}

		void set_local(Quaternion q)
		{
			local_euler = q.eulerAngles;
			local_rotation = q.q;
		}

		internal N.Quaternion world_rotation => parent == null ? local_rotation : parent.world_rotation * local_rotation;

		internal N.Matrix4x4 matrix {
			get {
				N.Matrix4x4 m = N.Matrix4x4.CreateScale(local_scale.n) * N.Matrix4x4.CreateFromQuaternion(local_rotation) * N.Matrix4x4.CreateTranslation(local_position.n);
				return parent == null ? m : m * parent.matrix;
			}
		}

		internal static N.Matrix4x4 inverse(N.Matrix4x4 m)
		{
			N.Matrix4x4.Invert(m, out N.Matrix4x4 r);
			return r;
		}

		internal Vector3 TransformPoint(Vector3 p) => Vector3.of(N.Vector3.Transform(p.n, matrix));

		public Vector3 TransformDirection(Vector3 d) => Vector3.of(N.Vector3.Transform(d.n, world_rotation));

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) => position += TransformDirection(translation);

		/// <summary>Turns around an axis of the object's own.</summary>
		public void Rotate(Vector3 axis, float angle)
		{
			if (local_euler.x == 0 && local_euler.z == 0 && axis.x == 0 && axis.z == 0)
				set_local(Quaternion.Euler(local_euler + new Vector3(0, Math.Sign(axis.y) * angle, 0)));
			else
				set_local(Quaternion.of(local_rotation * N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.n), angle * (float)(Math.PI / 180))));
		}

		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			const double deg = 180 / Math.PI;
			eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * deg), (float)(Math.Atan2(d.x, d.z) * deg), 0);
		}

		/// <summary>Reparents, keeping the world position.</summary>
		public void SetParent(Transform new_parent)
		{
			// Only the world position is kept here; Unity's SetParent also keeps the world
			// rotation and scale by default.
			Vector3 p = position;
			parent_transform?.children.Remove(this);
			parent_transform = new_parent;
			new_parent?.children.Add(this);
			position = p;
		}

		/// <summary>
		/// Only direct children matched by exact name here; Unity's Find also follows paths such as
		/// a/b.
		/// </summary>
		public Transform Find(string child_name) => children.FirstOrDefault(c => c.name == child_name);

		public void SetAsLastSibling()
		{
			if (parent != null) {
				parent.children.Remove(this);
				parent.children.Add(this);
			}
		}

		internal IEnumerable<Transform> hierarchy() => new[] { this }.Concat(children.SelectMany(c => c.hierarchy()));
	}

	/// <summary>A UI object's transform.</summary>
	public class RectTransform : Transform { }
}
