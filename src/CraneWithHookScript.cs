/*
 * Drives a crane vehicle. Each FixedUpdate reads the touch-button flags from
 * LapTimeManager.TouchManager, moves Arm3 sideways by setting the motor speed of its
 * SliderJoint2D, and raises or lowers the hook by changing the DistanceJoint2D distance. Awake
 * sets default speeds, and Start overrides them for a few world/level pairs, some of which ramp
 * speeds up step by step instead of applying them at once. The child grab script sets
 * GrabIsCollidingPreventDistanceMovement, which stops lowering while the grab touches something.
 * Update redraws the wire between two transforms every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class CraneWithHookScript : BaseCarScript
{
	public GameObject Arm3;
	public GameObject Grab;
	public bool Down;
	public bool Up;
	public bool Left;
	public bool Right;
	public bool Drop;
	public GameObject Item;
	public LineRenderer LRWire;
	public Transform WireStartPosition;
	public Transform WireEndPosition;
	public DistanceJoint2D DJ2D;
	/// <summary>
	/// Longest hook distance allowed when lowering; raising stops at 0.5.
	/// </summary>
	public int WireDistance;
	public float HookMovementSpeed;
	public bool GrabIsCollidingPreventDistanceMovement;
	public float HorizontalSpeed;
	private SliderJoint2D sliderArm3;
	/// <summary>
	/// Motor speed added per physics step on the ramped level; used together with
	/// hookMovementSpeedInc on ramped hook levels.
	/// </summary>
	private float horizontalSpeedInc;
	private float hookMovementSpeedInc;
	public float hookCurrentSpeed;
	/// <summary>
	/// These two flags detect the first step of a down or up press, so the hook ramp restarts from
	/// zero when the direction changes.
	/// </summary>
	private bool callThisOnlyOnce1;
	private bool callThisOnlyOnce2;
	public bool isGoingDown;
	public bool isGoingUp;

	public override void Awake()
	{
		base.Awake();
		this.Id = 3;
		this.HorizontalSpeed = 160;
		this.HookMovementSpeed = 0.06f;
		this.CameraTarget = this.Grab;
		this.sliderArm3 = (SliderJoint2D) this.Arm3.GetComponent(typeof(SliderJoint2D));
		this.horizontalSpeedInc = 4f;
		this.hookMovementSpeedInc = 0.0005f;
	}

	public virtual void Start()
	{
		this.WireDistance = 21;
		if (this.LapTimeManager.WorldNumber == 2)
		{
			if (this.LapTimeManager.LevelNumber == 12)
			{
				this.WireDistance = 16;
			}
		}
		else if (this.LapTimeManager.WorldNumber == 6)
		{
			if (this.LapTimeManager.LevelNumber == 12)
			{
				this.HorizontalSpeed = 130;
				this.HookMovementSpeed = 0.05f;
			}
		}
		else if (this.LapTimeManager.WorldNumber == 7)
		{
			if (this.LapTimeManager.LevelNumber == 9)
			{
				this.HorizontalSpeed = 130;
				this.HookMovementSpeed = 0.03f;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (this.InputEnabled)
		{
			this.Left = this.LapTimeManager.TouchManager.BtnLeftTouched;
			this.Right = this.LapTimeManager.TouchManager.BtnRightTouched;
			this.Down = this.LapTimeManager.TouchManager.BtnRightPanelDownTouched;
			this.Up = this.LapTimeManager.TouchManager.BtnRightPanelUpTouched;
			this.Drop = this.LapTimeManager.TouchManager.BtnGrabItemTouched;
			// JointMotor2D is a struct, so each change is made on a copy that is then assigned
			// back to the joint.
			JointMotor2D jointMotor;
			if (this.Left)
			{
				// On world 7 level 9 the speed ramps by 4 per step and stops once it reaches
				// HorizontalSpeed. The check comes before the add, so it can pass the limit: with
				// 130 it goes 128 then 132.
				if (this.LapTimeManager.WorldNumber == 7 && this.LapTimeManager.LevelNumber == 9)
				{
					if (!(this.sliderArm3.motor.motorSpeed >= this.HorizontalSpeed))
					{
						jointMotor = this.sliderArm3.motor;
						jointMotor.motorSpeed = jointMotor.motorSpeed + this.horizontalSpeedInc;
						this.sliderArm3.motor = jointMotor;
					}
				}
				else
				{
					jointMotor = this.sliderArm3.motor;
					jointMotor.motorSpeed = this.HorizontalSpeed;
					this.sliderArm3.motor = jointMotor;
				}
			}
			// Left drives the motor with a positive speed and right with a negative one; holding
			// both applies right last.
			if (this.Right)
			{
				if (this.LapTimeManager.WorldNumber == 7 && this.LapTimeManager.LevelNumber == 9)
				{
					if (!(this.sliderArm3.motor.motorSpeed <= -this.HorizontalSpeed))
					{
						jointMotor = this.sliderArm3.motor;
						jointMotor.motorSpeed = jointMotor.motorSpeed - this.horizontalSpeedInc;
						this.sliderArm3.motor = jointMotor;
					}
				}
				else
				{
					jointMotor = this.sliderArm3.motor;
					jointMotor.motorSpeed = -this.HorizontalSpeed;
					this.sliderArm3.motor = jointMotor;
				}
			}
			if (!this.Left && !this.Right)
			{
				if (this.LapTimeManager.WorldNumber == 7 && this.LapTimeManager.LevelNumber == 9)
				{
					// With no horizontal input the speed decays by 5% per step and snaps to 0 once
					// it is within 1. From 130 this takes about 95 steps.
					if (!(Mathf.Abs(this.sliderArm3.motor.motorSpeed) <= 1f))
					{
						jointMotor = this.sliderArm3.motor;
						jointMotor.motorSpeed = jointMotor.motorSpeed * 0.95f;
						this.sliderArm3.motor = jointMotor;
					}
					else
					{
						jointMotor = this.sliderArm3.motor;
						jointMotor.motorSpeed = 0;
						this.sliderArm3.motor = jointMotor;
					}
				}
				else
				{
					jointMotor = this.sliderArm3.motor;
					jointMotor.motorSpeed = 0;
					this.sliderArm3.motor = jointMotor;
				}
			}
			if (this.Up)
			{
				// Holding up and down together makes each branch reset the other's flag, so the
				// ramp restarts every step.
				if (!this.callThisOnlyOnce2)
				{
					this.callThisOnlyOnce1 = false;
					this.callThisOnlyOnce2 = true;
					this.isGoingUp = true;
					this.isGoingDown = false;
					this.hookCurrentSpeed = 0;
				}
				// On these levels raising speeds up by 0.0005 per step until it reaches
				// HookMovementSpeed. That is 60 steps at 0.03 on world 7 level 9, and 120 steps at
				// 0.06 on world 8 level 11.
				if (this.LapTimeManager.WorldNumber == 7 && this.LapTimeManager.LevelNumber == 9 || this.LapTimeManager.WorldNumber == 8 && this.LapTimeManager.LevelNumber == 11)
				{
					if (!(this.DJ2D.distance <= 0.5f))
					{
						if (!(this.hookCurrentSpeed >= this.HookMovementSpeed))
						{
							this.hookCurrentSpeed += this.hookMovementSpeedInc;
						}
						this.DJ2D.distance = this.DJ2D.distance - this.hookCurrentSpeed;
					}
				}
				else if (!(this.DJ2D.distance <= 0.5f))
				{
					this.DJ2D.distance = this.DJ2D.distance - this.HookMovementSpeed;
				}
			}
			if (this.Down)
			{
				if (!this.callThisOnlyOnce1)
				{
					this.callThisOnlyOnce1 = true;
					this.callThisOnlyOnce2 = false;
					this.isGoingUp = false;
					this.isGoingDown = true;
					this.hookCurrentSpeed = 0;
				}
				// Only lowering is blocked while the grab is colliding; raising still works.
				if (!this.GrabIsCollidingPreventDistanceMovement)
				{
					if (this.LapTimeManager.WorldNumber == 7 && this.LapTimeManager.LevelNumber == 9 || this.LapTimeManager.WorldNumber == 8 && this.LapTimeManager.LevelNumber == 11)
					{
						if (!(this.DJ2D.distance >= this.WireDistance))
						{
							// The lowering ramp may reach twice HookMovementSpeed, so the hook
							// drops faster than it rises.
							if (!(this.hookCurrentSpeed >= this.HookMovementSpeed * 2f))
							{
								this.hookCurrentSpeed += this.hookMovementSpeedInc;
							}
							this.DJ2D.distance = this.DJ2D.distance + this.hookCurrentSpeed;
						}
					}
					else if (!(this.DJ2D.distance >= this.WireDistance))
					{
						this.DJ2D.distance = this.DJ2D.distance + this.HookMovementSpeed;
					}
				}
			}
			if (!this.Up && !this.Down)
			{
				this.callThisOnlyOnce1 = false;
				this.callThisOnlyOnce2 = false;
				this.hookCurrentSpeed = 0;
			}
		}
		else if (!this.InputEnabled)
		{
			// Only the sideways motor is stopped; the hook distance keeps its current value.
			this.DisableAllMovements();
		}
	}

	public override void DisableAllMovements()
	{
		JointMotor2D jointMotor = this.sliderArm3.motor;
		jointMotor.motorSpeed = 0;
		this.sliderArm3.motor = jointMotor;
	}

	public virtual void Update()
	{
		Vector2 wireStart = this.WireStartPosition.position;
		Vector2 wireEnd = this.WireEndPosition.position;
		this.LRWire.SetPosition(0, wireStart);
		this.LRWire.SetPosition(1, wireEnd);
	}
}
