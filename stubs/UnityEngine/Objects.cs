// A stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, MonoBehaviour),
// not the engine: the members that the game's scripts call, under their Unity 4 names, written for this project.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		string m_name;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		// a destroyed object equals null, as in Unity
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return base.Equals(other); }
		public override int GetHashCode () { return base.GetHashCode(); }
		/// <summary>
		/// This stub gives only the name; Unity's ToString also adds the type in brackets.
		/// </summary>
		public override string ToString () { return name; }

		public static void Destroy (Object obj)
		{
			if (obj != null)
				Engine.s_destroy.Add(obj);
		}

		public static Object Instantiate (Object original) { return Engine.Clone(original); }
	}

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string can be set as a tag in this stub; Unity throws when a tag is not defined in
		/// its tag manager.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		internal bool m_active = true;
		internal readonly List<Component> m_components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.s_scene.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public bool activeInHierarchy { get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// This stub only sets the flag; Unity's SetActive also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive (bool value) { m_active = value; }

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.m_gameObject = this;
			m_components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in m_components)
				if (component is T)
					return (T)component;
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.s_scene.Find(go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public T GetComponent<T> () where T : Component { return m_gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_awoken, m_started;

		// calls this script's method of that name (private too) once time has gone by
		public void Invoke (string methodName, float time)
		{
			Engine.s_timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.s_now + time });
		}

		// drops this script's pending Invoke calls of that method
		public void CancelInvoke (string methodName)
		{
			Engine.s_timers.RemoveAll(timer => timer.owner == this && timer.method == methodName);
		}

		/// <summary>
		/// The Coroutine this stub returns is an empty object with no link to the routine, unlike
		/// Unity's, which can be passed to StopCoroutine.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Engine.Resume(this, routine);
			return new Coroutine();
		}
	}

	public sealed class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float m_seconds;

		public WaitForSeconds (float seconds) { m_seconds = seconds; }
	}

	// position, rotation and scale relative to the parent; rotations and scales compose down the hierarchy
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		[NonSerialized] Transform m_parent;
		[NonSerialized] internal readonly List<Transform> m_children = new List<Transform>();

		public Transform parent
		{
			get { return m_parent; }
			// This stub keeps the world position and rotation but leaves localScale as it was, so
			// a scaled parent rescales the child; Unity's parent setter keeps the world scale too.
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (m_parent != null)
					m_parent.m_children.Remove(this);
				m_parent = value;
				if (value != null)
					value.m_children.Add(this);
				// a prefab's children are part of the prefab, out of the scene
				if (value != null && !Engine.s_scene.Contains(value.gameObject))
					Engine.Unscene(gameObject);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
			set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 lossyScale { get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); } }

		public Vector3 TransformPoint (Vector3 point)
		{
			Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, point);
			return m_parent == null ? inParent : m_parent.TransformPoint(inParent);
		}

		public Vector3 InverseTransformPoint (Vector3 point)
		{
			Vector3 inParent = m_parent == null ? point : m_parent.InverseTransformPoint(point);
			Vector3 local = Quaternion.Inverse(localRotation) * (inParent - localPosition);
			return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
		}

		// moves along the object's own axes
		public void Translate (Vector3 translation) { position = position + rotation * translation; }

		public void Rotate (Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }

		public Transform GetChild (int index) { return m_children[index]; }

		public Transform FindChild (string name) { return m_children.Find(child => child.name == name); }
	}
}
