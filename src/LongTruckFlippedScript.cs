/*
 * Drives a three-wheeled truck, Id 22, from the shared touch buttons. FixedUpdate turns button
 * state into wheel torque, braking or a toggled handbrake. Update keeps the rim sprites on the
 * wheels and shows one-time goal hints on certain levels. The trigger callbacks pass item-corner
 * overlaps to the lap time manager. Awake sets the default tuning, and Start overrides it for
 * world 7 level 4 and world 9 level 10, reading the world and level the manager loaded in its own
 * Awake.
 */
using UnityEngine;


public class LongTruckFlippedScript : BaseCarScript {
	
	public GameObject RimFrontWheel;
	public GameObject RimMiddleWheel;
	public GameObject RimRearWheel;
	
	public bool Left;
	public bool Right;
	public bool Handbrake;
	
	public int TouchIdCheck;

	public override void Awake()
	{
		base.Awake();
	
		// The Id indexes this truck's button in the touch manager and is the value it writes into
		// item corner slots.
		Id = 22;
		TopSpeed = 9f;						// original 9, level 7-4 - 8, 9-10 - 8    
		Torque = 100f;						// original 100, level 7-4 - 80, 9-10 - 115
		BrakeForce = 0.9f;
		CameraTarget = Car;
	}
	
	
	public override void Start()
	{
		Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
		
		if(LapTimeManager.WorldNumber == 7)			// SPECIAL SETTINGS FOR WORLD -- new
		{
			int level = LapTimeManager.LevelNumber;
			switch (level)
			{
			case 4:    
				TopSpeed = 8;
				Torque = 80;
				break;
			}
		}
		else if(LapTimeManager.WorldNumber == 9)	// SPECIAL SETTINGS FOR WORLD -- new
		{
			int level = LapTimeManager.LevelNumber;
			switch (level)
			{
			case 10:    
				TopSpeed = 8;
				Torque = 115;
				break;
			}
		}
		
	}
	
	public override void FixedUpdate()
	{
		if(InputEnabled)
		{
			Left = LapTimeManager.TouchManager.BtnLeftTouched;
			Right = LapTimeManager.TouchManager.BtnRightTouched;
			Handbrake = LapTimeManager.TouchManager.BtnHandbrakeTouched;
			
			// A toggle happens only when the handbrake touch id differs from the one stored at the
			// last toggle. A held press therefore flips the state once rather than every physics
			// step, and a fresh press with a new id flips it again.
			if(Handbrake)
			{
				if(HandbrakeIsOn == false)
				{
					if(TouchIdCheck != LapTimeManager.TouchManager.TouchIdHandbrake)
					{
						HandbrakeIsOn = true;
						LockWheels(true);
						LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOn;
						TouchIdCheck = LapTimeManager.TouchManager.TouchIdHandbrake;
					}
				}
				else if(HandbrakeIsOn == true)
				{
					if(TouchIdCheck != LapTimeManager.TouchManager.TouchIdHandbrake)
					{
						HandbrakeIsOn = false;
						LockWheels(false);
						// Applies a torque of 1 right after unlocking, small next to the default
						// drive torque of 100.
						AddTorqueToWheels(1);
						LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
						TouchIdCheck = LapTimeManager.TouchManager.TouchIdHandbrake;
					}
				}
			}
			
			if(Left)
			{
				if(HandbrakeIsOn == false)
				{
					// Left adds positive torque until velocity.x reaches -TopSpeed: with TopSpeed
					// 9, no torque is added at -9.5, and the full Torque is added at -8.
					if(rb.velocity.x <= -TopSpeed)
					{
					}
					else
					{
						AddTorqueToWheels(Torque);
					}
				}
				else if(HandbrakeIsOn == true)
				{
					// Steering releases the handbrake flag and icon and unlocks the wheels.
					HandbrakeIsOn = false;
					LockWheels(false);
					LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
				}
			}
			if(Right)
			{
				if(HandbrakeIsOn == false)
				{
					// Mirror of Left: negative torque until velocity.x reaches +TopSpeed.
					if(rb.velocity.x >= TopSpeed)
					{
					}
					else
					{
						AddTorqueToWheels(-Torque);
					}
				}
				else if(HandbrakeIsOn == true)
				{
					HandbrakeIsOn = false;
					LockWheels(false);
					LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
				}
			}
			// With no direction held, SlowDown brakes by BrakeForce each physics step, including
			// while the handbrake is on.
			if(!Left && !Right)
			{
				SlowDown(BrakeForce);
			}
		}
		else if(!InputEnabled)
		{
			// Runs every physics step while input is off, for instance after the manager's
			// SetAllCarInputEnablesFalse.
			DisableAllMovements();
		}
	}

	public override void DisableAllMovements()
	{
		base.DisableAllMovements();
	}

	public override void OnTriggerStay2D(Collider2D other)
	{
		// Every overlap reports this truck's Id, so the manager marks matching item corners as
		// inside it.
		LapTimeManager.CheckIfCornerColliderSTAYsInsideCheckingCollider(other, Id);
	}
	
	public override void OnTriggerExit2D(Collider2D other)
	{
		LapTimeManager.CheckIfCornerColliderEXITsCheckingCollider(other);
	}

	public override void Update()
	{
		// Wheels must hold at least three entries: front, middle and rear, in that order.
		RimFrontWheel.transform.position = Wheels[0].transform.position;
		RimMiddleWheel.transform.position = Wheels[1].transform.position;
		RimRearWheel.transform.position = Wheels[2].transform.position;
		
		
		// Phase1 and Phase2 live on the touch manager, so a hint already shown stays suppressed
		// while its flag remains set.
		if(LapTimeManager.WorldNumber == 1)
		{
			int level = LapTimeManager.LevelNumber;
			switch (level)
			{
			case 4:
				
				// Shows the hint only once per level, because the Phase flag stays set after the
				// first time. It also fires when the level has no items.
				if(LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id))
				{
					if(LapTimeManager.TouchManager.Phase1 == false)
					{ 
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
					}
				}
				break;
				
			case 8:
				
				if(LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id))
				{
					if(LapTimeManager.TouchManager.Phase2 == false)
					{ 
						LapTimeManager.TouchManager.Phase2 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
					}
				}
				break;
			}
		}
		else if(LapTimeManager.WorldNumber == 2)
		{
			int level = LapTimeManager.LevelNumber;
			switch (level)
			{
			case 5:
				
				if(LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id))
				{
					if(LapTimeManager.TouchManager.Phase1 == false)
					{ 
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
					}
				}
				break;
			}
		}
		else if(LapTimeManager.WorldNumber == 3)
		{
			int level = LapTimeManager.LevelNumber;
			switch (level)
			{
			case 7:
				
				if(LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id))
				{
					if(LapTimeManager.TouchManager.Phase1 == false)
					{ 
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
					}
				}
				break;
			}
		}
		else if(LapTimeManager.WorldNumber == 4)		
		{
			
		}
		else if(LapTimeManager.WorldNumber == 5)
		{
			int level = LapTimeManager.LevelNumber;
			switch (level)
			{
			case 5:
				
				if(LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id))
				{
					if(LapTimeManager.TouchManager.Phase1 == false)
					{ 
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
					}
				}
				break;
			}
		}
		else if(LapTimeManager.WorldNumber == 7)
		{
			int level = LapTimeManager.LevelNumber;
			switch (level)
			{
			case 4:
				
				if(LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id))
				{
					if(LapTimeManager.TouchManager.Phase1 == false)
					{ 
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
					}
				}
				break;
			}
		}
	}
}
