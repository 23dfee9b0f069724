// Stand-in for the Unity engine (not the engine itself): objects, components and scripts, with the
// engine's rules for activation, messages and coroutines as src/ relies on them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string m_name;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		// A destroyed object compares equal to null and tests false, as in the engine.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b) {
			bool aNull = !a, bNull = !b;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Host.QueueDestroy(obj); }

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? (target as Component).gameObject;
			go.transform.root.gameObject.kept = true;
		}

		/// <summary>
		/// Gives the name alone. The engine appends the type in parentheses, as in Cube
		/// (UnityEngine.GameObject).
		/// </summary>
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool m_active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") {}

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.attach(this);
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return m_active; } }

		public bool activeInHierarchy {
			get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			if (m_active != value) {
				m_active = value;
				Host.Sync(this);
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (GetComponent(r.type) == null) {
					AddComponent(r.type);
				}
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.attach(this);
			components.Add(c);
			Host.Added(c);
			return c;
		}

		public Component GetComponent(Type type) {
			foreach (Component c in components) {
				if (type.IsInstanceOfType(c)) {
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T GetComponentInChildren<T>() where T : Component {
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		// Only objects active in the hierarchy count, the object itself first.
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = new List<T>();
			if (activeInHierarchy) {
				Collect(transform, found, false);
			}
			return found.ToArray();
		}

		internal static void Collect<T>(Transform t, List<T> found, bool inactive) where T : Component {
			foreach (Component c in t.gameObject.components) {
				if (c is T) {
					found.Add((T)c);
				}
			}
			foreach (Transform child in t) {
				if (inactive || child.gameObject.activeSelf) {
					Collect(child, found, inactive);
				}
			}
		}

		/// <summary>
		/// A tag that no active object carries gives null, as in the engine. A tag the engine's tag
		/// manager does not define makes the engine throw, while here it also gives null.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject go in Host.objects) {
				if (go.tag == tag && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
	}

	public class Component : Object
	{
		GameObject m_gameObject;

		internal void attach(GameObject go) { m_gameObject = go; }

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return m_gameObject.transform; } }
		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

		public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return m_gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_gameObject.GetComponentsInChildren<T>(); }

		public AudioSource audio { get { return m_gameObject.audio; } }
		public GUIText guiText { get { return m_gameObject.guiText; } }
		public GUITexture guiTexture { get { return m_gameObject.guiTexture; } }
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;

		public bool enabled {
			get { return m_enabled; }
			set {
				if (m_enabled != value) {
					m_enabled = value;
					Host.Sync(gameObject);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool pending, awoken, live, started;
		// GUI.depth belongs to each behaviour: 0 until its OnGUI sets it.
		internal int guiDepth;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName) {
			// A name with no matching method makes Message return null, so Invoke throws a
			// NullReferenceException here. The engine logs that the coroutine couldn't be started
			// instead.
			IEnumerator routine = (IEnumerator)Host.Message(GetType(), methodName, 0).Invoke(this, null);
			return Host.StartCoroutine(this, routine, methodName);
		}

		public Coroutine StartCoroutine(string methodName, object value) {
			IEnumerator routine = (IEnumerator)Host.Message(GetType(), methodName, 1).Invoke(this, new object[] { value });
			return Host.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(string methodName) { Host.Stop(this, methodName, false); }
	}

	public class YieldInstruction {}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		internal int frame;
		internal float until;
		internal object wait;
		internal Coroutine waiter;
	}

	public sealed class Transform : Component, IEnumerable
	{
		Transform m_parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Re-parenting keeps the world position and rotation, as the engine does.
		public Transform parent {
			get { return m_parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (m_parent != null) {
					m_parent.children.Remove(this);
				}
				// Only position and rotation are restored, and localScale is left as it was, so
				// the world scale changes under a scaled parent. The engine also keeps the world
				// scale when the parent changes.
				m_parent = value;
				if (value != null) {
					value.children.Add(this);
				}
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return m_parent == null ? this : m_parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }

		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

		public Vector3 lossyScale {
			// Scales multiply axis by axis, ignoring the parents' rotations, which the engine's
			// lossyScale takes into account.
			get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); }
		}

		public Vector3 position {
			get {
				if (m_parent == null) {
					return localPosition;
				}
				return m_parent.position + m_parent.rotation * Vector3.Scale(m_parent.lossyScale, localPosition);
			}
			set {
				if (m_parent == null) {
					localPosition = value;
				} else {
					Vector3 s = m_parent.lossyScale;
					Vector3 v = Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position);
					localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
				}
			}
		}

		public Quaternion rotation {
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }

		public void Translate(Vector3 translation, Space relativeTo) {
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Translate(float x, float y, float z, Space relativeTo) { Translate(new Vector3(x, y, z), relativeTo); }

		public void LookAt(Transform target) {
			rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
		}
	}
}
