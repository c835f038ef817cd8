/*
 * Flies a drone vehicle by adding forces to its rigidbody each physics step and moves its hanging
 * grab by changing a DistanceJoint2D distance. Input comes from the keyboard on every platform
 * except Android, where the touch buttons are read instead. DroneWithHookScript handles grabbing
 * and sets GrabIsCollidingPreventDistanceMovement to stop lowering. Start lowers speed and force
 * on some levels. On world 8 level 6, a hard hit from a Siipiratas-layer object destroys the drone
 * and disables input for all cars. Update redraws the wire every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class DroneScript : BaseCarScript
{
	public GameObject Grab;
	public bool Left;
	public bool Right;
	public bool Up;
	public bool Down;
	public bool GrabUp;
	public bool GrabDown;
	public bool Drop;
	public LineRenderer LRWire;
	public Transform WireStartPosition;
	public Transform WireEndPosition;
	public DistanceJoint2D DJ2D;
	public int WireDistance;
	public float HookMovementSpeed;
	public bool GrabIsCollidingPreventDistanceMovement;
	private float acc;
	public bool IsDestroyed;
	/// <summary>
	/// Layer index is looked up by its name once in Awake and compared in OnCollisionEnter2D.
	/// </summary>
	public int layerSiipiratas;
	public ParticleEmitter explosion;
	public PropelScript propelScript1;
	public PropelScript propelScript2;

	public override void Awake()
	{
		base.Awake();
		this.Id = 26;
		this.TopSpeed = 4.5f;
		// Force added per physics step for each held direction.
		this.acc = 115;
		this.CameraTarget = this.Car;
		this.HookMovementSpeed = 0.025f;
		this.WireDistance = 4;
		this.layerSiipiratas = LayerMask.NameToLayer("Siipiratas");
	}

	public virtual void Start()
	{
		if (this.LapTimeManager.WorldNumber == 7)
		{
			int levelNumber = this.LapTimeManager.LevelNumber;
			if (levelNumber == 5 || levelNumber == 7 || levelNumber == 12)
			{
				this.TopSpeed = 4;
				this.acc = 100;
			}
		}
		if (this.LapTimeManager.WorldNumber == 8)
		{
			if (this.LapTimeManager.LevelNumber == 2)
			{
				this.TopSpeed = 4;
				this.acc = 100;
			}
		}
	}

	public virtual void OnCollisionEnter2D(Collision2D other)
	{
		if (this.LapTimeManager.WorldNumber == 8 && this.LapTimeManager.LevelNumber == 6 && other.gameObject.layer == this.layerSiipiratas && !this.LapTimeManager.TouchManager.LevelCompleted)
		{
			// A squared relative speed above 5 means a speed above about 2.24. IsDestroyed makes
			// sure the explosion happens only once.
			if (!(other.relativeVelocity.sqrMagnitude <= 5f) && !this.IsDestroyed)
			{
				this.IsDestroyed = true;
				this.explosion.emit = true;
				this.transform.renderer.enabled = false;
				this.transform.collider2D.enabled = false;
				this.Grab.renderer.enabled = false;
				this.Grab.transform.collider2D.enabled = false;
				this.LRWire.enabled = false;
				this.DJ2D.enabled = false;
				this.propelScript1.gameObject.SetActive(false);
				this.propelScript2.gameObject.SetActive(false);
				// All cars lose input, so the drone's next FixedUpdate runs DisableAllMovements.
				this.LapTimeManager.SetAllCarInputEnablesFalse();
				this.LapTimeManager.ScriptForCamera.Shake();
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (this.InputEnabled)
		{
			if (Application.platform != RuntimePlatform.Android)
			{
				this.Left = Input.GetKey("left");
				this.Right = Input.GetKey("right");
				this.Up = Input.GetKey("up");
				this.Down = Input.GetKey("down");
				this.GrabUp = Input.GetKey("w");
				this.GrabDown = Input.GetKey("s");
				this.Drop = Input.GetKey("space");
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				this.Left = this.LapTimeManager.TouchManager.BtnLeftTouched;
				this.Right = this.LapTimeManager.TouchManager.BtnRightTouched;
				this.Up = this.LapTimeManager.TouchManager.BtnRightPanelUpTouched;
				this.Down = this.LapTimeManager.TouchManager.BtnRightPanelDownTouched;
				this.GrabUp = this.LapTimeManager.TouchManager.BtnLeftPanelUpTouched;
				this.GrabDown = this.LapTimeManager.TouchManager.BtnLeftPanelDownTouched;
				this.Drop = this.LapTimeManager.TouchManager.BtnGrabItemTouched;
			}
			if (this.Left)
			{
				// Force is added only while velocity on that axis is under 75% of TopSpeed, 3.375
				// at 4.5. One step's force can still push it slightly past that limit.
				if (!(this.rb.velocity.x <= -this.TopSpeed * 0.75f))
				{
					this.rb.AddForce(-Vector2.right * this.acc, ForceMode2D.Force);
				}
			}
			if (this.Right)
			{
				if (!(this.rb.velocity.x >= this.TopSpeed * 0.75f))
				{
					this.rb.AddForce(Vector2.right * this.acc, ForceMode2D.Force);
				}
			}
			if (!this.Left && !this.Right)
			{
				// Only the horizontal axis is braked; there is no matching step for vertical
				// movement.
				this.SlowDown(this.BrakeForce);
			}
			if (this.Up)
			{
				if (!(this.rb.velocity.y >= this.TopSpeed * 0.75f))
				{
					this.rb.AddForce(Vector2.up * this.acc, ForceMode2D.Force);
				}
			}
			if (this.Down)
			{
				if (!(this.rb.velocity.y <= -this.TopSpeed * 0.75f))
				{
					this.rb.AddForce(Vector2.up * -this.acc, ForceMode2D.Force);
				}
			}
			if (this.GrabUp)
			{
				// The hook moves between 0.5 and WireDistance at 0.025 per step, so the full range
				// of 4 takes 140 steps.
				if (!(this.DJ2D.distance <= 0.5f))
				{
					this.DJ2D.distance = this.DJ2D.distance - this.HookMovementSpeed;
				}
			}
			if (this.GrabDown)
			{
				// Lowering stops while the grab is touching something; raising does not.
				if (!this.GrabIsCollidingPreventDistanceMovement)
				{
					if (!(this.DJ2D.distance >= this.WireDistance))
					{
						this.DJ2D.distance = this.DJ2D.distance + this.HookMovementSpeed;
					}
				}
			}
		}
		else if (!this.InputEnabled)
		{
			this.DisableAllMovements();
		}
	}

	public virtual void Update()
	{
		Vector2 wireStart = this.WireStartPosition.position;
		Vector2 wireEnd = this.WireEndPosition.position;
		this.LRWire.SetPosition(0, wireStart);
		this.LRWire.SetPosition(1, wireEnd);
	}
}
