// Stand-in for the Unity engine: objects, components, behaviours and game objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Alive (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator == (Object a, Object b) {
			bool aa = Alive(a), ba = Alive(b);
			return aa && ba ? ReferenceEquals(a, b) : aa == ba;
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return Alive(o); }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return base.GetHashCode(); }

		public static T FindObjectOfType<T> () where T : Object {
			foreach (GameObject go in GameObject.all.ToList()) {
				if (go.activeInHierarchy) {
					T c = go.GetComponent<T>();
					if (c != null) {
						return c;
					}
				}
			}
			return null;
		}

		public static T Instantiate<T> (T original) where T : Object {
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = source.CloneTree(null, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in map.ToList()) {
				if (pair.Key is Component) {
					((Component)pair.Value).CopyFields((Component)pair.Key, map);
				}
			}
			copy.Wake();
			return (T)map[original];
		}

		public static void Destroy (Object o) {
			Host.destroyQueue.Add(o);
		}

		internal virtual void DestroyNow () {
			destroyed = true;
		}
	}

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T> () where T : class { return owner.GetComponent<T>(); }

		internal override void DestroyNow () {
			destroyed = true;
			owner.components.Remove(this);
			Physics2D.EndContacts(this as Collider2D);
		}

		/// <summary>
		/// Copies the fields a scene would save, pointing references inside the copied tree at the copies.
		/// </summary>
		internal void CopyFields (Component source, Dictionary<object, object> map) {
			for (Type t = GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType) {
				// Every instance field is copied here, private ones too. Unity's Instantiate
				// carries over only serialized fields, so there a private field without
				// SerializeField starts at its default.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(source);
					object mapped;
					if (v != null && map.TryGetValue(v, out mapped)) {
						v = mapped;
					} else if (v is System.Collections.IList && !(v is Array && ((Array)v).Rank > 1)) {
						v = CopyList((System.Collections.IList)v, map);
					}
					f.SetValue(this, v);
				}
			}
		}

		static object CopyList (System.Collections.IList list, Dictionary<object, object> map) {
			System.Collections.IList copy = list is Array ? (System.Collections.IList)((Array)list).Clone() : (System.Collections.IList)Activator.CreateInstance(list.GetType());
			for (int i = 0; i < list.Count; i++) {
				object mapped;
				object v = list[i] != null && map.TryGetValue(list[i], out mapped) ? mapped : list[i];
				if (v is EventDelegate) {
					v = ((EventDelegate)v).Copy(map);
				}
				if (list is Array) {
					copy[i] = v;
				} else {
					copy.Add(v);
				}
			}
			return copy;
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			// No OnEnable or OnDisable is called here when the flag changes. Unity calls them on a
			// MonoBehaviour when it is enabled or disabled.
			set {
				isEnabled = value;
				if (!value) {
					Physics2D.EndContacts(this as Collider2D);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public void Invoke (string methodName, float time) {
			Host.invokes.Add(new Host.Pending { target = this, method = methodName, time = Time.time + time, order = Host.invokeOrder++ });
		}

		public void CancelInvoke () {
			Host.invokes.RemoveAll(p => p.target == (object)this);
		}

		public void CancelInvoke (string methodName) {
			Host.invokes.RemoveAll(p => p.target == (object)this && p.method == methodName);
		}

		public bool IsInvoking (string methodName) {
			return Host.invokes.Any(p => p.target == (object)this && p.method == methodName);
		}

		public static void print (object message) {
			Debug.Log(message);
		}

		/// <summary>
		/// Calls the named method, private or inherited, if this behaviour has one; true when it did.
		/// </summary>
		internal bool Call (string methodName, object value, bool withValue) {
			MethodInfo[] methods;
			string key = GetType().FullName + "." + methodName;
			if (!cache.TryGetValue(key, out methods)) {
				methods = new MethodInfo[0];
				for (Type t = GetType(); t != typeof(MonoBehaviour) && methods.Length == 0; t = t.BaseType) {
					methods = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == methodName && m.GetParameters().Length < 2).ToArray();
				}
				cache[key] = methods;
			}
			MethodInfo one = methods.FirstOrDefault(m => withValue && m.GetParameters().Length == 1 && (value == null || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
			MethodInfo none = methods.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (one == null && none == null) {
				return false;
			}
			try {
				if (one != null) {
					one.Invoke(this, new object[] { value });
				} else {
					none.Invoke(this, null);
				}
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		static Dictionary<string, MethodInfo[]> cache = new Dictionary<string, MethodInfo[]>();
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		bool active = true;

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public string tag { get; set; }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject () : this("New Game Object") { }

		public GameObject (string name) {
			this.name = name;
			tag = "Untagged";
			transform = new Transform();
			transform.owner = this;
			components.Add(transform);
			all.Add(this);
		}

		public void SetActive (bool value) {
			active = value;
			if (activeInHierarchy) {
				Wake();
			} else {
				foreach (Collider2D c in GetComponentsInTree<Collider2D>()) {
					Physics2D.EndContacts(c);
				}
			}
		}

		public T GetComponent<T> () where T : class {
			foreach (Component c in components) {
				if (c is T && !c.destroyed) {
					return c as T;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent (Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (components.All(c => !r.type.IsInstanceOfType(c))) {
					AddComponent(r.type);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.owner = this;
			components.Add(component);
			if (!Host.loading && activeInHierarchy) {
				Wake();
			}
			return component;
		}

		/// <summary>
		/// The whole name must match here. Unity's GameObject.Find also reads a name containing '/'
		/// as a path through the hierarchy.
		/// </summary>
		public static GameObject Find (string name) {
			return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// Any tag is accepted here, and an unknown one gives null. Unity throws a UnityException
		/// for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}

		public void SendMessage (string methodName, object value, SendMessageOptions options) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				received |= b.Call(methodName, value, true);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		internal List<T> GetComponentsInTree<T> () where T : class {
			List<T> found = components.OfType<T>().ToList();
			foreach (Transform child in transform.children) {
				found.AddRange(child.gameObject.GetComponentsInTree<T>());
			}
			return found;
		}

		/// <summary>
		/// Awake for each behaviour of this active tree that has not woken yet.
		/// </summary>
		internal void Wake () {
			if (Host.loading) {
				return;
			}
			foreach (MonoBehaviour b in GetComponentsInTree<MonoBehaviour>()) {
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					b.Call("Awake", null, false);
				}
			}
		}

		internal GameObject CloneTree (Transform parent, Dictionary<object, object> map) {
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.active = active;
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (c is Transform) {
					continue;
				}
				Component cc = (Component)Activator.CreateInstance(c.GetType());
				cc.owner = copy;
				copy.components.Add(cc);
				if (c is Behaviour) {
					((Behaviour)cc).enabled = ((Behaviour)c).enabled;
				}
				map[c] = cc;
			}
			foreach (Transform child in transform.children.ToList()) {
				child.gameObject.CloneTree(copy.transform, map);
			}
			return copy;
		}

		internal override void DestroyNow () {
			foreach (Transform child in transform.children.ToList()) {
				child.gameObject.DestroyNow();
			}
			foreach (Component c in components.ToList()) {
				c.DestroyNow();
			}
			destroyed = true;
			all.Remove(this);
			transform.parent = null;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent (Type type) { this.type = type; }
	}
}
