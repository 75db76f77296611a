// Stand-in of the Unity engine's scene objects: only the members that src/ calls, with no
// rendering and no physics. Colliders carry their rectangle on the screen.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a null test; Unity also treats a destroyed object as false.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;

		/// <summary>Copies a GameObject and its components, running their Awake.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			// Copies are shallow and child objects are not copied; Unity clones the whole
			// hierarchy.
			foreach (Component component in source.components.Where(c => !(c is Transform)).ToList())
			{
				copy.Attach(component.Copy());
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public void SendMessage(string method, object value = null) => gameObject.SendMessage(method, value);
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component
	{
		public bool started;

		/// <summary>Calls the named method, public or private, with value where it takes one;
		/// false when there is no such method.</summary>
		public bool Call(string method, object value = null)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null)
			{
				return false;
			}
			object[] args = info.GetParameters().Length == 0 ? null : new[] { value };
			info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}
	}

	[System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : System.Attribute
	{
		public System.Type type;
		public RequireComponent(System.Type type) { this.type = type; }
	}

	public class GameObject : Object
	{
		/// <summary>The objects of the loaded scene; the example clears it when a level loads.</summary>
		public static List<GameObject> sceneObjects = new List<GameObject>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			sceneObjects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

		private Component AddComponent(System.Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!components.Any(required.type.IsInstanceOfType))
				{
					AddComponent(required.type);
				}
			}
			Component component = (Component)System.Activator.CreateInstance(type);
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public void SendMessage(string method, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
			{
				received |= behaviour.Call(method, value);
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + method + " has no receiver on " + name);
			}
		}

		public static List<GameObject> Active() => sceneObjects.Where(o => o.activeInHierarchy).ToList();
		public static GameObject Find(string name) => Active().FirstOrDefault(o => o.name == name);
		/// <summary>
		/// An undefined tag gives an empty array here; Unity throws for it.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Active().Where(o => o.tag == tag).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		/// <summary>Degrees about the up axis; Rotate turns only about it.</summary>
		public float localYaw;

		public Vector3 position
		{
			// Ignores the parent's rotation and scale, which Unity applies.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		private float yaw => parent == null ? localYaw : parent.yaw + localYaw;
		public Vector3 forward => new Vector3(System.MathF.Sin(yaw * System.MathF.PI / 180), 0, System.MathF.Cos(yaw * System.MathF.PI / 180));

		/// <summary>
		/// Uses only y; Unity rotates about all three axes.
		/// </summary>
		public void Rotate(float x, float y, float z) { localYaw += y; }

		public Transform Find(string name) => GameObject.sceneObjects.Select(o => o.transform).FirstOrDefault(t => t.parent == this && t.name == name);
	}

	public class Camera : Component
	{
		public static Camera[] allCameras => GameObject.Active().SelectMany(o => o.GetComponents<Camera>()).ToArray();

		/// <summary>
		/// The ray holds the screen point and no direction; Unity casts it into the world from the
		/// camera.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 point) => new Ray { origin = point };
	}

	public class Collider : Component
	{
		/// <summary>Where the object stands on the screen, from the bottom left as Input.mousePosition.</summary>
		public Rect rect;
	}

	public static class Physics
	{
		/// <summary>Hits the active collider whose rectangle holds the ray's screen point.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// Takes the first active collider in scene order whose screen rectangle holds the
			// point, not the nearest hit along a 3D ray as in Unity.
			Collider collider = GameObject.Active().SelectMany(o => o.GetComponents<Collider>()).FirstOrDefault(c => c.rect.Contains(ray.origin));
			hit = new RaycastHit { collider = collider, point = ray.origin };
			return collider != null;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public AudioRolloffMode rolloffMode;
		private bool playing;
		public bool isPlaying => playing && clip != null;
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		/// <summary>
		/// Plays nothing; it only writes the clip's name.
		/// </summary>
		public void PlayOneShot(AudioClip sound) { System.Console.Error.WriteLine("sound: " + sound?.name); }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}
}
