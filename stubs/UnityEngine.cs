// A plain stand-in for the Unity engine (no renderer, no collision solving), under Unity's names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up => new(0, 1, 0);
		public static Vector3 forward => new(0, 0, 1);
		public static Vector3 back => new(0, 0, -1);
		public static Vector3 right => new(1, 0, 0);

		public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
	}

	public class Object
	{
		public string name { get; set; }

		public static T FindObjectOfType<T>() where T : Object => SceneManager.Active<T>().FirstOrDefault();

		/// <summary>
		/// The copy is always active, unlike Unity, where a clone keeps the original's active
		/// state.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.transform.position = parent.position;
			foreach (var component in original.components.Skip(1))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			SceneManager.Wake(copy);
			return copy;
		}

		/// <summary>
		/// Only whole objects are removed, and at once; a component passed here stays, unlike
		/// Unity, which destroys components too and waits until the frame ends.
		/// </summary>
		public static void Destroy(Object obj) => SceneManager.objects.Remove(obj as GameObject);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Deactivating sends no OnDisable, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			if (value && !activeSelf)
			{
				activeSelf = true;
				SendMessage("OnEnable");
			}
			activeSelf = value;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (var behaviour in components.OfType<Behaviour>().Where(b => b.enabled).ToList())
			{
				behaviour.Call(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal void Call(string methodName, object value)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component { public Vector3 position; }

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour
	{
		internal static List<(MonoBehaviour behaviour, string methodName, float time)> invokes = new();

		public void Invoke(string methodName, float time) => invokes.Add((this, methodName, Time.time + time));
	}

	public enum ForceMode { Force, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public float mass = 1, drag;
		public Vector3 velocity;

		public Vector3 position => transform.position;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity += force * (mode == ForceMode.Force ? Time.deltaTime / mass : mode == ForceMode.Impulse ? 1 / mass : 1);
		}

		internal void Step()
		{
			velocity.y -= 9.81f * Time.deltaTime;
			velocity *= 1 - drag * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
		}
	}

	public class Collider : Component { }

	public class Collision { public Collider collider; }

	public class Material : Object { }

	public class MeshRenderer : Component { public Material material; }

	public class Camera : Behaviour { public static Camera main => FindObjectOfType<Camera>(); }

	public class ParticleSystem : Component
	{
		public MainModule main;

		public struct MainModule { public float duration; }
	}

	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }

	public static class Mathf
	{
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
	}

	public static class Random
	{
		static System.Random random = new();

		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Dictionary<string, float> axes = new();
		public static KeyCode keyDown;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) => key == keyDown;
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
		public static float GetAxisRaw(string axisName) => Math.Sign(GetAxis(axisName));
	}

	public static class Time
	{
		public static float timeScale = 1, time;
		/// <summary>
		/// A fixed 20 ms step scaled by timeScale, unlike Unity's measured frame time.
		/// </summary>
		public static float deltaTime => .02f * timeScale;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, float> floats = new();

		/// <summary>
		/// Held only in memory, unlike Unity, which saves prefs to disk.
		/// </summary>
		public static float GetFloat(string key, float defaultValue) => floats.GetValueOrDefault(key, defaultValue);
		public static void SetFloat(string key, float value) => floats[key] = value;
		public static void DeleteAll() => floats.Clear();
	}

	public static class Application
	{
		public static bool quitCalled;

		/// <summary>
		/// Only raises a flag, unlike Unity, which closes the running player.
		/// </summary>
		public static void Quit() => quitCalled = true;

		public static void RunFrame()
		{
			if (Time.timeScale > 0)
			{
				SceneManager.Send("FixedUpdate");
				foreach (var rb in SceneManager.Active<Rigidbody>().ToList())
				{
					rb.Step();
				}
			}
			SceneManager.Send("Update");
			Time.time += Time.deltaTime;
			foreach (var invoke in MonoBehaviour.invokes.Where(i => i.time <= Time.time).ToList())
			{
				MonoBehaviour.invokes.Remove(invoke);
				if (SceneManager.objects.Contains(invoke.behaviour.gameObject))
				{
					invoke.behaviour.Call(invoke.methodName, null);
				}
			}
			Input.keyDown = KeyCode.None;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }

	public class Slider : Behaviour { public float value; }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public int buildIndex; }

	public static class SceneManager
	{
		// Set by the host: the build list, and the hook that builds a scene.
		public static string[] buildSettings;
		public static Action<string> buildScene;
		internal static List<GameObject> objects = new();
		static int activeScene;

		public static Scene GetActiveScene() => new() { buildIndex = activeScene };

		public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(buildSettings, sceneName));

		/// <summary>
		/// Rebuilds the scene at once, unlike Unity, where LoadScene finishes on the next frame.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex)
		{
			activeScene = sceneBuildIndex;
			objects.Clear();
			buildScene(buildSettings[sceneBuildIndex]);
			Wake(objects.ToArray());
		}

		internal static IEnumerable<T> Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>();

		internal static void Send(string methodName, IEnumerable<GameObject> receivers = null)
		{
			foreach (var o in (receivers ?? objects).ToList().Where(o => o.activeSelf && objects.Contains(o)))
			{
				o.SendMessage(methodName);
			}
		}

		internal static void Wake(params GameObject[] loaded)
		{
			Send("Awake", loaded);
			Send("OnEnable", loaded);
			Send("Start", loaded);
		}
	}
}
