// Stand-in for the Unity engine's physics: gravity on a ground plane at y = 0, sphere colliders, contacts, rays and agents.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Physics
	{
		const float Gravity = 9.81f;
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().ToList();

		/// <summary>The nearest collider along the ray, past those that hold its origin.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float nearest = float.MaxValue;
			foreach (var collider in Colliders())
			{
				var toCentre = collider.transform.position - origin;
				float along = Vector3.Dot(toCentre, direction), rr = collider.radius * collider.radius;
				float miss = Vector3.Dot(toCentre, toCentre) - along * along;
				if (Vector3.Dot(toCentre, toCentre) <= rr || along < 0 || miss > rr)
					continue;
				float distance = along - Mathf.Sqrt(rr - miss);
				if (distance < nearest)
					(nearest, hitInfo.transform) = (distance, collider.transform);
			}
			return hitInfo.transform != null;
		}

		internal static void Simulate()
		{
			float dt = Time.deltaTime;
			foreach (var g in Engine.objects.Where(g => g.activeInHierarchy))
			{
				var body = g.GetComponent<Rigidbody>();
				if (body != null && !body.isKinematic)
				{
					body.velocity.y -= Gravity * dt;
					var p = g.transform.position + body.velocity * dt;
					// Unity has no built-in ground; here a body that would fall below y = 0 is set
					// on it with its velocity zeroed.
					if (p.y < 0)
						(p.y, body.velocity) = (0, Vector3.zero);
					g.transform.position = p;
				}
				var agent = g.GetComponent<NavMeshAgent>();
				if (agent != null)
					g.transform.position = Vector3.MoveTowards(g.transform.position, agent.destination, agent.speed * dt);
			}
			var colliders = Colliders();
			var touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					var (a, b) = (colliders[i], colliders[j]);
					// Any Rigidbody, kinematic or not, lets a pair report. Only Enter messages are
					// sent, once per new contact, and bodies pass through each other. Unity also
					// sends Stay and Exit and pushes bodies apart.
					if (a.gameObject == b.gameObject || a.GetComponent<Rigidbody>() == null && b.GetComponent<Rigidbody>() == null
						|| Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						continue;
					touching.Add((a, b));
					if (contacts.Contains((a, b)))
						continue;
					if (a.isTrigger || b.isTrigger)
					{
						Engine.Send(a.gameObject, "OnTriggerEnter", b);
						Engine.Send(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Engine.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
						Engine.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			contacts = touching;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Collision
	{
		public Collider collider;
	}

	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		/// <summary>Moves by motion and stops on the ground.</summary>
		public void Move(Vector3 motion)
		{
			var p = transform.position + motion;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			transform.position = p;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		/// <summary>A force for one physics step of 0.02 s on a mass of 1.</summary>
		public void AddForce(Vector3 force) => velocity = velocity + force * (float)Engine.Step;
	}

	/// <summary>Walks its object straight toward destination at speed.</summary>
	public class NavMeshAgent : Component
	{
		public Vector3 destination;
		public float speed;
	}
}
