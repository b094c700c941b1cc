// Stand-in for Unity's scene loading and player loop. The host boots it with the scenes in build
// order, each with the code that builds it, then runs it a frame at a time.
using System.Collections;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public float repeat;

			/// <summary>Runs the routine to its next yield; false once it has ended.</summary>
			public bool Step()
			{
				try
				{
					if (!routine.MoveNext())
						return false;
				}
				catch (Exception e)
				{
					Debug.Log(e);
					return false;
				}
				due = Time.scaled + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
				return true;
			}
		}

		internal static readonly List<string> names = new List<string>();
		static readonly List<Action> builders = new List<Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static int loaded = -1;
		static int pending = -1;

		/// <summary>True from a load's request to the frame that builds the scene.</summary>
		public static bool isLoading => pending >= 0;

		/// <summary>Starts the player afresh, as a new install: scene 0 is built at the first frame.</summary>
		public static void Boot(params (string name, Action build)[] scenes)
		{
			names.Clear();
			builders.Clear();
			foreach (var scene in scenes)
			{
				names.Add(scene.name);
				builders.Add(scene.build);
			}
			PlayerPrefs.values.Clear();
			Time.timeScale = 1;
			Time.scaled = 0;
			AudioListener.pause = false;
			LoadScene(0);
		}

		public static void LoadScene(string name) => LoadScene(names.IndexOf(name));

		/// <summary>The scene is replaced after the current frame, so code after the call still runs on the old one.</summary>
		public static void LoadScene(int index) => pending = index;

		/// <summary>One frame: a requested load, then every pending Start, every Update, and what is due on scaled time.</summary>
		public static void Frame(float seconds)
		{
			if (pending >= 0)
			{
				foreach (var obj in objects.ToArray())
					Object.Destroy(obj);
				behaviours.Clear();
				timers.Clear();
				loaded = pending;
				pending = -1;
				builders[loaded]();
			}
			Time.scaled += seconds * Time.timeScale;
			foreach (var behaviour in behaviours.ToArray())
				if (Runs(behaviour) && !behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			foreach (var behaviour in behaviours.ToArray())
				if (Runs(behaviour) && behaviour.started)
					behaviour.Call("Update");
			foreach (var timer in timers.ToArray())
			{
				if (timer.owner.destroyed)
					timers.Remove(timer);
				else if (timer.due > Time.scaled + 1e-6)
					continue;
				else if (timer.routine != null)
				{
					if (!timer.Step())
						timers.Remove(timer);
				}
				else
				{
					if (timer.repeat > 0)
						timer.due += timer.repeat;
					else
						timers.Remove(timer);
					timer.owner.Call(timer.method);
				}
			}
		}

		static bool Runs(MonoBehaviour behaviour) => !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
	}
}
