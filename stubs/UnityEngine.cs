// Stand-in for the Unity engine, with only the members the game calls: no physics or rendering,
// AddForce only adds up, the camera looks straight down on the ground y = 0, a frame is 0.1 s.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public Vector3 normalized { get { float length = Distance(this, new Vector3()); return length == 0f ? this : this * (1f / length); } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a + -b;
			return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	public struct Quaternion {
		public Vector3 forward;

		public static Quaternion LookRotation(Vector3 forward) => new Quaternion { forward = forward.normalized };
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public class Camera {
		public static Camera main = new();

		/// <summary>
		/// Maps screen x and y straight to the ground point (x, 0, y), while Unity casts a ray from
		/// the camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 screen) => new Ray { origin = new Vector3(screen.x, 0f, screen.y) };
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// Always hits at the ray's origin, while Unity returns false when nothing is hit.
			hit = new RaycastHit { point = ray.origin };
			return true;
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static string[] now = { }, before = { };

		public static bool GetButton(string name) => now.Contains(name);
		public static bool GetButtonDown(string name) => now.Contains(name) && !before.Contains(name);
		public static bool GetButtonUp(string name) => !now.Contains(name) && before.Contains(name);
	}

	public static class Time {
		public static float time;
	}

	public class Object {
		internal static List<Component> all = new();

		public static T[] FindObjectsOfType<T>() => all.OfType<T>().ToArray();
	}

	public class GameObject : Object {
		internal List<Component> components = new();
		public Transform transform;

		public GameObject() => transform = AddComponent<Transform>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			all.Add(component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();

		public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public List<Transform> children = new();

		public Transform GetChild(int index) => children[index];
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 force;

		/// <summary>
		/// Only sums the forces, while Unity applies them to the body's motion.
		/// </summary>
		public void AddForce(Vector3 add) => force = force + add;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class SphereCollider : Collider {
		public float radius;
	}

	public class MonoBehaviour : Component {
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	public static class Engine {
		internal static List<(MonoBehaviour behaviour, string methodName, float time)> invokes = new();
		static HashSet<MonoBehaviour> started = new();

		public static void Frame(Vector3 mouse, params string[] buttons)
		{
			Input.mousePosition = mouse;
			Input.before = Input.now;
			Input.now = buttons;
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
			{
				if (started.Add(behaviour))
				{
					Call(behaviour, "Start");
				}
				Call(behaviour, "Update");
			}
			foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
			{
				invokes.Remove(due);
				Call(due.behaviour, due.methodName);
			}
			Time.time += 0.1f;
		}

		static void Call(MonoBehaviour behaviour, string methodName)
		{
			// Finds only non-public instance methods, so a public Start or Update is skipped,
			// while Unity calls those too.
			behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(behaviour, null);
		}
	}
}
