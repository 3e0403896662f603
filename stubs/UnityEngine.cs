// A plain stand-in for the Unity engine, which is not rebuilt: only the members that the game's scripts,
// the example and the tests call. The host (the example, or a test) builds the scene, sets Time.deltaTime
// and sends Awake, Start and Update itself. Positions are world positions: a child does not move with its parent.
// The world of Physics is flat ground at y = 0.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class ExecuteInEditModeAttribute : Attribute
	{
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Application
	{
		public static string persistentDataPath = System.IO.Path.GetTempPath ();
	}

	public class Object
	{
		public string name;

		public static implicit operator bool (Object o)
		{
			return o != null;
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		public bool activeSelf = true;
		List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		/// <summary>
		/// Unlike Unity, which runs Awake of an added script at once on an active object, this stub
		/// runs nothing.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			return component;
		}

		// Calls the method of that name, public or not, declared in the component's class or a base class, on each component.
		public void SendMessage (string methodName)
		{
			if (!activeSelf)
				return;
			foreach (Component c in components.ToArray ()) {
				for (Type t = c.GetType (); t != null; t = t.BaseType) {
					MethodInfo m = t.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
					if (m != null) {
						m.Invoke (c, null);
						break;
					}
				}
			}
		}

		internal IEnumerable<T> GetComponents<T> ()
		{
			foreach (Component c in components)
				if (c is T found)
					yield return found;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		/// <summary>
		/// Includes components on inactive objects, unlike Unity's default, which skips them.
		/// </summary>
		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> (gameObject.GetComponents<T> ());
			foreach (Transform child in transform)
				found.AddRange (child.GetComponentsInChildren<T> ());
			return found.ToArray ();
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		List<Transform> children = new List<Transform> ();

		// Only set once, by the host, when it builds the scene.
		public Transform parent {
			set { value.children.Add (this); }
		}

		public IEnumerator GetEnumerator ()
		{
			return children.GetEnumerator ();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 up {
			get { return new Vector3 (0, 1, 0); }
		}

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a)
		{
			return new Vector3 (-a.x, -a.y, -a.z);
		}

		public static Vector3 operator * (float d, Vector3 a)
		{
			return new Vector3 (d * a.x, d * a.y, d * a.z);
		}

		public static float Distance (Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	public class Collision
	{
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public static class Physics
	{
		// Only a ray straight down from at or above the ground hits it.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			if (origin.y < 0 || direction.y >= 0 || direction.x != 0 || direction.z != 0)
				return false;
			hit.point = new Vector3 (origin.x, 0, origin.z);
			hit.normal = Vector3.up;
			return true;
		}
	}
}
