// Stand-in for the Unity engine (UnityEngine): 2D bodies, colliders, joints and collisions.
// No solver: bodies and joints hold their values, forces change velocities, and the host makes
// contacts and sets joint angles and translations as a solver would.
namespace UnityEngine
{
	public enum ForceMode2D
	{
		Force
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public Vector2 centerOfMass;
		public float mass = 1;
		public bool fixedAngle;

		public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
		{
			velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}

		/// <summary>A body whose angle is fixed does not turn.</summary>
		public void AddTorque(float torque)
		{
			if (!fixedAngle)
				angularVelocity += torque * Time.fixedDeltaTime / mass;
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public struct ContactPoint2D
	{
		public Vector2 point;
		/// <summary>The other object's collider.</summary>
		public Collider2D collider;
		/// <summary>This object's own collider.</summary>
		public Collider2D otherCollider;
	}

	public class Collision2D
	{
		public GameObject gameObject;
		public Vector2 relativeVelocity;
		public ContactPoint2D[] contacts = new ContactPoint2D[0];
	}

	public class Collision
	{
	}

	public struct JointMotor2D
	{
		public float motorSpeed;
	}

	public struct JointAngleLimits2D
	{
		public float min;
		public float max;
	}

	public struct JointTranslationLimits2D
	{
		public float min;
		public float max;
	}

	public class Joint2D : Behaviour
	{
		public Rigidbody2D connectedBody;
	}

	public class AnchoredJoint2D : Joint2D
	{
		public Vector2 anchor;
		public Vector2 connectedAnchor;
	}

	public class HingeJoint2D : AnchoredJoint2D
	{
		public bool useMotor;
		public JointMotor2D motor;
		public JointAngleLimits2D limits;
		/// <summary>Set by the host, as a solver would.</summary>
		public float jointAngle;
	}

	public class SliderJoint2D : AnchoredJoint2D
	{
		public bool useMotor;
		public JointMotor2D motor;
		public JointTranslationLimits2D limits;
		/// <summary>Set by the host, as a solver would.</summary>
		public float jointTranslation;
	}

	public class DistanceJoint2D : AnchoredJoint2D
	{
		public float distance = 1;
	}
}
