/*
 * Drives a mirrored excavator with two arm joints and a grab joint, all from on-screen touch
 * buttons. Awake sets default speed, torque and motor speeds and caches the three HingeJoint2D
 * components. Start, which Unity runs after Awake, places the centre of mass and replaces some of
 * those defaults for particular world and level numbers. Each FixedUpdate with input enabled
 * copies the touch state into the public flags, toggles the handbrake, applies wheel torque or
 * braking, then sets each joint motor from its up/down pair. With input disabled the step instead
 * calls DisableAllMovements, which stops all three motors after the base version runs.
 */
using UnityEngine;

[System.Serializable]
public class ExcavatorWithGrabFlippedScript : BaseCarScript 
{
		public GameObject Arm1;
		public GameObject Arm2;
		public GameObject Grab;
		public GameObject RimFrontWheel;
		public GameObject RimRearWheel;
		/// <summary>
		/// These flags are overwritten from the touch manager at the start of every enabled
		/// FixedUpdate, so a value set elsewhere lasts only until the next physics step.
		/// </summary>
		public bool Left;
		public bool Right;
		public bool Arm1Up;
		public bool Arm1Down;
		public bool Arm2Up;
		public bool Arm2Down;
		public bool GrabUp;
		public bool GrabDown;
		public bool Handbrake;
		/// <summary>
		/// Holds the handbrake touch id seen at the last toggle; while the touch manager keeps
		/// reporting that same id, the brake is not toggled again, so holding one touch flips it
		/// only once.
		/// </summary>
		public int TouchIdCheck;
		public float SpeedArm1;
		public float SpeedArm2 ;
		public float SpeedGrab ;
	
		/// <summary>
		/// Filled in Awake from Arm1, Arm2 and Grab; each of those objects must carry a
		/// HingeJoint2D, since FixedUpdate and DisableAllMovements use these fields with no null
		/// check.
		/// </summary>
		private HingeJoint2D             hingeArm1;
		private HingeJoint2D             hingeArm2;
		private HingeJoint2D             hingeGrab;

	public ExcavatorWithGrabFlippedScript() {}

	public override void  Awake ()
		{
				base.Awake ();
				this.Id = 17;
				this.TopSpeed = 6.0f;
				this.Torque = 100.0f;
				this.BrakeForce = 0.75f;
				this.SpeedArm1 = 15f;
				this.SpeedArm2 = 20f;
				this.SpeedGrab = 40f;
				this.CameraTarget = Car;
				hingeArm1 = Arm1.GetComponent(typeof(HingeJoint2D)) as HingeJoint2D;
				hingeArm2 = Arm2.GetComponent(typeof(HingeJoint2D)) as HingeJoint2D;
				hingeGrab = Grab.GetComponent(typeof(HingeJoint2D)) as HingeJoint2D;
		}

	public override void  Start ()
		{
				// The marker's localPosition is written as the body's local-space centre of mass,
				// so it lines up only when CenterOfMass sits directly under Car.
				this.Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
				
				
				// Only the listed world/level pairs change values; any other level keeps the Awake
				// defaults. For example, World 9 Level 11 lowers Torque from 100 to 50 while
				// TopSpeed stays 6.
				if (LapTimeManager.WorldNumber == 4) {
					switch (LapTimeManager.LevelNumber) {
					//World 4
					//World 4 Level 10
					case 10:
						Torque = 80f;
						SpeedArm1 = 10;
						SpeedArm2 = 15;
						SpeedGrab = 35;
						break;
					}
				} else if (LapTimeManager.WorldNumber == 5) {
					switch (LapTimeManager.LevelNumber) {
					//World 5
					//World 5 Level 6
					case 6:
						Torque = 80f;
						SpeedArm1 = 10;
						SpeedArm2 = 15;
						SpeedGrab = 35;
						break;
					}
				} else if (LapTimeManager.WorldNumber == 7) {
					switch (LapTimeManager.LevelNumber) {
						//World 7
						//World 7 Level 11
					case 11:
						Torque = 80f;
						SpeedArm1 = 12;
						SpeedArm2 = 17;
						SpeedGrab = 37;
						break;
						
					}
				} else if (LapTimeManager.WorldNumber == 9) {
					switch (LapTimeManager.LevelNumber) {
						//World 9
						//World 9 Level 3
					case 3:
						Torque = 70f;
						SpeedArm1 = 10;
						SpeedArm2 = 15;
						SpeedGrab = 35;
						break;
						//World 9 Level 11
					case 11:
						Torque = 50f;
						SpeedArm1 = 10;
						SpeedArm2 = 15;
						SpeedGrab = 35;
						break;
					}
				}
				
			
		}

	public override void  FixedUpdate ()
		{
				if (InputEnabled) {
						//Get Touch/User Input
						Left = LapTimeManager.TouchManager.BtnLeftTouched;
						Right = LapTimeManager.TouchManager.BtnRightTouched;
						
						Arm1Up = LapTimeManager.TouchManager.BtnLeftPanelUpTouched;
						Arm1Down = LapTimeManager.TouchManager.BtnLeftPanelDownTouched;
						
						Arm2Up = LapTimeManager.TouchManager.BtnCircleUpTouched;
						Arm2Down = LapTimeManager.TouchManager.BtnCircleDownTouched;
						
						GrabUp = LapTimeManager.TouchManager.BtnCircleRightTouched;
						GrabDown = LapTimeManager.TouchManager.BtnCircleLeftTouched;
						
						Handbrake = LapTimeManager.TouchManager.BtnHandbrakeTouched;
						// The brake toggles on a new touch id, not on every step the button reads
						// pressed: a touch with id different from TouchIdCheck turns it on and
						// locks the wheels. A later touch with yet another id turns it off,
						// unlocks the wheels and applies a torque of 1.
						if (Handbrake) {
								if (HandbrakeIsOn == false) {
										//1st switch, 1st button pressed
										if (TouchIdCheck != LapTimeManager.TouchManager.TouchIdHandbrake) {
												HandbrakeIsOn = true;
												LockWheels (true);
												LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOn;
												TouchIdCheck = LapTimeManager.TouchManager.TouchIdHandbrake;
										}
								} else if (HandbrakeIsOn == true) {
										if (TouchIdCheck != LapTimeManager.TouchManager.TouchIdHandbrake) {
												//Back to 1st position
												HandbrakeIsOn = false;
												LockWheels (false);
												AddTorqueToWheels (1);
												LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
												TouchIdCheck = LapTimeManager.TouchManager.TouchIdHandbrake;
										}
								}
						}
						
						//Drive Equipment
						if (Left) {
								if (HandbrakeIsOn == false) {
										// Torque is added only while horizontal velocity is above
										// -TopSpeed. With TopSpeed 6, a body moving at -5.9 still
										// gets Torque and one at -6.1 gets none, which caps speed
										// in this direction.
										if (rb.velocity.x > -TopSpeed) {
												AddTorqueToWheels (Torque);         
										}
								} else if (HandbrakeIsOn == true) {
										// Driving while braked clears the flag and sprite and
										// unlocks the wheels; torque is applied from the next step.
										HandbrakeIsOn = false;
										LockWheels (false);
										LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
								}
						}
            
						if (Right) {
								if (HandbrakeIsOn == false) {
										if (rb.velocity.x < TopSpeed) {
												AddTorqueToWheels (-Torque);       
										}
								} else if (HandbrakeIsOn == true) {
										HandbrakeIsOn = false;
										LockWheels (false);
										LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
								}
						}
            
						// If Left and Right are both held, both torque calls run in the same step
						// with opposite signs and SlowDown is skipped.
						if (Left == false && Right == false) {
								//Slow down when no buttons are pressed
								SlowDown (BrakeForce);
						}
				

						// JointMotor2D is a struct, so the motor is copied out, changed and
						// assigned back; editing the copy alone would not reach the joint. If Up
						// and Down are both held, the Down block runs last and wins, e.g.
						// SpeedArm1 15 leaves -15.
						if (Arm1Up) {
								float motorSpeed = SpeedArm1;
								JointMotor2D motor = hingeArm1.motor;
								motor.motorSpeed = motorSpeed;
								hingeArm1.motor = motor;
						}
            		
						if (Arm1Down) {
								float motorSpeed = -SpeedArm1;
								JointMotor2D motor = hingeArm1.motor;
								motor.motorSpeed = motorSpeed;
								hingeArm1.motor = motor;
						}
            
						// With neither button held the speed is set to 0 every step, so the joint
						// does not keep driving at its last speed.
						if (Arm1Up == false && Arm1Down == false) {
								int motorSpeed = 0;
								JointMotor2D motor = hingeArm1.motor;
								motor.motorSpeed = motorSpeed;
								hingeArm1.motor = motor;
						}
            
						if (Arm2Up) {
								float motorSpeed = SpeedArm2;
								JointMotor2D motor = hingeArm2.motor;
								motor.motorSpeed = motorSpeed;
								hingeArm2.motor = motor;
						}
            
						if (Arm2Down) {
								float motorSpeed = -SpeedArm2;
								JointMotor2D motor = hingeArm2.motor;
								motor.motorSpeed = motorSpeed;
								hingeArm2.motor = motor;
						}
            
						if (Arm2Up == false && Arm2Down == false) {
								int motorSpeed = 0;
								JointMotor2D motor = hingeArm2.motor;
								motor.motorSpeed = motorSpeed;
								hingeArm2.motor = motor;
						}
            
						// Unlike the arms in this class, the grab maps Up to -SpeedGrab and Down
						// to +SpeedGrab.
						if (GrabUp) {
								float motorSpeed = -SpeedGrab;
								JointMotor2D motor = hingeGrab.motor;
								motor.motorSpeed = motorSpeed;
								hingeGrab.motor = motor;
						}
            
						if (GrabDown) {
								float motorSpeed = SpeedGrab;
								JointMotor2D motor = hingeGrab.motor;
								motor.motorSpeed = motorSpeed;
								hingeGrab.motor = motor;
						}
            
						if (GrabUp == false && GrabDown == false) {
								int motorSpeed = 0;
								JointMotor2D motor = hingeGrab.motor;
								motor.motorSpeed = motorSpeed;
								hingeGrab.motor = motor;
						}
        
				} else if (InputEnabled == false) {
						DisableAllMovements ();
				}
		}

    /// <summary>
    /// Runs the base version first, then sets all three motor speeds to 0, the same values
    /// FixedUpdate writes when no arm or grab button is held.
    /// </summary>
    public override void DisableAllMovements() 
    {
        base.DisableAllMovements();
        int motorSpeed = 0;
        JointMotor2D motor = hingeArm1.motor;
        motor.motorSpeed = motorSpeed;
        hingeArm1.motor = motor;

        motorSpeed = 0;
        motor = hingeArm2.motor;
        motor.motorSpeed = motorSpeed;
        hingeArm2.motor = motor;

        motorSpeed = 0;
        motor = hingeGrab.motor;
        motor.motorSpeed = motorSpeed;
        hingeGrab.motor = motor;
    }
}
