// A stand-in for the Unity engine, not the engine: the scene's objects, their components and
// hierarchy, and the host's part (new GameObject, AddComponent, Transform.parent, SendMessage).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed, kept;

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		public static void Destroy (Object obj) {
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go != null) {
				GameObject.scene.Remove (go);
				foreach (Component c in go.components)
					c.destroyed = true;
				foreach (Transform child in go.transform.children.ToArray ())
					Destroy (child.gameObject);
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			if (target) target.kept = true;
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		bool activeSelf = true;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public void SetActive (bool value) { activeSelf = value; }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public Component GetComponent (string type) { return components.FirstOrDefault (c => c.GetType ().Name == type); }

		/// <summary>This object's components of type T and its active children's.</summary>
		public T[] GetComponentsInChildren<T> () where T : Component {
			return components.OfType<T> ().Concat (transform.children.Where (c => c.gameObject.activeInHierarchy)
				.SelectMany (c => c.gameObject.GetComponentsInChildren<T> ())).ToArray ();
		}

		/// <summary>The first active object in the scene with this name, else null.</summary>
		public static GameObject Find (string name) { return scene.FirstOrDefault (g => g.name == name && g.activeInHierarchy); }

		/// <summary>Calls the method on every MonoBehaviour here, private ones included, as the engine's messages do.</summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) {
				if (destroyed) return;
				MethodInfo m = b.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m != null) m.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }
		// As in the engine, a destroyed object can't be read.
		public string tag { get { if (destroyed) throw new System.InvalidOperationException (name + " has been destroyed"); return gameObject.tag; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public T[] GetComponentsInChildren<T> () where T : Component { return gameObject.GetComponentsInChildren<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	/// <summary>Position and a rotation kept as its three axes; children are found, not moved, through it.</summary>
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 position;
		public Vector3 forward = new Vector3 (0, 0, 1), up = Vector3.up, right = new Vector3 (1, 0, 0);

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null) value.children.Add (this);
			}
		}

		/// <summary>The direct child of this name, switched off or not.</summary>
		public Transform FindChild (string name) { return children.FirstOrDefault (c => c.name == name); }

		public void LookAt (Vector3 worldPosition) {
			forward = (worldPosition - position).normalized;
			Vector3 r = Vector3.Cross (Vector3.up, forward);
			right = r.magnitude > 0.0001f ? r.normalized : right;
			up = Vector3.Cross (forward, right);
		}

		public Vector3 TransformPoint (Vector3 p) { return position + right * p.x + up * p.y + forward * p.z; }

		public Vector3 InverseTransformPoint (Vector3 p) {
			Vector3 d = p - position;
			return new Vector3 (Vector3.Dot (d, right), Vector3.Dot (d, up), Vector3.Dot (d, forward));
		}
	}
}
