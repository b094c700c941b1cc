// Stand-in for the Unity engine calls that the scripts and the example make; Unity is not rebuilt here.
// Objects, components and the messages the loop sends (Start, Update, Invoke, coroutines) work for
// real; there is no rendering, physics or sound. SceneManagement.SceneManager runs the loop.
using System.Collections;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool IsNull(Object o) => (object)o == null || o.destroyed;

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object x, Object y) => IsNull(x) || IsNull(y) ? IsNull(x) && IsNull(y) : ReferenceEquals(x, y);
		public static bool operator !=(Object x, Object y) => !(x == y);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>Copies a GameObject with its children and components (field values copied) into the scene.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var copy = Copy(original as GameObject, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy as T;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			foreach (var component in original.components)
				if (!(component is Transform))
					copy.Add(component.Copy());
			foreach (var child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				SceneManager.objects.Remove(go);
				foreach (var component in go.components)
					component.destroyed = true;
				foreach (var child in go.transform.children)
					Destroy(child.gameObject);
			}
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)Add(new Transform());
			SceneManager.objects.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				SceneManager.behaviours.Add(behaviour);
			return component;
		}

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>Calls the named method, private ones too, on every script of this object.</summary>
		public void SendMessage(string methodName, SendMessageOptions options)
		{
			foreach (var receiver in components.OfType<MonoBehaviour>())
				receiver.Call(methodName);
		}

		public static GameObject Find(string name) => SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => SceneManager.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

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
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal MethodInfo Method(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);

		/// <summary>Calls a method by name; as in the engine, an exception is logged and the frame goes on.</summary>
		internal void Call(string name)
		{
			try
			{
				Method(name)?.Invoke(this, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}

		internal override Component Copy()
		{
			var copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}

		public void Invoke(string methodName, float time) => SceneManager.timers.Add(new SceneManager.Timer { owner = this, method = methodName, due = Time.scaled + time });

		public void InvokeRepeating(string methodName, float time, float repeatRate) => SceneManager.timers.Add(new SceneManager.Timer { owner = this, method = methodName, due = Time.scaled + time, repeat = repeatRate });

		/// <summary>Runs the routine up to its first yield now, the rest as the loop reaches it.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			var timer = new SceneManager.Timer { owner = this, routine = routine, due = Time.scaled };
			if (timer.Step())
				SceneManager.timers.Add(timer);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	/// <summary>Keeps the Euler angles it was made from; nothing here composes rotations.</summary>
	public struct Quaternion
	{
		Vector3 angles;

		public static Quaternion identity => new Quaternion();

		public Vector3 eulerAngles => angles;

		public static Quaternion Euler(float x, float y, float z)
		{
			float Wrap(float a) => (a % 360 + 360) % 360;
			return new Quaternion { angles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
		}
	}

	public class Material : Object
	{
	}

	public static class Time
	{
		/// <summary>Game time in seconds, moving at timeScale; invokes and coroutines wait on it.</summary>
		internal static double scaled;
		public static float timeScale = 1;
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>Kept in memory for the run: across scene loads, not across runs.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;

		public static void SetInt(string key, int value) => values[key] = value;
	}

	/// <summary>The player log goes to standard error, so the screen on standard output stays readable.</summary>
	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, IPhonePlayer, Android }

	public static class Application
	{
		/// <summary>Set by the host.</summary>
		public static RuntimePlatform platform { get; set; }
		public static int loadedLevel => SceneManager.loaded;
		public static string loadedLevelName => SceneManager.names[SceneManager.loaded];

		public static void LoadLevel(string name) => SceneManager.LoadScene(name);

		public static void LoadLevelAsync(string name) => SceneManager.LoadScene(name);

		public static void LoadLevelAsync(int index) => SceneManager.LoadScene(index);
	}
}
