// Stand-in for Unity 4's engine (UnityEngine.dll), not Unity's code: plain physics. A Collider is the
// box of its object's position and localScale; bodies fall, land on the tops of solid boxes and
// trigger OnTriggerEnter/Exit. See README.md and DESIGN.md.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger { get; set; }
		public Bounds bounds
		{
			get
			{
				var s = transform.localScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public class Rigidbody : Component
	{
		internal bool resting;
		public Vector3 velocity { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 position { get => transform.position; set => transform.position = value; }

		// A mass of 1: a force or an acceleration acts for one fixed step of 0.02 s.
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			velocity += mode == ForceMode.Force || mode == ForceMode.Acceleration ? force * 0.02f : force;
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * force, mode);
		public void MovePosition(Vector3 position) => this.position = position;
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
	}

	public struct RaycastHit
	{
		public Transform transform => collider.transform;
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
	}

	public static class Physics
	{
		internal static HashSet<(Collider body, Collider trigger)> touching = new HashSet<(Collider body, Collider trigger)>();
		static List<Collider> Colliders() => Host.Live().SelectMany(o => o.components).OfType<Collider>().ToList();

		// On all three axes, or on x and z alone (seen from above).
		static bool Overlap(Bounds a, Bounds b, bool fromAbove = false)
		{
			for (int i = 0; i < 3; i++)
				if ((i != 1 || !fromAbove) && (a.max[i] <= b.min[i] || b.max[i] <= a.min[i])) return false;
			return true;
		}

		// The nearest box on the ray, not one that holds the origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			var d = direction.normalized;
			bool found = false;
			foreach (var c in Colliders())
			{
				Bounds b = c.bounds;
				float near = 0, far = float.MaxValue;
				int axis = -1;
				bool inside = true, miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					inside &= origin[i] > b.min[i] && origin[i] < b.max[i];
					if (Math.Abs(d[i]) < 1e-7f) { miss = origin[i] < b.min[i] || origin[i] > b.max[i]; continue; }
					float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
					if (t1 > t2) (t1, t2) = (t2, t1);
					if (t1 > near) { near = t1; axis = i; }
					far = Math.Min(far, t2);
					miss = near > far;
				}
				if (miss || inside || axis < 0 || near > maxDistance || (found && near >= hitInfo.distance)) continue;
				var normal = new float[3];
				normal[axis] = -Math.Sign(d[axis]);
				hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near, normal = new Vector3(normal[0], normal[1], normal[2]) };
				found = true;
			}
			return found;
		}

		// One fixed step: gravity, motion, landing on solid tops, then trigger enter and exit.
		internal static void Step(float dt)
		{
			var colliders = Colliders();
			foreach (var body in Host.Live().Select(o => o.GetComponent<Rigidbody>()).Where(r => r != null).ToList())
			{
				var v = body.velocity;
				// A body that landed last step is seen falling in that frame, then stands.
				if (body.resting && v.y < 0) v.y = 0;
				if (body.useGravity) v.y -= 9.81f * dt;
				body.velocity = v;
				var from = body.position;
				var to = from + v * dt;
				Collider box = body.collider, ground = null;
				body.resting = false;
				if (box && !box.isTrigger && v.y <= 0)
				{
					float half = box.bounds.extents.y;
					var moved = new Bounds(to, box.bounds.extents * 2);
					foreach (var solid in colliders.Where(c => !c.isTrigger && c.gameObject != body.gameObject))
					{
						float top = solid.bounds.max.y;
						if (from.y - half >= top - 1e-4f && to.y - half < top && Overlap(moved, solid.bounds, true) && (ground == null || top > ground.bounds.max.y))
							ground = solid;
					}
					if (ground != null)
					{
						to.y = ground.bounds.max.y + half;
						body.resting = true;
					}
				}
				body.position = to;
				if (ground != null) Host.Send("OnCollisionStay", body.gameObject, new Collision { collider = ground });
			}

			var now = new HashSet<(Collider body, Collider trigger)>();
			foreach (var box in colliders.Where(c => c.rigidbody != null))
				foreach (var trigger in colliders.Where(c => c.isTrigger && c.gameObject != box.gameObject))
					if (Overlap(box.bounds, trigger.bounds)) now.Add((box, trigger));
			foreach (var (box, trigger) in now.Except(touching).ToList())
			{
				Host.Send("OnTriggerEnter", box.gameObject, trigger);
				Host.Send("OnTriggerEnter", trigger.gameObject, box);
			}
			foreach (var (box, trigger) in touching.Except(now).Where(p => p.body.gameObject.activeInHierarchy && p.trigger.gameObject.activeInHierarchy).ToList())
			{
				Host.Send("OnTriggerExit", box.gameObject, trigger);
				Host.Send("OnTriggerExit", trigger.gameObject, box);
			}
			touching = now;
		}
	}
}
