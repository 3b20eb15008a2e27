// A stand-in for the Unity engine's runtime, not the engine: a scene of GameObjects, one frame at a call
// (Engine.RunFrame), input that the host sets, prefabs that the host registers, PlayerPrefs in memory.
// Written for this project; it renders nothing, plays no sound and has no physics but circle overlaps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	// The host's side of the stand-in: what Unity's player does around the scripts.
	public static class Engine
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
		}

		internal static readonly List<GameObject> s_scene = new List<GameObject>();
		internal static readonly List<Object> s_destroy = new List<Object>();
		internal static readonly List<Timer> s_timers = new List<Timer>();
		internal static double s_now;
		internal static string s_levelToLoad;
		static HashSet<(CircleCollider2D, CircleCollider2D)> s_touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();
		static GameObject s_pressed;
		static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

		// called with the level's name once Application.LoadLevel has cleared the scene: the host builds it
		public static Action<string> onLoadLevel;
		// the last address given to Application.OpenURL
		public static string openedURL;

		public static IReadOnlyList<GameObject> scene { get { return s_scene; } }

		// the mouse in screen pixels and whether its left button is down, from the next frame on
		public static void SetMouse (float x, float y, bool held)
		{
			Input.s_hostMouse = new Vector3(x, y, 0);
			Input.s_hostHeld = held;
		}

		public static void SetKey (KeyCode key, bool held)
		{
			if (held)
				Input.s_hostKeys.Add(key);
			else
				Input.s_hostKeys.Remove(key);
		}

		// keeps the object and its children out of the scene; Resources.Load(name) returns it
		public static void AddPrefab (GameObject prefab)
		{
			Unscene(prefab);
			Resources.s_loaded[prefab.name] = prefab;
		}

		internal static void Unscene (GameObject go)
		{
			s_scene.Remove(go);
			foreach (Transform child in go.transform.m_children)
				Unscene(child.gameObject);
		}

		public static void Reset ()
		{
			s_scene.Clear();
			s_destroy.Clear();
			s_timers.Clear();
			s_touching.Clear();
			s_pressed = null;
			s_levelToLoad = null;
			s_now = 0;
			Time.deltaTime = 0;
			Resources.s_loaded.Clear();
			Input.s_hostKeys.Clear();
			Input.s_hostHeld = false;
			Input.NextFrame();
			Input.NextFrame();
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = "";
			Application.platform = RuntimePlatform.LinuxPlayer;
			Screen.width = 576;
			Screen.height = 1024;
			Camera.main.transform.position = new Vector3(0, 0, -10);
			onLoadLevel = null;
			openedURL = null;
		}

		// one frame: Awake and Start where due, FixedUpdate, contacts, mouse events, Update, due Invoke calls
		// and coroutines, then what was destroyed goes, and a level that was asked for replaces the scene
		public static void RunFrame (float deltaTime)
		{
			// FixedUpdate runs once per frame here, at whatever step the host passes; Unity runs
			// it on its own fixed timestep, zero or more times a frame.
			Time.deltaTime = deltaTime;
			s_now += deltaTime;
			Input.NextFrame();
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.m_awoken)
				{
					behaviour.m_awoken = true;
					Send(behaviour, "Awake");
				}
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.m_started && behaviour.enabled)
				{
					behaviour.m_started = true;
					Send(behaviour, "Start");
				}
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.m_started && behaviour.enabled)
					Send(behaviour, "FixedUpdate");
			Contacts();
			Mouse();
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.m_started && behaviour.enabled)
					Send(behaviour, "Update");
			foreach (Timer timer in s_timers.ToArray())
			{
				if (timer.owner.destroyed || timer.owner.gameObject.destroyed)
					s_timers.Remove(timer);
				else if (timer.due <= s_now)
				{
					s_timers.Remove(timer);
					// An Invoke whose method does not exist throws in this stub; Unity logs an
					// error instead.
					if (timer.routine != null)
						Resume(timer.owner, timer.routine);
					else if (Method(timer.owner.GetType(), timer.method) == null)
						throw new MissingMethodException(timer.owner.GetType().Name, timer.method);
					else
						Send(timer.owner, timer.method);
				}
			}
			EndFrame();
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			s_timers.Add(new Timer { owner = owner, routine = routine, due = s_now + (wait == null ? 0 : wait.m_seconds) });
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in s_scene)
				if (go.activeInHierarchy)
					foreach (Component component in go.m_components)
						if (component is MonoBehaviour)
							behaviours.Add((MonoBehaviour)component);
			return behaviours;
		}

		static List<CircleCollider2D> Colliders ()
		{
			List<CircleCollider2D> colliders = new List<CircleCollider2D>();
			foreach (GameObject go in s_scene)
				if (go.activeInHierarchy)
					foreach (Component component in go.m_components)
						if (component is CircleCollider2D && ((CircleCollider2D)component).enabled)
							colliders.Add((CircleCollider2D)component);
			return colliders;
		}

		static float Distance2D (Vector3 a, Vector3 b)
		{
			return Vector3.Distance(new Vector3(a.x, a.y, 0), new Vector3(b.x, b.y, 0));
		}

		// overlapping circles: OnCollisionEnter2D on first touch, OnCollisionStay2D while they touch
		static void Contacts ()
		{
			// Unlike Unity, these messages need no Rigidbody2D, and OnCollisionExit2D is never
			// sent when two circles part.
			List<CircleCollider2D> colliders = Colliders();
			HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					CircleCollider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject ||
						Distance2D(a.transform.position, b.transform.position) >= a.worldRadius + b.worldRadius)
						continue;
					touching.Add((a, b));
					string message = s_touching.Contains((a, b)) ? "OnCollisionStay2D" : "OnCollisionEnter2D";
					SendAll(a.gameObject, message, new Collision2D { gameObject = b.gameObject });
					SendAll(b.gameObject, message, new Collision2D { gameObject = a.gameObject });
				}
			s_touching = touching;
		}

		// a press goes to the nearest collider under the mouse, and its release to the same object
		static void Mouse ()
		{
			// Only OnMouseDown and OnMouseUp are sent here; Unity also sends OnMouseDrag on each
			// held frame, OnMouseUpAsButton, and the enter, over and exit messages.
			if (Input.GetMouseButtonDown(0))
			{
				Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				CircleCollider2D nearest = null;
				foreach (CircleCollider2D collider in Colliders())
				{
					float distance = Distance2D(collider.transform.position, point);
					if (distance < collider.worldRadius &&
						(nearest == null || distance < Distance2D(nearest.transform.position, point)))
						nearest = collider;
				}
				s_pressed = nearest == null ? null : nearest.gameObject;
				if (s_pressed != null)
					SendAll(s_pressed, "OnMouseDown");
			}
			if (Input.GetMouseButtonUp(0) && s_pressed != null)
			{
				GameObject released = s_pressed;
				s_pressed = null;
				SendAll(released, "OnMouseUp");
			}
		}

		static void EndFrame ()
		{
			Flush();
			if (s_levelToLoad == null)
				return;
			string level = s_levelToLoad;
			s_levelToLoad = null;
			foreach (GameObject go in s_scene.ToArray())
				Kill(go);
			Flush();
			s_timers.Clear();
			s_touching.Clear();
			s_pressed = null;
			Camera.main.transform.position = new Vector3(0, 0, -10);
			Application.loadedLevelName = level;
			if (onLoadLevel != null)
				onLoadLevel(level);
		}

		static void Flush ()
		{
			while (s_destroy.Count > 0)
			{
				Object[] batch = s_destroy.ToArray();
				s_destroy.Clear();
				foreach (Object obj in batch)
				{
					if (obj is GameObject)
						Kill((GameObject)obj);
					else if (obj is Component && !obj.destroyed)
					{
						((Component)obj).gameObject.m_components.Remove((Component)obj);
						obj.destroyed = true;
					}
				}
			}
		}

		// OnDestroy, children too; from then on the object equals null
		static void Kill (GameObject go)
		{
			if (go.destroyed)
				return;
			foreach (Transform child in go.transform.m_children.ToArray())
				Kill(child.gameObject);
			foreach (Component component in go.m_components.ToArray())
				if (component is MonoBehaviour && ((MonoBehaviour)component).m_awoken)
					Send(component, "OnDestroy");
			go.destroyed = true;
			foreach (Component component in go.m_components)
				component.destroyed = true;
			if (go.transform.parent != null)
				go.transform.parent.m_children.Remove(go.transform);
			s_scene.Remove(go);
		}

		static MethodInfo Method (Type type, string name)
		{
			MethodInfo method;
			if (!s_methods.TryGetValue((type, name), out method))
				s_methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method;
		}

		static void Send (Component target, string message, params object[] args)
		{
			MethodInfo method = Method(target.GetType(), message);
			if (method == null)
				return;
			// An exception in a script stops the whole frame and reaches the host here; Unity logs
			// it and goes on with the other scripts.
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static void SendAll (GameObject go, string message, params object[] args)
		{
			foreach (Component component in go.m_components.ToArray())
				if (component is MonoBehaviour)
					Send(component, message, args);
		}

		// copies an object with its children and its components' fields into the scene;
		// references inside the copy point into the copy
		internal static Object Clone (Object original)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, copies);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies)
				if (pair.Key is Component)
					CopyFields((Component)pair.Key, (Component)pair.Value, copies);
			return copies[original];
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, m_active = source.m_active };
			copies[source] = copy;
			copies[source.transform] = copy.transform;
			foreach (Component component in source.m_components)
				if (!(component is Transform))
					copies[component] = copy.AddComponent(component.GetType());
			if (parent != null)
				copy.transform.parent = parent;
			foreach (Transform child in source.transform.m_children)
				CloneTree(child.gameObject, copy.transform, copies);
			return copy;
		}

		// the engine's own fields, and the scripts' public fields, as Unity serializes them
		static void CopyFields (Component from, Component to, Dictionary<Object, Object> copies)
		{
			// Only arrays are copied deep, so a public List that Unity would serialize into the
			// copy stays shared between original and copy here, and a script's private fields
			// marked SerializeField are not copied, unlike Unity.
			for (Type type = from.GetType(); type != typeof(Object); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((field.Attributes & FieldAttributes.NotSerialized) == 0 && !field.IsInitOnly && (field.IsPublic || type.Assembly == typeof(Engine).Assembly))
						field.SetValue(to, Copy(field.GetValue(from), copies));
		}

		static object Copy (object value, Dictionary<Object, Object> copies)
		{
			Object copy;
			if (value is Object && copies.TryGetValue((Object)value, out copy))
				return copy;
			if (value is Material)
				return new Material { color = ((Material)value).color };
			if (value is Array)
			{
				Array array = (Array)((Array)value).Clone();
				for (int i = 0; i < array.Length; i++)
					array.SetValue(Copy(array.GetValue(i), copies), i);
				return array;
			}
			return value;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.s_now; } }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		internal static Vector3 s_hostMouse;
		internal static bool s_hostHeld;
		internal static readonly HashSet<KeyCode> s_hostKeys = new HashSet<KeyCode>();
		static bool s_held, s_wasHeld;
		static HashSet<KeyCode> s_keys = new HashSet<KeyCode>(), s_lastKeys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButton (int button) { return button == 0 && s_held; }
		/// <summary>
		/// Only button 0 is ever seen pressed in this stub; Unity reports buttons 1 and 2 as well.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && s_held && !s_wasHeld; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && !s_held && s_wasHeld; }
		public static bool GetKey (KeyCode key) { return s_keys.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return s_keys.Contains(key) && !s_lastKeys.Contains(key); }

		internal static void NextFrame ()
		{
			s_wasHeld = s_held;
			s_held = s_hostHeld;
			mousePosition = s_hostMouse;
			s_lastKeys = s_keys;
			s_keys = new HashSet<KeyCode>(s_hostKeys);
		}
	}

	public static class Screen
	{
		public static int width = 576;
		public static int height = 1024;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum RuntimePlatform { LinuxPlayer = 13, Android = 11 }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int targetFrameRate = -1;

		public static string loadedLevelName { get; internal set; }

		// the scene is cleared at the frame's end, then Engine.onLoadLevel builds the level
		public static void LoadLevel (string name) { Engine.s_levelToLoad = name; }

		/// <summary>
		/// Only records the address; Unity opens it.
		/// </summary>
		public static void OpenURL (string url) { Engine.openedURL = url; }
	}

	// ints kept in memory
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> s_ints = new Dictionary<string, int>();

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return s_ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) { s_ints[key] = value; }

		public static void DeleteAll () { s_ints.Clear(); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>();

		// the prefab that the host registered under that name, else a blank placeholder; the same object on every call
		public static Object Load (string path)
		{
			Object found;
			// Unity returns null for a path with no asset; this stub makes an empty GameObject
			// instead, kept out of the scene.
			if (!s_loaded.TryGetValue(path, out found))
			{
				GameObject blank = new GameObject(path);
				Engine.Unscene(blank);
				s_loaded[path] = found = blank;
			}
			return found;
		}

		public static Object Load (string path, Type systemTypeInstance) { return Load(path); }
	}

	public struct LayerMask
	{
		static readonly string[] s_builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		// Unity's built-in layers; the project's own layers are not part of this project: -1
		public static int NameToLayer (string layerName) { return Array.IndexOf(s_builtIn, layerName); }
	}
}
