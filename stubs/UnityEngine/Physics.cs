// Stand-in for the Unity engine (not Unity itself): no physics engine, only the plainest step that
// lets the game's scripts run. Each fixed step, a body on wheel colliders is set level in pitch on
// the flat ground, keeping its yaw and lean, so that it rides at its height; it is pushed along its
// forward by the wheels' motor torques, held by their brake torques and turned by its steered
// wheel; then box colliders that begin or stop overlapping send OnTriggerEnter and OnTriggerExit.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezePositionZ = 8 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public RigidbodyConstraints constraints;
		public float mass = 1, angularDrag;
	}

	public class Collider : Component { }

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct JointSpring { public float spring, damper; }
	public struct WheelFrictionCurve { public float asymptoteValue, extremumSlip, asymptoteSlip, stiffness; }
	public struct WheelHit { public Vector3 point; }

	public class WheelCollider : Collider
	{
		public float radius = 0.5f, motorTorque, brakeTorque, steerAngle, suspensionDistance, mass;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		public float rpm { get; internal set; }

		// The ground is flat and always under the wheel.
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { point = transform.position - Vector3.up * radius };
			return true;
		}
	}

	static class Physics
	{
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static Rigidbody BodyOf(Component c)
		{
			Rigidbody body = null;
			for (Transform t = c.transform; t && !body; t = t.parent) body = t.GetComponent<Rigidbody>();
			return body;
		}

		internal static void Step(float dt)
		{
			List<Collider> colliders = Engine.Components<Collider>().ToList();
			foreach (var wheels in colliders.OfType<WheelCollider>().GroupBy(BodyOf).Where(g => g.Key))
				Drive(wheels.Key, wheels.ToList(), dt);
			Triggers(colliders.OfType<BoxCollider>().ToList());
		}

		static void Drive(Rigidbody body, List<WheelCollider> wheels, float dt)
		{
			Transform t = body.transform;
			float v = Vector3.Dot(body.velocity, t.forward);
			v += wheels.Sum(w => w.motorTorque / w.radius) / body.mass * dt;
			float hold = wheels.Sum(w => Math.Abs(w.brakeTorque) / w.radius) / body.mass * dt;
			v = v > 0 ? Math.Max(0, v - hold) : Math.Min(0, v + hold);
			Vector3 e = t.eulerAngles;
			t.eulerAngles = new Vector3(0, e.y, e.z);
			WheelCollider steered = wheels.OrderByDescending(w => Math.Abs(w.steerAngle)).First();
			float wheelbase = wheels.Max(a => wheels.Max(b => (a.transform.position - b.transform.position).magnitude));
			if (wheelbase > 0)
			{
				double turn = v * Math.Tan(steered.steerAngle * Math.PI / 180) / wheelbase * dt * 180 / Math.PI;
				t.rotation = Quaternion.Euler(0, (float)turn, 0) * t.rotation;
			}
			body.velocity = t.forward * v;
			Vector3 move = body.velocity * dt;
			if (body.constraints == RigidbodyConstraints.FreezePositionZ) move.z = 0;
			t.position += move;
			foreach (WheelCollider w in wheels) w.rpm = v / (2 * (float)Math.PI * w.radius) * 60;
		}

		static void Triggers(List<BoxCollider> boxes)
		{
			Rigidbody[] bodies = boxes.Select(BodyOf).ToArray();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((bodies[i] || bodies[j]) && bodies[i] != bodies[j] && Overlap(boxes[i], boxes[j]))
						now.Add(Tuple.Create<Collider, Collider>(boxes[i], boxes[j]));
			foreach (var pair in touching.Where(p => p.Item1 && p.Item2 && !now.Contains(p)).ToList()) Tell(pair, "OnTriggerExit");
			foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Tell(pair, "OnTriggerEnter");
			touching = now;
		}

		static void Tell(Tuple<Collider, Collider> pair, string message)
		{
			Tell(pair.Item1, pair.Item2, message);
			Tell(pair.Item2, pair.Item1, message);
		}

		// To the behaviours on the collider's object and on the object of the body it is under.
		static void Tell(Collider self, Collider other, string message)
		{
			Rigidbody body = BodyOf(self);
			var targets = new List<GameObject> { self.gameObject };
			if (body && body.gameObject != self.gameObject) targets.Add(body.gameObject);
			foreach (GameObject g in targets)
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					if (b && b.enabled) Engine.Send(b, message, other);
		}

		// Boxes of size times scale about the position, turned with the object; one with no depth
		// in an axis overlaps nothing.
		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 ea = Vector3.Scale(a.size, a.transform.lossyScale) / 2, eb = Vector3.Scale(b.size, b.transform.lossyScale) / 2;
			if (ea.x * ea.y * ea.z == 0 || eb.x * eb.y * eb.z == 0) return false;
			Quaternion qa = a.transform.rotation, qb = b.transform.rotation;
			Vector3[] ua = { qa * new Vector3(1, 0, 0), qa * Vector3.up, qa * new Vector3(0, 0, 1) };
			Vector3[] ub = { qb * new Vector3(1, 0, 0), qb * Vector3.up, qb * new Vector3(0, 0, 1) };
			Vector3 d = b.transform.position - a.transform.position;
			var axes = new List<Vector3>(ua.Concat(ub));
			foreach (Vector3 x in ua) foreach (Vector3 y in ub) axes.Add(Vector3.Cross(x, y));
			foreach (Vector3 axis in axes)
			{
				if (axis.magnitude < 1e-5f) continue;
				float ra = Math.Abs(ea.x * Vector3.Dot(ua[0], axis)) + Math.Abs(ea.y * Vector3.Dot(ua[1], axis)) + Math.Abs(ea.z * Vector3.Dot(ua[2], axis));
				float rb = Math.Abs(eb.x * Vector3.Dot(ub[0], axis)) + Math.Abs(eb.y * Vector3.Dot(ub[1], axis)) + Math.Abs(eb.z * Vector3.Dot(ub[2], axis));
				if (Math.Abs(Vector3.Dot(d, axis)) > ra + rb) return false;
			}
			return true;
		}
	}
}
