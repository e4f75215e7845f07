// Stand-in for the Unity engine, with a frame step.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject> ();

		internal static void Send (object target, string method, object value = null)
		{
			var m = target.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
			if (m != null)
				m.Invoke (target, m.GetParameters ().Length > 0 ? new[] { value } : null);
		}

		static List<T> Live<T> () { return scene.Where (g => g.active).SelectMany (g => g.components).OfType<T> ().ToList (); }

		public static void Step (float seconds)
		{
			// Frames last a fixed Time.deltaTime of 0.02 s, unlike Unity's varying frame time;
			// seconds are rounded to whole frames, so wait 0.7 runs 35 frames.
			for (int n = (int)Math.Round (seconds / Time.deltaTime); n > 0; n--)
			{
				Time.time += Time.deltaTime;
				var live = Live<MonoBehaviour> ();
				foreach (var b in live.Where (b => !b.started && b.gameObject.active))
				{
					b.started = true;
					Send (b, "Start");
				}
				foreach (var b in live.Where (b => b.gameObject.active))
					Send (b, "Update");
				foreach (var b in live)
					foreach (var i in b.invokes.Where (i => i.Item2 <= Time.time).ToList ())
						if (b.invokes.Remove (i) && b.gameObject.active)
							Send (b, i.Item1);
				var bodies = Live<CircleCollider2D> ();
				foreach (var a in bodies)
					foreach (var b in bodies.Where (b => b != a))
						if (Vector2.Distance (a.transform.position, b.transform.position) >= a.radius + b.radius)
							a.touching.Remove (b);
						else if (a.gameObject.active && b.gameObject.active && a.touching.Add (b))
							a.gameObject.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
			}
		}

		public static void Clear ()
		{
			scene.ToList ().ForEach (Object.Destroy);
			Time.time = 0;
		}
	}

	public class Object
	{
		public string name;

		public static void Destroy (Object obj)
		{
			var g = (GameObject)obj;
			// Removal is immediate here, unlike Unity, which destroys at the end of the frame;
			// only a GameObject can be passed.
			if (Engine.scene.Remove (g))
			{
				g.active = false;
				g.SendMessage ("OnDestroy", null);
			}
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var g = (GameObject)original;
			// The copy keeps the original's name and is always made active, unlike Unity, which
			// appends (Clone) and keeps the original's active state.
			var copy = new GameObject (g.name) { tag = g.tag, active = false };
			copy.transform = new Transform { position = position, rotation = rotation, localScale = g.transform.localScale };
			foreach (var c in g.components)
			{
				var n = (Component)Activator.CreateInstance (c.GetType ());
				// Only public fields are copied, where Unity also copies serialized private
				// fields.
				foreach (var f in c.GetType ().GetFields ())
					f.SetValue (n, f.GetValue (c));
				copy.Add (n);
			}
			copy.active = true;
			copy.SendMessage ("Awake", null);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform = new Transform ();
		internal bool active = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) { this.name = name; Engine.scene.Add (this); }

		public T AddComponent<T> () where T : Component, new () { return (T)Add (new T ()); }

		internal Component Add (Component c)
		{
			c.gameObject = this;
			components.Add (c);
			if (active)
				Engine.Send (c, "Awake");
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public void SetActive (bool value) { active = value; }

		public void SendMessage (string methodName, object value)
		{
			foreach (var c in components.ToList ())
				Engine.Send (c, methodName, value);
		}

		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.scene.Where (g => g.active && g.tag == tag).ToArray (); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal List<Tuple<string, float>> invokes = new List<Tuple<string, float>> ();

		public void Invoke (string methodName, float time) { invokes.Add (Tuple.Create (methodName, Time.time + time)); }
	}

	public class Transform
	{
		public Vector3 position, localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
	}

	/// <summary>
	/// SetBool does nothing here.
	/// </summary>
	public class Animator : Component { public void SetBool (string name, bool value) { } }

	public class CircleCollider2D : Component
	{
		public float radius = 0.5f;
		internal HashSet<CircleCollider2D> touching = new HashSet<CircleCollider2D> ();
	}

	public class Collision2D { public GameObject gameObject; }

	public class AudioClip : Object { }

	public class AudioSource { public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Debug.Log ("Sound " + clip.name + " at " + position); } }

	public enum TextAnchor { LowerCenter }

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static float Distance (Vector2 a, Vector2 b) { return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
		public void Normalize () { this *= 1 / Distance (this, new Vector2 ()); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 forward = new Vector3 (0, 0, 1);
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static readonly Quaternion identity = new Quaternion (0, 0, 0, 1);

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			var v = axis * (float)(Math.Sin (angle * Math.PI / 360) / Math.Sqrt (axis.x * axis.x + axis.y * axis.y + axis.z * axis.z));
			return new Quaternion (v.x, v.y, v.z, (float)Math.Cos (angle * Math.PI / 360));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;

		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
		public static float Abs (float f) { return Math.Abs (f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) { return random.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }

		public static Vector2 insideUnitCircle { get { var v = new Vector2 (Range (-1f, 1f), Range (-1f, 1f)); return Vector2.Distance (v, new Vector2 ()) > 1 ? insideUnitCircle : v; } }
	}

	public static class Time { public static float time, deltaTime = 0.02f; }

	public static class Debug { public static void Log (object message) { Console.WriteLine (message); } }
}
