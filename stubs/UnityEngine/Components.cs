// A stand-in for the Unity engine's built-in components, not the engine: no rendering, no sound output and
// no physics but the circle overlaps in Engine; the members that the game's scripts call, written for this project.
using System;

namespace UnityEngine
{
	public class Renderer : Behaviour
	{
		public Material material = new Material();
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	// each renderer has its own material: Instantiate copies it
	public class Material
	{
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	// records that it played; makes no sound
	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		[field: NonSerialized] public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
	}

	public class Collider2D : Behaviour { }

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal float worldRadius { get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); } }
	}

	public class Rigidbody2D : Component
	{
		public bool fixedAngle;
		public bool isKinematic;
	}

	public class ParticleEmitter : Component { }

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}

	// orthographic, at (0,0,-10), showing 2 x orthographicSize world units over the screen's height
	public class Camera : Behaviour
	{
		public float orthographicSize = 512f;
		static Camera s_main;

		public static Camera main
		{
			get
			{
				if (s_main == null)
				{
					GameObject go = new GameObject("Main Camera");
					Engine.s_scene.Remove(go);
					s_main = go.AddComponent<Camera>();
					go.transform.position = new Vector3(0, 0, -10);
				}
				return s_main;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			float unitsPerPixel = 2f * orthographicSize / Screen.height;
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x - Screen.width / 2f) * unitsPerPixel,
				eye.y + (position.y - Screen.height / 2f) * unitsPerPixel, eye.z + position.z);
		}
	}

	public class GUIStyle { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
