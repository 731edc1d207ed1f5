// Stand-in for the Unity engine, not the engine itself: the object model, the contacts and the frame
// loop that the example drives in place of the Unity player. Only what the game's scripts call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// Copies a GameObject with its children and components. Fields that point inside the original
		// point at the same place in the copy, and the copy's Awake runs at once.
		public static T Instantiate<T> (T original) where T : Object {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			GameObject copy = copyTree ((GameObject) (Object) original, null, copies);
			foreach (Object part in copies.Values) {
				foreach (FieldInfo field in part.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					if (field.GetValue (part) is Object value && copies.ContainsKey (value)) {
						field.SetValue (part, copies [value]);
					}
				}
			}
			Engine.wake (Engine.behaviours<MonoBehaviour> (copy));
			return (T) (Object) copy;
		}

		static GameObject copyTree (GameObject original, Transform parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject (original.name);
			copy.activeSelf = original.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			foreach (Component part in original.components) {
				Component component = (Component) part.MemberwiseClone ();
				component.gameObject = copy;
				copy.components.Add (component);
				copies [part] = component;
				// each renderer has its own material
				if (component is Renderer renderer) {
					renderer.material = (Material) renderer.material.MemberwiseClone ();
				}
			}
			foreach (Transform child in original.transform.children) {
				copyTree (child.gameObject, copy.transform, copies);
			}
			return copy;
		}

		// Removes a GameObject with its children.
		public static void Destroy (Object obj) {
			GameObject gameObject = (GameObject) obj;
			gameObject.activeSelf = false;
			Engine.objects.Remove (gameObject);
			foreach (Transform child in gameObject.transform.children) {
				Destroy (child.gameObject);
			}
		}
	}

	public class GameObject : Object {
		public Transform transform = new Transform ();
		public bool activeSelf = true;
		// a prefab template: outside the scene, so it gets no messages and no contacts
		public bool prefab;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool live {
			get { return activeSelf && !prefab && (transform.parent == null || transform.parent.gameObject.live); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () {
			return Engine.behaviours<T> (this).FirstOrDefault ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () {
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		// Setting the parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = world;
			}
		}

		// No parent rotation or scale: the world position is the parent's plus the local one.
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void Rotate (float x, float y, float z) {
			Vector3 angles = rotation.eulerAngles;
			rotation = Quaternion.Euler (angles.x + x, angles.y + y, angles.z + z);
		}
	}

	// An axis-aligned box: the position plus or minus half the local scale.
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		internal List<Collider> touching = new List<Collider> ();

		internal Vector3 min {
			get { return transform.position - transform.localScale * 0.5f; }
		}

		internal Vector3 max {
			get { return transform.position + transform.localScale * 0.5f; }
		}

		// faces that meet count
		internal bool overlaps (Collider other) {
			const float margin = 1e-4f;
			for (int i = 0; i < 3; i++) {
				if (min [i] > other.max [i] + margin || other.min [i] > max [i] + margin) {
					return false;
				}
			}
			return true;
		}
	}

	public class Collision {
	}

	public static class Physics {

		// True when the ray meets an enabled, active collider's box that does not hold the origin.
		public static bool Raycast (Vector3 origin, Vector3 direction) {
			foreach (Collider collider in Engine.colliders ()) {
				float near = 0, far = float.MaxValue;
				bool holds = true;
				for (int i = 0; i < 3; i++) {
					float low = collider.min [i], high = collider.max [i];
					holds &= origin [i] >= low && origin [i] <= high;
					if (direction [i] == 0) {
						if (origin [i] < low || origin [i] > high) {
							far = -1;
						}
					} else {
						float a = (low - origin [i]) / direction [i], b = (high - origin [i]) / direction [i];
						near = System.Math.Max (near, System.Math.Min (a, b));
						far = System.Math.Min (far, System.Math.Max (a, b));
					}
				}
				if (!holds && near <= far) {
					return true;
				}
			}
			return false;
		}
	}

	// The frame loop that the host drives.
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject> ();
		static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo> ();

		// Starts from an empty world, as loading a scene does.
		public static void load () {
			objects.Clear ();
			AudioListener.volume = 1;
			Input.mouseButton = false;
		}

		// Awake on every active component not yet awoken, Start on those not started, then Update,
		// LateUpdate, then contacts.
		public static void frame () {
			List<MonoBehaviour> all = objects.Where (o => o.live).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			wake (all);
			foreach (MonoBehaviour behaviour in all) {
				if (!behaviour.started && behaviour.gameObject.live) {
					behaviour.started = true;
					send (behaviour, "Start");
				}
			}
			foreach (string message in new[] {"Update", "LateUpdate"}) {
				foreach (MonoBehaviour behaviour in all) {
					if (behaviour.gameObject.live) {
						send (behaviour, message);
					}
				}
			}
			contacts ();
			Input.lastMouseButton = Input.mouseButton;
		}

		internal static void wake (List<MonoBehaviour> all) {
			foreach (MonoBehaviour behaviour in all) {
				if (!behaviour.awoken && behaviour.gameObject.live) {
					behaviour.awoken = true;
					send (behaviour, "Awake");
				}
			}
		}

		internal static List<T> behaviours<T> (GameObject root) {
			return root.components.OfType<T> ().Concat (root.transform.children.SelectMany (child => behaviours<T> (child.gameObject))).ToList ();
		}

		internal static IEnumerable<Collider> colliders () {
			return objects.Where (o => o.live).Select (o => o.GetComponent<Collider> ()).Where (c => c != null && c.enabled);
		}

		static MethodInfo method (MonoBehaviour behaviour, string message) {
			string key = behaviour.GetType ().FullName + "." + message;
			if (!messages.TryGetValue (key, out MethodInfo found)) {
				messages [key] = found = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			return found;
		}

		static void send (MonoBehaviour behaviour, string message, params object[] args) {
			method (behaviour, message)?.Invoke (behaviour, args);
		}

		// A collider whose object listens for contacts gets OnCollisionExit from a solid one it no
		// longer touches and OnTriggerEnter from a trigger it newly touches.
		static void contacts () {
			foreach (Collider own in objects.Where (o => o.live).Select (o => o.GetComponent<Collider> ()).Where (c => c != null).ToList ()) {
				List<MonoBehaviour> listeners = own.gameObject.components.OfType<MonoBehaviour> ()
					.Where (b => method (b, "OnCollisionExit") != null || method (b, "OnTriggerEnter") != null).ToList ();
				if (listeners.Count == 0) {
					continue;
				}
				// a disabled collider touches nothing
				List<Collider> now = colliders ().Where (c => own.enabled && c != own && c.overlaps (own)).ToList ();
				foreach (MonoBehaviour listener in listeners) {
					foreach (Collider left in own.touching.Where (c => !c.isTrigger && !now.Contains (c))) {
						send (listener, "OnCollisionExit", new Collision ());
					}
					foreach (Collider entered in now.Where (c => c.isTrigger && !own.touching.Contains (c))) {
						send (listener, "OnTriggerEnter", entered);
					}
				}
				own.touching = now;
			}
		}
	}
}
