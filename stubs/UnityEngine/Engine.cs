// Stand-in for Unity 4's player loop, not a rebuild of it: Engine is what the host (player/, tests/) drives; the
// other classes are the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>The loaded scene's objects; prefabs made assets by the host are not among them.</summary>
		public static List<GameObject> scene = new List<GameObject>();
		/// <summary>The host's builder of each scene, by build index.</summary>
		static List<Action> scenes = new List<Action>();
		public static float step = 1f / 30;
		public static bool quit;
		internal static bool building;
		internal static int levelToLoad = -1;
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static List<(MonoBehaviour b, string name, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static GameObject hover, down;

		/// <summary>Starts the player as the phone does: default services, no input, scene 0.</summary>
		public static void Start(List<Action> builders) {
			scenes = builders;
			quit = false;
			levelToLoad = -1;
			destroyed.Clear();
			Time.fixedTime = 0;
			Input.fingers = new Vector2[0];
			Input.touches = new Touch[0];
			Social.Active = new Social.Local();
			Load(0);
		}

		/// <summary>Takes a prefab out of the scene: an asset stays outside it until instantiated.</summary>
		public static void Asset(GameObject go) {
			scene.Remove(go);
			foreach(Transform t in go.transform)
				Asset(t.gameObject);
		}

		static void Load(int index) {
			foreach(GameObject go in scene)
				go.destroyed = true;
			scene.Clear();
			invokes.Clear();
			hover = down = null;
			building = true;
			scenes[index]();
			building = false;
			Application.loadedLevel = index;
			foreach(GameObject go in scene.ToArray())
				foreach(MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
					Awake(b);
		}

		public static void Frame() {
			if(quit)
				return;
			Time.deltaTime = step;
			Time.fixedTime += step;
			Input.Next();
			MonoBehaviour[] live = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach(MonoBehaviour b in live)
				if(Live(b) && !b.started){
					b.started = true;
					Call(b, "Start");
				}
			Each(live, "Update");
			foreach(var i in invokes.Where(i => i.time <= Time.fixedTime).ToList()){
				invokes.Remove(i);
				if(!i.b.gameObject.destroyed)
					Call(i.b, i.name);
			}
			foreach(Animation a in scene.Where(g => g.activeInHierarchy).Select(g => g.animation).Where(a => a != null).ToArray())
				a.Advance(step);
			Mouse();
			Each(live, "OnGUI");
			foreach(GameObject go in destroyed)
				Remove(go);
			destroyed.Clear();
			if(levelToLoad >= 0){
				int level = levelToLoad;
				levelToLoad = -1;
				Load(level);
			}
		}

		static bool Live(MonoBehaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Each(MonoBehaviour[] behaviours, string method) {
			foreach(MonoBehaviour b in behaviours)
				if(Live(b) && b.started)
					Call(b, method);
		}

		/// <summary>
		/// The mouse follows the first finger: enter and exit go to the collider under it, up to the one it went down on.
		/// </summary>
		static void Mouse() {
			if(Input.touchCount > 0){
				RaycastHit hit;
				Camera cam = Camera.main;
				GameObject now = cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
				if(now != hover){
					if(hover != null)
						hover.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
					if(now != null)
						now.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
					hover = now;
				}
				if(Input.wentDown)
					down = now;
			} else if(Input.GetMouseButtonUp(0) && down != null){
				down.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				down = null;
			}
		}

		static void Remove(GameObject go) {
			go.destroyed = true;
			scene.Remove(go);
			foreach(Transform t in go.transform)
				Remove(t.gameObject);
		}

		internal static GameObject Clone(GameObject o, Transform parent) {
			GameObject c = new GameObject(parent == null ? o.name + "(Clone)" : o.name);
			c.layer = o.layer;
			c.tag = o.tag;
			c.activeSelf = o.activeSelf;
			c.transform.position = o.transform.position;
			c.transform.localScale = o.transform.localScale;
			c.transform.parent = parent;
			foreach(Component k in o.components.Where(k => !(k is Transform))){
				Component n = k.Clone();
				n.gameObject = c;
				c.components.Add(n);
				MonoBehaviour b = n as MonoBehaviour;
				if(b != null){
					b.awoken = b.started = false;
					Awake(b);
				}
			}
			foreach(Transform t in o.transform)
				Clone(t.gameObject, c.transform);
			return c;
		}

		internal static void Awake(MonoBehaviour b) {
			if(b != null && !b.awoken){
				b.awoken = true;
				Call(b, "Awake");
				if(b.enabled && b.gameObject.activeInHierarchy)
					Call(b, "OnEnable");
			}
		}

		internal static void Call(MonoBehaviour b, string name) {
			MethodInfo m;
			if(!methods.TryGetValue((b.GetType(), name), out m))
				methods[(b.GetType(), name)] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if(m != null)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public static class Application {
		/// <summary>False: an Android player. A test may set it.</summary>
		public static bool isEditor;
		public static int loadedLevel;

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(int index) {
			Engine.levelToLoad = index;
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float fixedTime;
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 480;
	}

	public struct Touch {
		public Vector2 position;
	}

	public enum KeyCode { Escape }

	public static class Input {
		/// <summary>Set by the host: the fingers on the screen, and the back key, for the next frame.</summary>
		public static Vector2[] fingers = new Vector2[0];
		public static bool escape;
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		internal static bool wentDown;
		static bool up, escapeDown;

		public static int touchCount {
			get { return touches.Length; }
		}

		public static bool GetKeyDown(KeyCode key) {
			return escapeDown;
		}

		public static bool GetMouseButtonUp(int button) {
			return up;
		}

		internal static void Next() {
			up = touches.Length > 0 && fingers.Length == 0;
			wentDown = touches.Length == 0 && fingers.Length > 0;
			touches = fingers.Select(p => new Touch { position = p }).ToArray();
			if(fingers.Length > 0)
				mousePosition = new Vector3(fingers[0].x, fingers[0].y, 0);
			escapeDown = escape;
			escape = false;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.Error.WriteLine(message);
		}
	}
}
