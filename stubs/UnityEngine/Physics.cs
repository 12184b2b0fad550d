// A plain stand-in for the Unity engine (UnityEngine): box colliders, raycasts and a plain motion model for
// wheeled bodies; no real physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	/// <summary>An axis-aligned box at its object's position, size times the object's scale.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal Vector3 min { get { return transform.position - Vector3.Scale(size, transform.lossyScale) / 2f; } }
		internal Vector3 max { get { return transform.position + Vector3.Scale(size, transform.lossyScale) / 2f; } }

		internal bool Holds(Vector3 p)
		{
			return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
		}

		internal bool Overlaps(BoxCollider o)
		{
			return min.x < o.max.x && o.min.x < max.x && min.y < o.max.y && o.min.y < max.y && min.z < o.max.z && o.min.z < max.z;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public enum RigidbodyInterpolation { None, Interpolate }

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 centerOfMass;
		public bool isKinematic;
		public RigidbodyInterpolation interpolation;
		internal readonly HashSet<BoxCollider> touching = new HashSet<BoxCollider>();
	}

	public class WheelCollider : Collider
	{
		public float steerAngle, motorTorque, brakeTorque;
		public float rpm { get; internal set; }
	}

	public struct WheelHit
	{
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest active box the ray enters; a box that holds the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = distance };
			var d = direction.normalized;
			foreach (var box in Engine.Active<BoxCollider>())
			{
				if (box.Holds(origin))
					continue;
				float near = 0f, far = float.PositiveInfinity;
				var lo = box.min;
				var hi = box.max;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z;
					float v = i == 0 ? d.x : i == 1 ? d.y : d.z;
					float a = i == 0 ? lo.x : i == 1 ? lo.y : lo.z;
					float b = i == 0 ? hi.x : i == 1 ? hi.y : hi.z;
					if (Math.Abs(v) < 1e-6f)
					{
						if (o < a || o > b)
							far = -1f;
						continue;
					}
					float t1 = (a - o) / v, t2 = (b - o) / v;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near <= hitInfo.distance)
					hitInfo = new RaycastHit { collider = box, distance = near };
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// One fixed step: a body that is not kinematic moves along its forward axis at its wheels' motor torque
		/// over its mass, stands still while any brake torque is set, and turns by its wheels' steer angle as it
		/// moves (about a four-unit wheelbase); its wheels, of radius 0.5, turn at rpm = speed * 60 / pi. Boxes it
		/// starts to overlap get OnCollisionEnter or OnTriggerEnter.
		/// </summary>
		internal static void Step(float dt)
		{
			foreach (var body in Engine.Active<Rigidbody>())
			{
				float torque = 0f, steer = 0f;
				bool braking = false;
				var wheels = body.GetComponentsInChildren<WheelCollider>();
				foreach (var w in wheels)
				{
					torque += w.motorTorque;
					braking |= w.brakeTorque > 0f;
					if (Math.Abs(w.steerAngle) > Math.Abs(steer))
						steer = w.steerAngle;
				}
				float speed = body.isKinematic || braking ? 0f : torque / body.mass;
				foreach (var w in wheels)
					w.rpm = speed * 60f / (float)Math.PI;
				if (speed == 0f)
					continue;
				body.transform.Rotate(0f, steer * speed * dt / 4f, 0f);
				body.transform.position += body.transform.forward * speed * dt;
				Contacts(body);
			}
		}

		static void Contacts(Rigidbody body)
		{
			var own = body.GetComponent<BoxCollider>();
			if (own == null)
				return;
			foreach (var other in Engine.Active<BoxCollider>())
			{
				if (other.gameObject == body.gameObject || !own.Overlaps(other))
				{
					body.touching.Remove(other);
					continue;
				}
				if (!body.touching.Add(other))
					continue;
				if (own.isTrigger || other.isTrigger)
				{
					Engine.Send(body.gameObject, "OnTriggerEnter", other);
					Engine.Send(other.gameObject, "OnTriggerEnter", own);
				}
				else
				{
					Engine.Send(body.gameObject, "OnCollisionEnter", new Collision { gameObject = other.gameObject });
					Engine.Send(other.gameObject, "OnCollisionEnter", new Collision { gameObject = body.gameObject });
				}
			}
		}
	}
}
