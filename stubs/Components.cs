// A stand-in for the Unity engine, not the engine: the built-in components that src/ uses, each
// keeping the state that the scripts set and read; nothing is rendered, played or simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class GUIElement : Behaviour {
		public Color color;
	}

	public class GUITexture : GUIElement {
		public Rect pixelInset;
	}

	public class GUIText : GUIElement {
	}

	public class GUILayer : Behaviour {
		/// <summary>The active, enabled GUITexture whose screen rect holds the point, else null.</summary>
		public GUIElement HitTest (Vector3 screenPosition) {
			return GameObject.scene.Select (g => g.GetComponent<GUITexture> ()).FirstOrDefault (t => t != null && t.enabled
				&& t.gameObject.activeInHierarchy && new Rect (t.transform.position.x * Screen.width + t.pixelInset.x,
				t.transform.position.y * Screen.height + t.pixelInset.y, t.pixelInset.width, t.pixelInset.height).Contains (screenPosition));
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;

		/// <summary>The camera on the object tagged "MainCamera".</summary>
		public static Camera main {
			get { return GameObject.scene.Where (g => g.tag == "MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		/// <summary>A perspective projection: 0..1 across the screen, z the depth in front of the camera.</summary>
		public Vector3 WorldToViewportPoint (Vector3 position) {
			Vector3 p = transform.InverseTransformPoint (position);
			float f = 1 / (float)Math.Tan (fieldOfView * Math.PI / 360), aspect = (float)Screen.width / Screen.height;
			return new Vector3 (0.5f + 0.5f * f * p.x / (aspect * p.z), 0.5f + 0.5f * f * p.y / p.z, p.z);
		}
	}

	public class Collider : Behaviour {
		public bool isTrigger;
	}

	public class CharacterController : Collider {
	}

	public class ControllerColliderHit {
		public GameObject gameObject;
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { bool value; return bools.TryGetValue (name, out value) && value; }
	}

	public class NavMeshAgent : Behaviour {
		public Vector3 destination;

		public bool SetDestination (Vector3 target) { destination = target; return true; }
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;

		public void Play () { isPlaying = true; }
	}

	public class Renderer : Component {
		public Material material = new Material ();
	}

	public class Material {
		public Texture mainTexture;
	}

	public class Texture : Object {
	}

	public class MovieTexture : Texture {
		public bool isPlaying;

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}
}
