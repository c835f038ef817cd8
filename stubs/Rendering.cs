// Stand-in for the Unity engine (UnityEngine): renderers, sprites, camera, animator, particles and
// sound. Nothing is drawn or played; each holds the state the scripts set.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public int renderQueue = 3000;
	}

	public class Renderer : Component
	{
		private Material instance;
		public bool enabled = true;
		public int sortingOrder;

		/// <summary>This renderer's own copy of its material.</summary>
		public Material material
		{
			get { return instance ?? (instance = new Material()); }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		private readonly Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}

		public Vector3 GetPosition(int index)
		{
			return positions[index];
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The camera on the active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				GameObject tagged = GameObject.all.Find(go => go.tag == "MainCamera" && go.activeInHierarchy);
				return tagged ? tagged.GetComponent<Camera>() : null;
			}
		}
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			bool value;
			return bools.TryGetValue(name, out value) && value;
		}
	}

	/// <summary>The legacy particle system.</summary>
	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}
}
