// Stand-in for the Unity engine: objects, components, scripts and transforms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool alive { get { return true; } }

		public static implicit operator bool (Object o) {
			return o != null && o.alive;
		}

		public override string ToString () {
			return name + " (" + GetType ().FullName + ")";
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied, unlike Unity, which also takes a component and
			// returns the matching component of the copy.
			GameObject copy = Copy ((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy (GameObject original, Transform parent) {
			// The copy keeps the original's name, while Unity adds (Clone) to the copied root's
			// name.
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where (c => !(c is Transform)).ToList ())
				copy.Add (c.Copy ());
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, copy.transform);
			return copy;
		}

		// The object goes at the end of the frame.
		public static void Destroy (Object obj) {
			// Only whole objects are queued, unlike Unity, where destroying a component removes
			// just that component.
			Host.doomed.Add ((GameObject)obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.transform.root.gameObject.kept = true;
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Any string is accepted, unlike Unity, which throws for a tag the project does not
		/// define.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool destroyed, kept;
		internal override bool alive { get { return !destroyed; } }

		public GameObject (string name = "New Game Object") {
			this.name = name;
			transform = new Transform ();
			Add (transform);
			Host.live.Add (this);
		}

		public static GameObject Find (string name) {
			return Host.live.Find (g => g.name == name);
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			return Add ((Component)Activator.CreateInstance (type));
		}

		internal Component Add (Component c) {
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour)
				((MonoBehaviour)c).Call ("Awake");
			return c;
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Light light { get { return GetComponent<Light> (); } }
	}

	public class Component : Object {
		public GameObject gameObject;
		internal override bool alive { get { return gameObject; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Light light { get { return gameObject.light; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		internal Component Copy () {
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		internal bool started;

		// Scripts' messages are private methods, found by name; an error is logged and the frame goes on.
		internal void Call (string message, params object[] args) {
			string key = GetType ().FullName + "." + message;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m))
				methods[key] = m = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (m != null)
					m.Invoke (this, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}
	}

	public enum Space { World, Self }

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		// Like Unity 4, a new parent keeps the world position and rotation.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = p;
				rotation = r;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		internal Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale (parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			get {
				Transform p = parentTransform;
				return p == null ? localPosition : p.position + p.rotation * Vector3.Scale (p.lossyScale, localPosition);
			}
			set {
				Transform p = parentTransform;
				if (p == null) {
					localPosition = value;
				} else {
					Vector3 v = Quaternion.Inverse (p.rotation) * (value - p.position), s = p.lossyScale;
					localPosition = new Vector3 (v.x / s.x, v.y / s.y, v.z / s.z);
				}
			}
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 localEulerAngles { set { localRotation = Quaternion.Euler (value.x, value.y, value.z); } }

		public void Translate (Vector3 translation, Space relativeTo = Space.Self) {
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Rotate (Vector3 eulerAngles) {
			localRotation = localRotation * Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}
}
