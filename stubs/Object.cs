// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and messages.
// Plain C#, no renderer and no physics solver: only what the game's scripts call, plus what a host
// (example/, tests/) needs to drive them as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>Unity's null rule: a destroyed object is false and equals null.</summary>
		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object obj)
		{
			// Destroys at once, unlike Unity, which waits until the end of the current frame.
			if (obj)
				obj.OnDestroyed();
		}

		internal virtual void OnDestroyed()
		{
			destroyed = true;
		}

		/// <summary>No scene is ever unloaded here, so every object already survives.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>Copies a GameObject with its children and its components' fields.</summary>
		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here, since anything else throws on the cast, while
			// Unity also clones a component with its object. Fields are copied shallowly, so
			// references inside the copy still point at the original's objects, where Unity
			// redirects them to the copy.
			return ((GameObject)original).Clone(null);
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;

		public GameObject() : this("New Game Object")
		{
		}

		/// <summary>A Transform subclass among the types (RectTransform) takes the Transform's place.</summary>
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			AddComponent(Array.Find(components, typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
			foreach (Type type in components)
				if (!typeof(Transform).IsAssignableFrom(type))
					AddComponent(type);
			all.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// Only the flag changes; Unity also sends OnEnable or OnDisable as activity changes.
			activeSelf = value;
		}

		public static GameObject Find(string name)
		{
			// Exact name only; Unity also accepts a path with slashes.
			return all.Find(go => go.name == name && go.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>An engine component, else a script class of that name.</summary>
		public Component AddComponent(string className)
		{
			Type type = typeof(Component).Assembly.GetType("UnityEngine." + className);
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				type = type ?? assembly.GetType(className);
			return AddComponent(type);
		}

		/// <summary>Fills null public list and array fields with empty ones, as Unity's serializer does.</summary>
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.GetValue(component) != null)
					continue;
				if (field.FieldType.IsArray)
					field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
			}
			// No Awake or OnEnable runs here, while Unity runs them as the component is added to
			// an active object.
			Attach(component);
			return component;
		}

		private void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (!transform)
				transform = (Transform)component;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		/// <summary>This object's and its active descendants' components of that type.</summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			if (activeInHierarchy)
			{
				found.AddRange(components.FindAll(type.IsInstanceOfType));
				foreach (Transform child in transform)
					found.AddRange(child.gameObject.GetComponentsInChildren(type));
			}
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T)), c => (T)c);
		}

		/// <summary>Calls the method on each MonoBehaviour here, private ones too, the most derived declaration.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// If no script here declares the method, nothing happens, while Unity's default
			// SendMessage logs an error when there is no receiver.
			foreach (Component component in components.ToArray())
			{
				for (Type type = component.GetType(); component is MonoBehaviour && type != typeof(MonoBehaviour); type = type.BaseType)
				{
					MethodInfo method = type.GetMethod(methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (method == null)
						continue;
					try
					{
						method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					break;
				}
			}
		}

		internal override void OnDestroyed()
		{
			base.OnDestroyed();
			foreach (Transform child in transform)
				child.gameObject.OnDestroyed();
			foreach (Component component in components)
				component.destroyed = true;
			transform.parent = null;
			all.Remove(this);
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name + (parent ? "" : "(Clone)"));
			copy.tag = tag;
			copy.layer = layer;
			copy.activeSelf = activeSelf;
			copy.components.Clear();
			foreach (Component component in components)
				copy.components.Add(component.CloneFor(copy));
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.children = new List<Transform>();
			copy.transform.parentTransform = null;
			copy.transform.localPosition = transform.position;
			copy.transform.parent = parent;
			foreach (Transform child in transform)
				child.gameObject.Clone(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return gameObject.GetComponentsInChildren(type);
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		public void SendMessage(string methodName, object value = null)
		{
			gameObject.SendMessage(methodName, value);
		}

		internal override void OnDestroyed()
		{
			base.OnDestroyed();
			gameObject.components.Remove(this);
		}

		internal Component CloneFor(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal static readonly List<Coroutine> running = new List<Coroutine>();

		/// <summary>Runs to the first yield; the host goes on with it once a WaitForSeconds has passed.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int frame;

		internal void Step()
		{
			MonoBehaviour.running.Remove(this);
			// Only a destroyed owner ends a routine here; Unity also stops it when the owner's
			// GameObject is deactivated. Any yield but WaitForSeconds, a nested coroutine
			// included, counts as a zero wait, where Unity waits for the nested one to finish.
			if (!owner || !routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
			frame = Time.frameCount;
			MonoBehaviour.running.Add(this);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>World position is the parent's plus localPosition; angles are kept per transform.</summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		private Vector3 angles;

		public Vector3 position
		{
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}

		/// <summary>Setting the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value)
					value.children.Add(this);
				position = world;
			}
		}

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public Vector3 right { get { return Turn(Vector3.right, angles, 1); } }
		public Vector3 forward { get { return Turn(Vector3.forward, angles, 1); } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		public void Rotate(Vector3 eulers)
		{
			// Adds the angles, whereas Unity turns in local space; the two agree for a turn about
			// z alone but not in general.
			eulerAngles = angles + eulers;
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return Turn(point - position, angles, -1);
		}

		private static float Wrap(float angle)
		{
			return (angle % 360 + 360) % 360;
		}

		/// <summary>Unity's order: z, then x, then y; sign -1 undoes it.</summary>
		private static Vector3 Turn(Vector3 v, Vector3 e, int sign)
		{
			if (sign > 0)
				return About(1, About(0, About(2, v, e.z), e.x), e.y);
			return About(2, About(0, About(1, v, -e.y), -e.x), -e.z);
		}

		private static Vector3 About(int axis, Vector3 v, float degrees)
		{
			float c = Mathf.Cos(degrees * Mathf.Deg2Rad), s = Mathf.Sin(degrees * Mathf.Deg2Rad);
			if (axis == 0)
				return new Vector3(v.x, v.y * c - v.z * s, v.y * s + v.z * c);
			if (axis == 1)
				return new Vector3(v.x * c + v.z * s, v.y, -v.x * s + v.z * c);
			return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
		}
	}

	/// <summary>A UI element's screen area: its position is the centre, sizeDelta the size.</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public static class RectTransformUtility
	{
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			// The camera is ignored and the rect is centred on position, while Unity maps the
			// point through the camera and uses the rect's pivot.
			Vector3 centre = rect.position;
			return Mathf.Abs(screenPoint.x - centre.x) <= rect.sizeDelta.x / 2 && Mathf.Abs(screenPoint.y - centre.y) <= rect.sizeDelta.y / 2;
		}
	}
}
