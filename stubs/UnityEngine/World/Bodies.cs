// Stands in for UnityEngine.Rigidbody and CharacterController (moved plainly; contacts send trigger/collision messages).
namespace UnityEngine
{
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
	public enum CollisionDetectionMode { Discrete, Continuous, ContinuousDynamic }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public bool detectCollisions { get; set; } = true;
		public bool freezeRotation { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public RigidbodyInterpolation interpolation { get; set; }
		public CollisionDetectionMode collisionDetectionMode { get; set; }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			float dt = Time.fixedDeltaTime;
			switch (mode)
			{
				case ForceMode.Force: velocity += force / mass * dt; break;
				case ForceMode.Acceleration: velocity += force * dt; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				default: velocity += force; break;
			}
		}
		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z), mode); }
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { AddForce(transform.rotation * force, mode); }
		/// <summary>
		/// An empty body, so torque never changes angularVelocity here; in Unity it spins the body.
		/// </summary>
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { }
		/// <summary>
		/// upwardsModifier is ignored here, whereas Unity shifts the explosion point down by it so
		/// the push gains an upward tilt.
		/// </summary>
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			Vector3 d = transform.position - position;
			if (d.magnitude <= radius) AddForce(d.normalized * force * (1f - d.magnitude / radius), mode);
		}
		public void MovePosition(Vector3 p) { transform.position = p; }
		public void MoveRotation(Quaternion q) { transform.rotation = q; }
		public void Sleep() { velocity = Vector3.zero; }
		public void WakeUp() { }
		/// <summary>
		/// True only when velocity is exactly zero; Unity tracks sleep with its own energy
		/// threshold.
		/// </summary>
		public bool IsSleeping() => velocity == Vector3.zero;

		/// <summary>
		/// Integrates gravity, drag and velocity only: constraints, freezeRotation and angular
		/// velocity are not applied, and overlaps only send messages without pushing bodies apart,
		/// unlike Unity's solver.
		/// </summary>
		protected internal override void EngineUpdate(float dt)
		{
			if (!isKinematic)
			{
				if (useGravity) velocity += Physics.gravity * dt;
				if (drag > 0) velocity *= Mathf.Clamp01(1f - drag * dt);
				transform.position += velocity * dt;
			}
			if (detectCollisions) Physics.Contacts(gameObject);
		}
	}

	public struct ControllerColliderHit
	{
		public Collider collider;
		public Vector3 point, normal, moveDirection;
		public float moveLength;
		public CharacterController controller;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	// A capsule collider moved by Move: no sideways blocking; it stands on the colliders under it.
	public class CharacterController : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public float slopeLimit { get; set; } = 45f;
		public float stepOffset { get; set; } = 0.3f;
		public float skinWidth { get; set; } = 0.08f;
		public bool detectCollisions { get; set; } = true;
		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }
		public CollisionFlags collisionFlags { get; private set; }
		float fall;
		internal override void Shape() { Capsule(center, radius, height, 1); }

		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			transform.position = start + motion;
			isGrounded = false;
			collisionFlags = CollisionFlags.None;
			Shape();
			float foot = Mathf.Min(a.y, b.y) - r;
			Vector3 mid = (a + b) * 0.5f;
			float reach = mid.y - foot + (motion.y <= 0 ? stepOffset : 0f);
			RaycastHit best = new RaycastHit();
			bool found = false;
			foreach (Collider c in Physics.Colliders(Physics.AllLayers))
			{
				if (c.isTrigger || c.gameObject == gameObject) continue;
				if (c.Cast(mid, Vector3.down, 0, out float t, out Vector3 n) && t <= reach && (!found || t < best.distance))
				{
					best = new RaycastHit { point = mid + Vector3.down * t, normal = n, distance = t, collider = c };
					found = true;
				}
			}
			if (found && best.point.y >= foot - skinWidth)
			{
				transform.position += new Vector3(0, best.point.y - foot, 0);
				isGrounded = true;
				collisionFlags = CollisionFlags.Below;
				gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = best.collider, point = best.point, normal = best.normal, moveDirection = motion.normalized, moveLength = motion.magnitude, controller = this }, SendMessageOptions.DontRequireReceiver);
			}
			float dt = Time.deltaTime;
			velocity = dt > 0 ? (transform.position - start) / dt : Vector3.zero;
			if (detectCollisions) Physics.Contacts(gameObject);
			return collisionFlags;
		}

		public bool SimpleMove(Vector3 speed)
		{
			float dt = Time.deltaTime;
			fall = isGrounded ? 0f : fall + Physics.gravity.y * dt;
			Move(new Vector3(speed.x, fall, speed.z) * dt);
			return isGrounded;
		}
	}
}
