using System;
using UnityEngine;

/// <summary>
/// What every vehicle shares: its tuning, its body and wheels, whether it takes input, and the
/// drive, brake and handbrake steps its FixedUpdate calls.
/// </summary>
[Serializable]
public class BaseCarScript : MonoBehaviour
{
	public int Id;
	public float TopSpeed;
	public float Torque;
	public float BrakeForce;
	public bool InputEnabled;
	public bool HandbrakeIsOn;
	public bool ItemIsGrabbed;
	public GameObject Car;
	public GameObject CenterOfMass;
	public GameObject CameraTarget;
	public GameObject[] Wheels;
	[HideInInspector]
	public LapTimeManagerScript LapTimeManager;

	/// <summary>
	/// The car's body.
	/// </summary>
	public Rigidbody2D rb
	{
		get { return Car.rigidbody2D; }
	}

	public virtual void Awake()
	{
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void FixedUpdate()
	{
	}

	/// <summary>
	/// Reports an item corner in this car's checking trigger, under this car's Id.
	/// </summary>
	public virtual void OnTriggerStay2D(Collider2D other)
	{
		LapTimeManager.CheckIfCornerColliderSTAYsInsideCheckingCollider(other, Id);
	}

	public virtual void OnTriggerExit2D(Collider2D other)
	{
		LapTimeManager.CheckIfCornerColliderEXITsCheckingCollider(other);
	}

	/// <summary>
	/// Drives the wheels; wheels that the handbrake locked do not turn.
	/// </summary>
	public void AddTorqueToWheels(float torque)
	{
		foreach (GameObject wheel in Wheels)
		{
			wheel.rigidbody2D.AddTorque(torque);
		}
	}

	/// <summary>
	/// Damps the body's horizontal speed and the wheels' spin by brakeForce per second.
	/// </summary>
	public void SlowDown(float brakeForce)
	{
		float keep = 1 - brakeForce * Time.fixedDeltaTime;
		Vector2 velocity = rb.velocity;
		velocity.x = velocity.x * keep;
		rb.velocity = velocity;
		foreach (GameObject wheel in Wheels)
		{
			wheel.rigidbody2D.angularVelocity = wheel.rigidbody2D.angularVelocity * keep;
		}
	}

	/// <summary>
	/// The handbrake: locked wheels stop and do not turn.
	/// </summary>
	public void LockWheels(bool lockWheels)
	{
		foreach (GameObject wheel in Wheels)
		{
			wheel.rigidbody2D.fixedAngle = lockWheels;
			if (lockWheels)
			{
				wheel.rigidbody2D.angularVelocity = 0;
			}
		}
	}

	/// <summary>
	/// With input off the wheels are stopped.
	/// </summary>
	public virtual void DisableAllMovements()
	{
		foreach (GameObject wheel in Wheels)
		{
			wheel.rigidbody2D.angularVelocity = 0;
		}
	}
}
