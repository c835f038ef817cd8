/*
 * Drives a three-wheeled truck, Id 9. FixedUpdate maps the shared touch buttons to drive torque,
 * braking and a handbrake toggle. Update pins the rim sprites to the wheels and opens one-time
 * hint dialogs on listed levels. Trigger callbacks report corner overlaps to the lap time manager.
 * Awake fixes the tuning with no per-level changes, and Start only sets the center of mass.
 */
using UnityEngine;


public class LongTruckScript : BaseCarScript {
	
	public GameObject RimFrontWheel;
	public GameObject RimMiddleWheel;
	public GameObject RimRearWheel;
	
	public bool Left;
	public bool Right;
	public bool Handbrake;
	
	public int TouchIdCheckHandbrake;

	public override void Awake()
	{
		base.Awake();
	
		// The Id doubles as the index of this truck's button in the touch manager and as the value
		// written into item corner slots.
		Id = 9;
		TopSpeed = 9f; 		// original 9					   
		Torque = 100f; 		// original 100				         
		BrakeForce = 0.9f;
		CameraTarget = Car;
	}
	
	public override void Start()
	{
		// The center of mass comes from the CenterOfMass object's local position, so Car must
		// carry a Rigidbody2D.
		Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
	}

	public override void FixedUpdate()
	{	
		if(InputEnabled)
		{
			Left = LapTimeManager.TouchManager.BtnLeftTouched;
			Right = LapTimeManager.TouchManager.BtnRightTouched;
			Handbrake = LapTimeManager.TouchManager.BtnHandbrakeTouched;
			
			if(Handbrake)
			{
				// The stored touch id gates the toggle, so the same held touch cannot flip the
				// state again. A press with touch id 3 turns the handbrake on, and it stays on
				// until a touch with another id arrives.
				if(HandbrakeIsOn == false)
				{
					if(TouchIdCheckHandbrake != LapTimeManager.TouchManager.TouchIdHandbrake)
					{
						HandbrakeIsOn = true;
						LockWheels(true);
						// When overrideSprite is set, the Image draws it in place of sprite, so
						// the icon shown follows this field.
						LapTimeManager.TouchManager.BtnHandbrakeSourceImage.overrideSprite = LapTimeManager.TouchManager.TextureHandbrakeOn;
						TouchIdCheckHandbrake = LapTimeManager.TouchManager.TouchIdHandbrake;
					}
				}
				else if(HandbrakeIsOn == true)
				{
					if(TouchIdCheckHandbrake != LapTimeManager.TouchManager.TouchIdHandbrake)
					{
						HandbrakeIsOn = false;
						LockWheels(false);
						// Applies a torque of 1 right after unlocking, tiny beside the drive
						// Torque of 100.
						AddTorqueToWheels(1);
						LapTimeManager.TouchManager.BtnHandbrakeSourceImage.overrideSprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
						TouchIdCheckHandbrake = LapTimeManager.TouchManager.TouchIdHandbrake;
					}
				}
			}
			
			if(Left)
			{
				if(HandbrakeIsOn == false)
				{
					// Left pushes positive torque until velocity.x is at or below -TopSpeed. With
					// TopSpeed 9, a velocity of -9 stops the push, while -8.9 still gets the full
					// 100.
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
					// Steering clears the handbrake flag and icon and unlocks the wheels.
					HandbrakeIsOn = false;
					LockWheels(false);
					LapTimeManager.TouchManager.BtnHandbrakeSourceImage.overrideSprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
				}
			}
			if(Right)
			{
				if(HandbrakeIsOn == false)
				{
					// Right is the mirror of Left: negative torque until velocity.x reaches
					// TopSpeed.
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
					LapTimeManager.TouchManager.BtnHandbrakeSourceImage.overrideSprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
				}
			}
			// With no direction held, SlowDown applies BrakeForce 0.9 each physics step, even with
			// the handbrake on.
			if(!Left && !Right)
			{
				SlowDown(BrakeForce);
			}
		}
		else if(!InputEnabled)
		{
			// Called each physics step for as long as input stays disabled.
			DisableAllMovements();
		}
	}

	public override void DisableAllMovements()
	{
		base.DisableAllMovements();
	}

	public override void OnTriggerStay2D(Collider2D other)
	{
		// Corners overlapping this truck get Id 9 written into their item's slot.
		LapTimeManager.CheckIfCornerColliderSTAYsInsideCheckingCollider(other, Id);
	}
	
	public override void OnTriggerExit2D(Collider2D other)
	{
		// The exit clears the corner's slot to -1 for any car.
		LapTimeManager.CheckIfCornerColliderEXITsCheckingCollider(other);
	}

	public override void Update()
	{
		// Wheels needs at least three entries: index 0 front, 1 middle, 2 rear.
		RimFrontWheel.transform.position = Wheels[0].transform.position;
		RimMiddleWheel.transform.position = Wheels[1].transform.position;
		RimRearWheel.transform.position = Wheels[2].transform.position;
		
		// Hints depend on the saved world and level. Phase1 serves several levels, Phase2 serves
		// only world 1 level 8, and world 2 level 8 shows the crane text instead.
		if(LapTimeManager.WorldNumber == 1)
		{
			int level = LapTimeManager.LevelNumber;
			switch (level)
			{
			case 4:
				
				// Phase flags make each hint appear only once. The check also passes when the level
				// has no items.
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
				
			case 10:
				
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
		else if(LapTimeManager.WorldNumber == 2)
		{
			int level = LapTimeManager.LevelNumber;
			switch (level)
			{
			case 2:
				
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
					if(LapTimeManager.TouchManager.Phase1 == false)
					{ 
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck under the crane and move objects in their outlines.");
					}
				}
				break;
			}
		}
		else if(LapTimeManager.WorldNumber == 3)
		{
			
		}
		else if(LapTimeManager.WorldNumber == 4)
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
		else if(LapTimeManager.WorldNumber == 5)
		{
			
		}
		else if(LapTimeManager.WorldNumber == 7)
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
				
			case 9:
				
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
