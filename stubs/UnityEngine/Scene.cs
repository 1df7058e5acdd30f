// Stand-in for the Unity engine (UnityEngine), not Unity itself: a plain scene of GameObjects and
// components that sends the scripts Unity's messages in Unity's order (Awake and OnEnable on
// activation, Start before the first Update, Update and coroutines every frame, OnDisable,
// OnDestroy, OnApplicationPause), found by name as Unity finds them. Nothing is drawn. The host
// (example/ or tests/) builds the scene, sets parents before adding components, and drives it
// through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public string name { get; set; }

		public static Object FindObjectOfType(Type type) {
			foreach (var go in GameObject.all) {
				if (go.activeInHierarchy) {
					foreach (var component in go.components) {
						if (type.IsInstanceOfType(component)) {
							return component;
						}
					}
				}
			}
			return null;
		}

		public static void Destroy(Object obj) {
			if (obj is GameObject go) {
				go.destroy();
			} else if ((object)obj != null) {
				obj.destroyed = true;
			}
		}

		public static void DontDestroyOnLoad(Object target) {
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return (aNull || bNull) ? (aNull && bNull) : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) {
				propagate(!was);
			}
		}

		public T GetComponent<T>() {
			foreach (var component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (components.Find(required.type.IsInstanceOfType) == null) {
					AddComponent(required.type);
				}
			}
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && activeInHierarchy) {
				behaviour.activate();
			}
			return component;
		}

		public static GameObject Find(string name) {
			return all.Find(go => go.name == name && go.activeInHierarchy);
		}

		// Awake and OnEnable, or OnDisable, for this object and the children that follow it.
		private void propagate(bool on) {
			foreach (var component in components.ToArray()) {
				if (component is MonoBehaviour behaviour) {
					if (on) {
						behaviour.activate();
					} else {
						behaviour.deactivate();
					}
				}
			}
			foreach (var child in transform.children.ToArray()) {
				if (child.gameObject.active && child.gameObject.activeInHierarchy == on) {
					child.gameObject.propagate(on);
				}
			}
		}

		internal void destroy() {
			if (destroyed) {
				return;
			}
			if (activeInHierarchy) {
				propagate(false);
			}
			foreach (var child in transform.children.ToArray()) {
				child.gameObject.destroy();
			}
			destroyed = true;
			foreach (var component in components) {
				if (component is MonoBehaviour behaviour && behaviour.awoken) {
					behaviour.send("OnDestroy");
				}
				component.destroyed = true;
			}
			transform.parent = null;
			all.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 localPosition { get; set; }
		public Quaternion rotation { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		// The host's: set before components are added, so no message is sent.
		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		private static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		internal bool awoken;
		internal bool live;
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.Log("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
				return;
			}
			Host.step(new Host.Coroutine { owner = this, routine = routine });
		}

		internal bool runs {
			get { return live && enabled && !destroyed && gameObject.activeInHierarchy; }
		}

		internal void activate() {
			if (!awoken) {
				awoken = true;
				send("Awake");
			}
			if (!live && enabled && !destroyed && gameObject.activeInHierarchy) {
				live = true;
				send("OnEnable");
			}
		}

		internal void deactivate() {
			if (live) {
				live = false;
				Host.coroutines.ForEach(co => co.stopped |= co.owner == this);
				Host.coroutines.RemoveAll(co => co.owner == this);
				send("OnDisable");
			}
		}

		// Calls the message by name, private ones included, up the class chain.
		internal void send(string message, params object[] args) {
			var key = GetType().FullName + "." + message;
			if (!messages.TryGetValue(key, out var method)) {
				var types = Array.ConvertAll(args, arg => arg.GetType());
				for (var type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType) {
					method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, types, null);
				}
				messages[key] = method;
			}
			try {
				method?.Invoke(this, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	/// <summary>
	/// The host's hooks, not Unity's API: frames, a key press, pause and resume, a fresh scene, and
	/// the lines the stand-ins print where Unity would show or play something.
	/// </summary>
	public static class Host {
		internal class Coroutine {
			internal MonoBehaviour owner;
			internal IEnumerator routine;
			internal double resumeAt;
			internal int frame;
			internal bool stopped;
		}

		internal static List<Coroutine> coroutines = new List<Coroutine>();
		private static double time;
		private static int frame;

		public static List<string> Output { get; } = new List<string>();

		internal static void Print(string line) {
			Output.Add(line);
		}

		// Runs a coroutine to its next yield; a WaitForSeconds resumes it once that time has passed.
		internal static void step(Coroutine co) {
			coroutines.Remove(co);
			if (co.routine.MoveNext()) {
				var wait = co.routine.Current as WaitForSeconds;
				co.resumeAt = time + (wait != null ? wait.seconds : 0);
				co.frame = frame;
				if (!co.stopped && co.owner.runs) {
					coroutines.Add(co);
				}
			}
		}

		public static void Frame(float seconds) {
			frame++;
			time += seconds;
			Time.deltaTime = seconds;
			foreach (var behaviour in behaviours()) {
				if (behaviour.runs && !behaviour.started) {
					behaviour.started = true;
					behaviour.send("Start");
				}
			}
			foreach (var behaviour in behaviours()) {
				if (behaviour.runs && behaviour.started) {
					behaviour.send("Update");
				}
			}
			foreach (var co in coroutines.ToArray()) {
				if (!co.stopped && co.frame < frame && co.resumeAt <= time + 1e-4) {
					step(co);
				}
			}
		}

		public static void PressKey(KeyCode key, float seconds) {
			Input.pressed = key;
			try {
				Frame(seconds);
			} finally {
				Input.pressed = null;
			}
		}

		public static void Pause(bool paused) {
			foreach (var behaviour in behaviours()) {
				if (behaviour.runs) {
					behaviour.send("OnApplicationPause", paused);
				}
			}
		}

		/// <summary>
		/// Destroys every object, as a new scene or a restart of the app does.
		/// </summary>
		public static void NewScene() {
			foreach (var go in GameObject.all.ToArray()) {
				if (go.transform.parent == null) {
					go.destroy();
				}
			}
			coroutines.Clear();
			Output.Clear();
			GoogleMobileAds.Api.RewardBasedVideoAd.instance = null;
		}

		public static void UsePlayerPrefsFile(string path) {
			PlayerPrefs.use(path);
		}

		private static List<MonoBehaviour> behaviours() {
			var list = new List<MonoBehaviour>();
			foreach (var go in GameObject.all.ToArray()) {
				foreach (var component in go.components) {
					if (component is MonoBehaviour behaviour) {
						list.Add(behaviour);
					}
				}
			}
			return list;
		}
	}
}
