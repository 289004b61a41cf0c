// Stand-in for Unity 4's engine (UnityEngine.dll), not a rebuild of it: objects, components and transforms, with only
// the members the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) {
			return o != null && !o.destroyed;
		}

		public static Object Instantiate(Object original) {
			return Engine.Clone((GameObject)original, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject go = Engine.Clone((GameObject)original, null);
			go.transform.position = position;
			return go;
		}

		/// <summary>
		/// Takes effect at the end of the frame; only game objects are destroyed by the scripts.
		/// </summary>
		public static void Destroy(Object o) {
			if(o != null)
				Engine.destroyed.Add((GameObject)o);
		}
	}

	public enum SendMessageOptions { DontRequireReceiver }

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public int layer;
		public string tag = "Untagged";
		public bool activeSelf = true;

		/// <summary>
		/// A new object belongs to the loaded scene; the host makes an asset of it with Engine.Asset.
		/// </summary>
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		/// <summary>
		/// Turning an inactive object on calls OnEnable on its enabled behaviours.
		/// </summary>
		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			activeSelf = value;
			if(!was && activeInHierarchy)
				foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => b.awoken && b.enabled).ToArray())
					Engine.Call(b, "OnEnable");
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if(!Engine.building)
				Engine.Awake(c as MonoBehaviour);
			return c;
		}

		/// <summary>
		/// Calls the method, private too, on every behaviour of this object.
		/// </summary>
		public void SendMessage(string methodName, SendMessageOptions options) {
			foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Engine.Call(b, methodName);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component Clone() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((this, methodName, Time.fixedTime + time));
		}
	}

	/// <summary>
	/// Keeps the world position; moving a transform moves its children with it.
	/// </summary>
	public class Transform : Component, IEnumerable {
		Vector3 _position;
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = Vector3.one;

		public Vector3 position {
			get { return _position; }
			set {
				Vector3 d = value - _position;
				_position = value;
				foreach(Transform c in children)
					c.position += d;
			}
		}

		public Transform parent {
			get { return _parent; }
			set {
				if(_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if(value != null)
					value.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator() {
			return children.ToList().GetEnumerator();
		}
	}
}
