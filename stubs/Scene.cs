// Stand-in for the Unity engine's host part: the scene's objects, prefabs kept out of it, the frame
// loop (Start, Update, coroutines) and what the host hands in. Written for this project.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Scene
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
			public int frame;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static int frameCount;

		/// <summary>
		/// Takes the object and its children out of the scene; Instantiate brings copies into it.
		/// </summary>
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			return go;
		}

		/// <summary>
		/// Every component of that type on an object in the scene, active or not.
		/// </summary>
		public static List<T> FindAll<T>() where T : Component
		{
			return objects.Where(g => g.inScene).SelectMany(g => g.components.OfType<T>()).ToList();
		}

		/// <summary>
		/// Unloads the scene (OnDestroy for the scripts that started) and resets time, saved values, held
		/// keys and the audio pause.
		/// </summary>
		public static void Clear()
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList())
			{
				g.Kill();
			}
			routines.Clear();
			frameCount = 0;
			Time.time = 0;
			PlayerPrefs.values.Clear();
			Input.held.Clear();
			AudioListener.pause = false;
		}

		/// <summary>
		/// One frame: Start for scripts that have not started, Update, then the coroutines that are due.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> waiting;
			while ((waiting = Running().Where(m => !m.started).ToList()).Count > 0)
			{
				foreach (MonoBehaviour m in waiting)
				{
					m.started = true;
					m.Call("Start");
				}
			}
			foreach (MonoBehaviour m in Running())
			{
				if (IsRunning(m))
				{
					m.Call("Update");
				}
			}
			foreach (Routine r in routines.ToList())
			{
				if (!IsLive(r.owner))
				{
					routines.Remove(r);
				}
				else if (r.frame < frameCount && Time.time >= r.resumeAt)
				{
					Step(r);
				}
			}
		}

		public static void Run(float seconds, float deltaTime = 1 / 60f)
		{
			for (float end = Time.time + seconds; Time.time < end;)
			{
				Frame(deltaTime);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.steps.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			var wait = r.steps.Current as WaitForSeconds;
			r.frame = frameCount;
			r.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
		}

		static bool IsLive(Component c)
		{
			return c && c.gameObject.inScene && c.gameObject.activeInHierarchy;
		}

		static bool IsRunning(MonoBehaviour m)
		{
			return m.enabled && IsLive(m);
		}

		static List<MonoBehaviour> Running()
		{
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(IsRunning).ToList();
		}
	}
}
