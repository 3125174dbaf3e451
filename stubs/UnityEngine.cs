// Stand-in for the Unity engine (UnityEngine): the types and members the game's scripts call, written
// for this project. Nothing here simulates physics or draws, and no sound is played; the scene, frame
// loop and contacts are in Scene.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }

	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool alive { get { return !destroyed; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && o.alive; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>
		/// Clones the whole hierarchy; references inside it point at the clone's own objects.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// The clone keeps the original's name, whereas Unity appends "(Clone)" to it.
			GameObject clone = Clone(original, null, map);
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
			{
				for (Type t = pair.Key.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
						{
							f.SetValue(pair.Value, Remap(f.GetValue(pair.Key), map));
						}
					}
				}
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(source.name) { tag = source.tag };
			clone.SetActive(source.activeSelf);
			clone.transform.parent = parent;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			clone.transform.localScale = source.transform.localScale;
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType());
				clone.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform)
			{
				Clone(child.gameObject, clone.transform, map);
			}
			return clone;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
			{
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			}
			if (value is Array a)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				}
				return copy;
			}
			return value;
		}

		/// <summary>
		/// Destroys at once, inside the call, while Unity waits until the end of the frame. The
		/// cast also means only a GameObject can be passed: a component throws InvalidCastException
		/// here, whereas Unity removes just that component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			var go = (GameObject)obj;
			go.transform.parent = null;
			go.Kill();
		}

		/// <summary>
		/// First component of that type on an active object in the scene.
		/// </summary>
		public static Object FindObjectOfType(Type type)
		{
			return Scene.objects.Where(g => g.inScene && g.activeInHierarchy)
				.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal bool asset;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		internal bool inScene { get { return !destroyed && !transform.root.gameObject.asset; } }

		/// <summary>
		/// Only the flag changes; unlike Unity, no OnEnable or OnDisable is called.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			// Unlike Unity, Awake and OnEnable are not called here; the script's Start runs on the
			// next Scene.Frame.
			return (T)Add(new T());
		}

		internal Component Add(Component c)
		{
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Calls the named method on every script of this object, as the engine does for contacts.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			// A script without the method is skipped silently, whereas Unity by default logs an
			// error when no script receives the message.
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
			{
				m.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, new[] { value });
			}
		}

		internal void Kill()
		{
			destroyed = true;
			Scene.objects.Remove(this);
			// OnDestroy goes only to scripts whose Start has run, while Unity also calls it on
			// scripts that were active but never started.
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().Where(m => m.started))
			{
				m.Call("OnDestroy");
			}
			foreach (Transform child in transform)
			{
				child.gameObject.Kill();
			}
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		internal override bool alive { get { return owner && !destroyed; } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Scene.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }

		internal void Call(string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return ((Numerics.Vector3)this).Length(); } }

		public static implicit operator Numerics.Vector3(Vector3 v) { return new Numerics.Vector3(v.x, v.y, v.z); }
		public static implicit operator Vector3(Numerics.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return (Numerics.Vector3)a + (Numerics.Vector3)b; }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return (Numerics.Vector3)a - (Numerics.Vector3)b; }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float d = Distance(current, target);
			return d <= maxDistanceDelta || d == 0 ? target : (Numerics.Vector3)current + ((Numerics.Vector3)target - (Numerics.Vector3)current) * (maxDistanceDelta / d);
		}

		public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
	}

	/// <summary>
	/// Euler angles in degrees, applied z, then x, then y; a vector is turned by q v q⁻¹.
	/// </summary>
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static implicit operator Numerics.Quaternion(Quaternion q) { return new Numerics.Quaternion(q.x, q.y, q.z, q.w); }
		public static implicit operator Quaternion(Numerics.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return (Numerics.Quaternion)a * (Numerics.Quaternion)b; }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return Numerics.Vector3.Transform(v, q); }

		public static Quaternion Euler(float x, float y, float z)
		{
			return Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad);
		}

		public Vector3 eulerAngles
		{
			get
			{
				float ax = MathF.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
				float ay = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float az = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		static float Degrees(float radians) { return (radians / Mathf.Deg2Rad + 360) % 360; }

		public static Quaternion Inverse(Quaternion q) { return Numerics.Quaternion.Inverse(q); }
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return Numerics.Quaternion.Lerp(a, b, Math.Clamp(t, 0, 1)); }
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return Numerics.Quaternion.Slerp(a, b, Math.Clamp(t, 0, 1)); }

		/// <summary>
		/// Turns forward (+z) toward the direction with y up; a zero direction gives identity.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			float length = forward.magnitude;
			if (length == 0)
			{
				return identity;
			}
			return Euler(-MathF.Asin(forward.y / length) / Mathf.Deg2Rad, MathF.Atan2(forward.x, forward.z) / Mathf.Deg2Rad, 0);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180;
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Floor(float f) { return MathF.Floor(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range(int minInclusive, int maxExclusive) { return random.Next(minInclusive, maxExclusive); }
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and Scene.Clear empties them, whereas Unity keeps PlayerPrefs
		/// on disk between runs.
		/// </summary>
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) ? (int)v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) ? (string)v : ""; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public enum KeyCode { A, B, C }

	public static class Input
	{
		/// <summary>
		/// Keys the host holds down.
		/// </summary>
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		bool ownMaterial;

		/// <summary>
		/// Gives this renderer its own copy of the shared material on first use.
		/// </summary>
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = false; }
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class MeshCollider : Collider { }
	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collision
	{
		public GameObject gameObject { get; }
		public Collision(GameObject other) { gameObject = other; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> integers = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { integers[name] = value; }
		public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
	}
}
