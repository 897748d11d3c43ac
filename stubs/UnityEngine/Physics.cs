// Stand-in for Unity's physics types (Rigidbody, Collider, SphereCollider, Collision, Physics,
// RaycastHit), written for this project. The plain step itself is in Engine.cs.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public CollisionDetectionMode collisionDetectionMode;
		internal float mass = 1;
		internal float drag;
		internal bool isKinematic;
		internal bool useGravity = true;
		internal Vector3 force;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public void AddForce(Vector3 force) { this.force = this.force + force; }
	}

	/// <summary>A box collider unless it is a SphereCollider: centre and size in local space.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		internal Vector3 center;
		internal Vector3 size = new Vector3(1, 1, 1);

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = (Rigidbody)t.GetComponent(typeof(Rigidbody));
					if (body) return body;
				}
				return null;
			}
		}

		internal virtual void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 ext = new Vector3(0, 0, 0);
			foreach (Vector3 axis in new[] { transform.right * size.x, transform.up * size.y, transform.forward * size.z })
				ext = ext + new Vector3(Mathf.Abs(axis.x), Mathf.Abs(axis.y), Mathf.Abs(axis.z)) * 0.5f;
			min = c - ext;
			max = c + ext;
		}

		internal virtual float RestHeight { get { return size.y * 0.5f - center.y; } }
	}

	public class SphereCollider : Collider
	{
		internal float radius = 0.5f;

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 r = new Vector3(radius, radius, radius);
			min = c - r;
			max = c + r;
		}

		internal override float RestHeight { get { return radius - center.y; } }
	}

	public class Collision
	{
		public Vector3 relativeVelocity { get; internal set; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>Collisions have no response here, so there is nothing to ignore.</summary>
		public static void IgnoreCollision(Collider collider1, Collider collider2) { }

		/// <summary>Hits only the flat ground at y = 0.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			direction.Normalize();
			if (direction.y >= 0 || origin.y < 0) return false;
			float distance = -origin.y / direction.y;
			if (distance > maxDistance) return false;
			hitInfo.point = origin + direction * distance;
			return true;
		}
	}
}
