// Stand-in for the Unity engine: box colliders, triggers and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	// A box of its object's scale around its position, turned with its rotation and kept axis-aligned.
	public class Collider : Component {
		public bool enabled = true;

		internal Vector3 min { get { return transform.position - extents; } }
		internal Vector3 max { get { return transform.position + extents; } }

		Vector3 extents {
			get {
				Quaternion r = transform.rotation;
				Vector3 s = transform.lossyScale;
				return (Abs (r * Vector3.right) * Math.Abs (s.x) + Abs (r * Vector3.up) * Math.Abs (s.y) + Abs (r * Vector3.forward) * Math.Abs (s.z)) * 0.5f;
			}
		}

		static Vector3 Abs (Vector3 v) { return new Vector3 (Math.Abs (v.x), Math.Abs (v.y), Math.Abs (v.z)); }

		internal bool Overlaps (Collider other) {
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		internal static List<Collider> Live () {
			return Host.live.SelectMany (g => g.components).OfType<Collider> ().Where (c => c.enabled).ToList ();
		}
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public Collider collider;
	}

	public static class Physics {
		// The nearest collider that the ray enters from outside.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity) {
			hitInfo = new RaycastHit ();
			Vector3 d = direction.normalized;
			if (d.magnitude == 0)
				return false;
			float nearest = maxDistance;
			foreach (Collider c in Collider.Live ()) {
				Vector3 min = c.min, max = c.max;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				int axis = 0;
				for (int i = 0; i < 3; i++) {
					if (d[i] == 0) {
						if (origin[i] < min[i] || origin[i] > max[i])
							exit = float.NegativeInfinity;
						continue;
					}
					float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
					if (Math.Min (t1, t2) > enter) {
						enter = Math.Min (t1, t2);
						axis = i;
					}
					exit = Math.Min (exit, Math.Max (t1, t2));
				}
				if (enter > 1e-4f && enter <= exit && enter < nearest) {
					nearest = enter;
					Vector3 normal = axis == 0 ? new Vector3 (-Math.Sign (d.x), 0, 0) : axis == 1 ? new Vector3 (0, -Math.Sign (d.y), 0) : new Vector3 (0, 0, -Math.Sign (d.z));
					hitInfo = new RaycastHit { point = origin + d * enter, normal = normal, collider = c };
				}
			}
			return hitInfo.collider != null;
		}

		// OnTriggerEnter goes to the scripts of both objects when two enabled colliders begin to overlap.
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>> ();

		internal static void Triggers () {
			List<Collider> all = Collider.Live ();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>> ();
			// Unity sends OnTriggerEnter only when one of the pair is a trigger and a Rigidbody is
			// involved; this stub checks neither, so any two enabled colliders on different
			// objects that overlap count.
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (all[i].gameObject != all[j].gameObject && all[i].Overlaps (all[j]))
						now.Add (Tuple.Create (all[i], all[j]));
			foreach (Tuple<Collider, Collider> pair in now.Where (p => !touching.Contains (p)).ToList ()) {
				Send (pair.Item1, pair.Item2);
				Send (pair.Item2, pair.Item1);
			}
			touching = now;
		}

		static void Send (Collider to, Collider other) {
			if (to.enabled)
				foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour> ().ToList ())
					b.Call ("OnTriggerEnter", other);
		}
	}
}
