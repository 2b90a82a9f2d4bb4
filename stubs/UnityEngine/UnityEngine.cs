// Stand-in for the Unity engine, which can't run here: only the members that the scripts call.
// Members marked "host" are the engine's side, for the tests and the example. Transforms only
// translate: rotation is kept as Euler angles and turns neither up nor points.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Unity defers destruction to the end of the frame and also destroys components. Here a
		/// GameObject is deactivated and removed from the scene list at once, and anything else is
		/// ignored.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				gameObject.SetActive(false);
				GameObject.scene.Remove(gameObject);
			}
		}

		internal static void Call(object target, string methodName, object value)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class GameObject : Object
	{
		public static readonly List<GameObject> scene = new List<GameObject>(); // host: the loaded scene's objects
		public string tag = "Untagged";
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public void SetActive(bool value) => activeSelf = value;
		public bool CompareTag(string tag) => this.tag == tag;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// Unity throws for a tag that is not defined in the project; this stub just returns null
		/// when nothing matches.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);

		// Calls the named method on each component; as the engine sends its messages (Awake, Start,
		// Update, FixedUpdate, OnTriggerEnter, a button's click), it skips an inactive object and a
		// disabled Behaviour.
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeSelf) return;
			foreach (Component component in components.ToArray())
			{
				if (!(component is Behaviour behaviour) || behaviour.enabled) Call(component, methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
		public void Invoke(string methodName, float time) => Time.Schedule(time, () => Call(this, methodName, null));
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public Vector3 up => Vector3.up;
		public Vector3 InverseTransformPoint(Vector3 point) => point - position;
		public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles += new Vector3(xAngle, yAngle, zAngle);
	}

	/// <summary>
	/// Equality here is the record's exact float comparison, while Unity's == on Vector3 allows a
	/// small tolerance.
	/// </summary>
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public class Collider : Component { }

	public struct WheelHit
	{
		public Vector3 point;
	}

	// The ground is the plane y = 0.
	public class WheelCollider : Collider
	{
		public float radius;
		public float suspensionDistance;

		public bool GetGroundHit(out WheelHit hit)
		{
			Vector3 centre = transform.position;
			hit = new WheelHit { point = new Vector3(centre.x, 0, centre.z) };
			return centre.y <= radius + suspensionDistance;
		}
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public readonly List<(Vector3 force, Vector3 position)> forces = new List<(Vector3, Vector3)>(); // host: each force added

		public void AddForceAtPosition(Vector3 force, Vector3 position) => forces.Add((force, position));
	}

	public class Material : Object { }

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this process, unlike Unity, which keeps them between
		/// runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) ? (int)value : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object value) ? (string)value : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }

		/// <summary>
		/// Only the name is recorded: unlike Unity, no scene is loaded and no objects are replaced.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Debug.Log("Loaded scene " + name);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		static readonly List<(float at, Action run)> invokes = new List<(float, Action)>();

		internal static void Schedule(float seconds, Action run) => invokes.Add((time + seconds, run));

		// Host: moves time on by some seconds, scaled by timeScale, and runs the Invokes that fall
		// due, in order.
		public static void Advance(float seconds)
		{
			deltaTime = seconds * timeScale;
			time += deltaTime;
			while (true)
			{
				var next = invokes.Where(i => i.at <= time).OrderBy(i => i.at).FirstOrDefault();
				if (next.run == null) return;
				invokes.Remove(next);
				next.run();
			}
		}

		// Host: a new run, with nothing pending.
		public static void Reset()
		{
			time = deltaTime = 0;
			timeScale = 1;
			invokes.Clear();
		}
	}

	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>(); // host: the on-screen joystick

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Text : Behaviour
	{
		public string text;
	}
}
