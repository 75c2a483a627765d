// Stand-in for the Unity 4 engine's objects and components: what Yeti Crash calls of them, done plainly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		/// <summary>
		/// The rotation argument is ignored here, while Unity applies it to the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(null, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			foreach (Object o in copies.Values) {
				if (o is Component c && !(c is Transform)) {
					c.PointInside(copies);
				}
			}
			return copies[original];
		}

		public static void Destroy(Object o) {
			Engine.destroying.Add(o);
		}

		public static void DontDestroyOnLoad(Object o) {
			((o as GameObject) ?? ((Component)o).gameObject).kept = true;
		}

		internal Object Clone() {
			return (Object)MemberwiseClone();
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Awake and OnEnable are not run here, unlike Unity, which calls them inside AddComponent
		/// on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component {
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>() where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public void SetActive(bool value) {
			List<Behaviour> before = Engine.Live(this).ToList();
			activeSelf = value;
			List<Behaviour> after = Engine.Live(this).ToList();
			foreach (Behaviour b in before.Except(after)) {
				Engine.Send(b, "OnDisable");
			}
			foreach (Behaviour b in after.Except(before)) {
				Engine.Send(b, "OnEnable");
			}
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		internal IEnumerable<GameObject> Tree() {
			return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject(name) { activeSelf = activeSelf };
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.local = transform.local;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform))) {
				Component k = (Component)c.Clone();
				k.gameObject = copy;
				k.awake = k.started = false;
				if (k is Renderer r) {
					r.visible = false;
				}
				copy.components.Add(k);
				copies[c] = k;
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy(copy.transform, copies);
			}
			return copy;
		}
	}

	public class Component : Object {
		internal bool awake, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type) {
			return gameObject.GetComponent(type);
		}

		// A copy's references that led inside the original lead to their copies.
		internal void PointInside(Dictionary<Object, Object> copies) {
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.GetValue(this) is Object o && copies.TryGetValue(o, out Object copy)) {
						f.SetValue(this, copy);
					}
				}
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Transform : Component, IEnumerable {
		internal Vector3 local;
		internal List<Transform> children = new List<Transform>();
		private Transform _parent;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			// World position is the parents' positions plus the local offset, with no parent
			// rotation or scale applied, unlike Unity.
			get { return _parent == null ? local : _parent.position + local; }
			set { local = _parent == null ? value : value - _parent.position; }
		}

		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				_parent?.children.Remove(this);
				_parent = value;
				value?.children.Add(this);
				position = p;
			}
		}

		public IEnumerator GetEnumerator() {
			return children.ToList().GetEnumerator();
		}
	}

	public class Renderer : Component {
		internal bool visible;
		public int sortingLayerID;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class MeshRenderer : Renderer {
	}

	public class TextMesh : Component {
		public string text;
	}

	// A box centred on its object, of the size the host sets.
	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);

		/// <summary>
		/// The box ignores the object's scale and rotation, which Unity's colliders follow.
		/// </summary>
		internal bool Contains(Vector2 p, Vector2 extra) {
			Vector3 c = transform.position;
			return Mathf.Abs(p.x - c.x) < (size.x + extra.x) / 2 && Mathf.Abs(p.y - c.y) < (size.y + extra.y) / 2;
		}
	}

	// A marker: colliders on or under it take part in trigger pairs.
	public class Rigidbody2D : Component {
	}

	public class AudioSource : Behaviour {
		private float _volume = 1;
		public bool mute;

		public float volume {
			get { return _volume; }
			set { _volume = Mathf.Clamp01(value); }
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;

		public static Camera main {
			// Gives the first live camera, where Unity picks the enabled camera tagged MainCamera.
			get { return Engine.Live().OfType<Camera>().FirstOrDefault(); }
		}

		private Vector2 HalfView {
			get { return new Vector2(orthographicSize * Screen.width / Screen.height, orthographicSize); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * HalfView.x, c.y + (p.y / Screen.height * 2 - 1) * HalfView.y, c.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / HalfView.x + 1) * Screen.width / 2, ((p.y - c.y) / HalfView.y + 1) * Screen.height / 2, p.z - c.z);
		}

		internal bool Sees(Vector3 p) {
			Vector3 c = transform.position;
			return Mathf.Abs(p.x - c.x) < HalfView.x + .5f && Mathf.Abs(p.y - c.y) < HalfView.y + .5f;
		}
	}

	public class Sprite : Object {
	}

	public class TextAsset : Object {
		public string text;
	}
}
