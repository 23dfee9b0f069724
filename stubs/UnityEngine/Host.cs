// Stand-in for the Unity engine (not the engine itself): the engine's player loop, driven by a host
// program. The host registers the levels (standing for the build settings), loads one, sets the
// screen and the input, and runs frames; it reads back what was drawn and what was reported.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal const float step = 0.02f;
		internal static int frameCount;
		internal static int nextLevel = -1;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<int, KeyValuePair<string, Action>> levels = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		static bool loading;

		// What the engine reported: quit, opened URLs, log lines and the scripts' exceptions.
		public static readonly List<string> Reports = new List<string>();
		public static readonly List<Exception> Errors = new List<Exception>();

		public static IList<GameObject> Objects { get { return objects.AsReadOnly(); } }

		// The controls drawn on the last frame.
		public static List<DrawnControl> Controls { get { return GUI.drawn; } }

		public static void AddLevel(int index, string name, Action build) {
			levels[index] = new KeyValuePair<string, Action>(name, build);
		}

		internal static int LevelIndex(string name) {
			foreach (KeyValuePair<int, KeyValuePair<string, Action>> l in levels) {
				if (l.Value.Key == name) {
					return l.Key;
				}
			}
			return -1;
		}

		public static void SetScreen(int width, int height, float dpi) {
			Screen.width = width;
			Screen.height = height;
			Screen.dpi = dpi;
		}

		public static void Rotate() { SetScreen(Screen.height, Screen.width, Screen.dpi); }

		// The fingers down from the next frame on, in pixels from the bottom left; none lifts them.
		public static void Touch(params Vector2[] fingers) {
			Input.fingers.Clear();
			Input.fingers.AddRange(fingers);
		}

		public static void Key(KeyCode key, bool down) {
			if (down) {
				Input.heldKeys.Add(key);
			} else {
				Input.heldKeys.Remove(key);
			}
		}

		public static void MouseButton(int button, bool down) { Input.heldButtons[button] = down; }

		public static void Scroll(float amount) { Input.nextScroll = amount; }

		// Destroys every object and forgets the levels, the input and the clock.
		public static void Reset() {
			foreach (GameObject go in objects.ToArray()) {
				DestroyNow(go);
			}
			objects.Clear();
			scripts.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			touching.Clear();
			levels.Clear();
			Reports.Clear();
			Errors.Clear();
			Input.Reset();
			GUI.Reset();
			frameCount = 0;
			nextLevel = -1;
			Application.loadedLevel = 0;
			SetScreen(768, 1024, 0);
		}

		// Destroys what is not kept and builds the level; its scripts wake once all its objects exist.
		public static void LoadLevel(int index) {
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && !go.kept) {
					DestroyNow(go);
				}
			}
			Application.loadedLevel = index;
			loading = true;
			try {
				levels[index].Value();
			} finally {
				loading = false;
			}
			foreach (MonoBehaviour mb in scripts.ToArray()) {
				if (mb.pending) {
					mb.pending = false;
					Refresh(mb);
				}
			}
		}

		public static void Frame(int count = 1) {
			for (int i = 0; i < count; i++) {
				Step();
			}
		}

		static void Step() {
			frameCount++;
			Input.BeginFrame();
			foreach (MonoBehaviour mb in scripts.ToArray()) {
				if (mb.live && !mb.started) {
					mb.started = true;
					Send(mb, "Start");
				}
			}
			// Trigger messages go out once per frame, just before Update, and OnTriggerStay and
			// FixedUpdate are never sent. The engine raises trigger messages from its physics step
			// and also sends OnTriggerStay.
			Triggers();
			Call("Update");
			foreach (Coroutine c in coroutines.ToArray()) {
				Coroutine child = c.wait as Coroutine;
				bool ready = c.wait is WaitForSeconds ? Time.time + 1e-4f >= c.until : frameCount > c.frame;
				if (!c.done && ready && (child == null || child.done)) {
					Resume(c);
				}
			}
			Call("LateUpdate");
			DrawGUI();
			foreach (Object o in toDestroy.ToArray()) {
				DestroyNow(o);
			}
			toDestroy.Clear();
			if (nextLevel >= 0) {
				int level = nextLevel;
				nextLevel = -1;
				LoadLevel(level);
			}
		}

		static void Call(string message) {
			foreach (MonoBehaviour mb in scripts.ToArray()) {
				if (mb.live && mb.started) {
					Send(mb, message);
				}
			}
		}

		static void DrawGUI() {
			List<DrawnControl> last = GUI.drawn;
			GUI.drawn = new List<DrawnControl>();
			if (Input.GetMouseButtonDown(0)) {
				GUI.hot = GUI.TopAt(last, GUI.Pointer);
			}
			GUI.click = Input.GetMouseButtonUp(0) && GUI.hot != null && GUI.hot.Same(GUI.TopAt(last, GUI.Pointer)) ? GUI.hot : null;
			foreach (MonoBehaviour mb in scripts.ToArray()) {
				if (mb.live && mb.started && Message(mb.GetType(), "OnGUI", 0) != null) {
					GUI.owner = mb;
					GUI.ordinal = 0;
					GUI.tooltip = "";
					GUI.depth = mb.guiDepth;
					// OnGUI runs once per frame here. The engine calls it once for each GUI event,
					// so several times a frame.
					Send(mb, "OnGUI");
					mb.guiDepth = GUI.depth;
				}
			}
			if (!Input.GetMouseButton(0)) {
				GUI.hot = null;
			}
		}

		// OnTriggerEnter and OnTriggerExit as two colliders' boxes begin or stop overlapping.
		static void Triggers() {
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in objects) {
				// Only the first Collider of each object takes part, while the engine tests every
				// collider on an object.
				Collider c = go.GetComponent<Collider>();
				if (c && c.enabled && go.activeInHierarchy) {
					colliders.Add(c);
				}
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					// Each pair is tested as two axis-aligned boxes centred on the transforms,
					// sized by the absolute lossy scale. Rotation, the collider's own shape and
					// size, its trigger flag and any Rigidbody are all ignored here, though the
					// engine takes them into account. Boxes that only meet along a face do not
					// overlap, since the test is strict.
					if (Overlap(Box(colliders[i].transform), Box(colliders[j].transform))) {
						now.Add(new KeyValuePair<Collider, Collider>(colliders[i], colliders[j]));
					}
				}
			}
			HashSet<KeyValuePair<Collider, Collider>> before = touching;
			touching = now;
			foreach (KeyValuePair<Collider, Collider> p in now) {
				if (!before.Contains(p)) {
					Trigger(p, "OnTriggerEnter");
				}
			}
			foreach (KeyValuePair<Collider, Collider> p in before) {
				if (!now.Contains(p) && p.Key && p.Value) {
					Trigger(p, "OnTriggerExit");
				}
			}
		}

		static void Trigger(KeyValuePair<Collider, Collider> pair, string message) {
			SendAll(pair.Key.gameObject, message, pair.Value);
			SendAll(pair.Value.gameObject, message, pair.Key);
		}

		static void SendAll(GameObject go, string message, object arg) {
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb && mb.live) {
					Send(mb, message, arg);
				}
			}
		}

		internal static Bounds Box(Transform t) {
			Vector3 s = t.lossyScale;
			return new Bounds(t.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
		}

		static bool Overlap(Bounds a, Bounds b) {
			Vector3 d = a.center - b.center, e = a.extents + b.extents;
			return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
		}

		internal static void Report(string line) { Reports.Add(line); }

		static void Fail(Exception e) {
			Errors.Add(e);
			string[] trace = (e.StackTrace ?? "").Split('\n');
			Report("exception: " + e.GetType().Name + ": " + e.Message + " " + trace[0].Trim());
		}

		// A message is a method of that name on the script's class or any base class, private ones
		// included, the most derived first.
		internal static MethodInfo Message(Type type, string name, int args) {
			string key = type.FullName + "." + name + "/" + args;
			MethodInfo found;
			if (!messages.TryGetValue(key, out found)) {
				for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
						if (m.Name == name && m.GetParameters().Length == args) {
							found = m;
						}
					}
				}
				messages[key] = found;
			}
			return found;
		}

		static void Send(MonoBehaviour mb, string message, object arg = null) {
			MethodInfo m = Message(mb.GetType(), message, arg == null ? 0 : 1);
			if (m != null) {
				try {
					m.Invoke(mb, arg == null ? null : new object[] { arg });
				} catch (TargetInvocationException e) {
					Fail(e.InnerException);
				}
			}
		}

		internal static void Added(Component c) {
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb) {
				scripts.Add(mb);
				mb.pending = loading;
				Refresh(mb);
			}
		}

		// Brings each script under go in line with its object's activity and its enabled flag.
		internal static void Sync(GameObject go) {
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			GameObject.Collect(go.transform, all, true);
			foreach (MonoBehaviour mb in all) {
				Refresh(mb);
			}
		}

		static void Refresh(MonoBehaviour mb) {
			if (mb.pending || mb.destroyed) {
				return;
			}
			bool active = mb.gameObject.activeInHierarchy;
			if (active && !mb.awoken) {
				mb.awoken = true;
				Send(mb, "Awake");
				active = mb.gameObject.activeInHierarchy;
			}
			bool enable = active && mb.enabled && !mb.destroyed;
			if (enable && !mb.live) {
				mb.live = true;
				Send(mb, "OnEnable");
			} else if (!enable && mb.live) {
				mb.live = false;
				Send(mb, "OnDisable");
			}
			if (!active) {
				Stop(mb, null, true);
			}
		}

		internal static void QueueDestroy(Object o) { toDestroy.Add(o); }

		static void DestroyNow(Object o) {
			if (!o) {
				return;
			}
			GameObject go = o as GameObject;
			if (go) {
				foreach (Transform child in go.transform) {
					DestroyNow(child.gameObject);
				}
				foreach (Component c in go.components.ToArray()) {
					DestroyNow(c);
				}
				if (go.transform.parent != null) {
					go.transform.parent.children.Remove(go.transform);
				}
				objects.Remove(go);
				go.destroyed = true;
				return;
			}
			MonoBehaviour mb = o as MonoBehaviour;
			if (mb) {
				// A destroyed script gets OnDisable here but never OnDestroy, which the engine
				// sends as well.
				if (mb.live) {
					mb.live = false;
					Send(mb, "OnDisable");
				}
				Stop(mb, null, true);
				scripts.Remove(mb);
			}
			Component comp = (Component)o;
			if (!(comp is Transform)) {
				comp.gameObject.components.Remove(comp);
			}
			o.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name) {
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			c.name = name;
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		// Runs a coroutine to its next yield; one that ends hands on to the coroutine waiting for it.
		static void Resume(Coroutine c) {
			bool more;
			try {
				more = c.routine.MoveNext();
			} catch (Exception e) {
				Fail(e);
				more = false;
			}
			if (c.done) {
				return;
			}
			if (!more) {
				c.done = true;
				coroutines.Remove(c);
				if (c.waiter != null && !c.waiter.done) {
					Resume(c.waiter);
				}
				return;
			}
			c.wait = c.routine.Current;
			c.frame = frameCount;
			WaitForSeconds w = c.wait as WaitForSeconds;
			c.until = w != null ? Time.time + w.seconds : 0;
			Coroutine child = c.wait as Coroutine;
			if (child != null) {
				child.waiter = c;
			}
		}

		// Stops the owner's coroutines started under that name, or all of them.
		internal static void Stop(MonoBehaviour owner, string name, bool all) {
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.owner == owner && (all || c.name == name)) {
					c.done = true;
					coroutines.Remove(c);
				}
			}
		}
	}
}
