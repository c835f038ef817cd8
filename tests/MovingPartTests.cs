/*
 * Checks the scene parts that move on their own each frame: sliding lifts, bridges and roads, a
 * button that drives a bridge and barrier, a latching trailer door, wrapping bumps, drifting
 * clouds, followers, propeller frames and arrow animators. Each test adds the part with its joint
 * or transforms, starts the scene, then sets a joint value or position and runs frames. Speeds
 * that depend on the level are tested by setting world and level first. Expected movement is a
 * per-second rate times the 0.02 frame step.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Lifts, sliding bridges and roads, the button with its bridge and barrier, the trailer's back
/// door, moving bumps, clouds, followers, propellers and arrows.
/// </summary>
public class MovingPartTests
{
	private static SliderJoint2D Slider(Component part)
	{
		SliderJoint2D slider = part.gameObject.AddComponent<SliderJoint2D>();
		// Every slider gets limits 0 to 5, so 4.95 and 0.05 lie 0.05 inside each end.
		slider.limits = new JointTranslationLimits2D { min = 0, max = 5 };
		return slider;
	}

	[Fact]
	public void BridgeLift_ReversesItsMotorNearEachLimit()
	{
		Host.Reset();
		SliderJoint2D slider = Slider(Scene.Add<BridgeLiftScript>("BridgeLift"));
		Host.StartScene();

		slider.jointTranslation = 4.95f;
		Host.Frame();
		// Near the top the motor turns to -30, stays at -30 halfway at 2, and turns to +30 near
		// the bottom.
		Assert.Equal(-30f, slider.motor.motorSpeed);
		slider.jointTranslation = 2;
		Host.Frame();
		Assert.Equal(-30f, slider.motor.motorSpeed);
		slider.jointTranslation = 0.05f;
		Host.Frame();
		Assert.Equal(30f, slider.motor.motorSpeed);
	}

	[Fact]
	public void BridgeSliding_ReversesAtItsLevelsSpeed()
	{
		Scene.Level(5, 11);
		Scene.Car<TruckScript>();
		SliderJoint2D slider = Slider(Scene.Add<BridgeSlidingScript>("BridgeSliding"));
		Host.StartScene();

		slider.jointTranslation = 4.95f;
		Host.Frame();
		// Level 5-11 sets this bridge's speed to 75.
		Assert.Equal(-75f, slider.motor.motorSpeed);
		slider.jointTranslation = 0.05f;
		Host.Frame();
		Assert.Equal(75f, slider.motor.motorSpeed);
	}

	[Fact]
	public void SlidingBumpyRoad_StartsAtItsLevelsSpeed_AndReversesNearTheLimit()
	{
		Scene.Level(9, 4);
		Scene.Car<TruckScript>();
		SliderJoint2D slider = Slider(Scene.Add<SlidingBumpyRoadScript>("SlidingBumpyRoad"));
		Host.StartScene();

		// Level 9-4 sets the road's speed to 130, and the motor already runs at that speed right
		// after start.
		Assert.Equal(130f, slider.motor.motorSpeed);
		slider.jointTranslation = 4.95f;
		Host.Frame();
		Assert.Equal(-130f, slider.motor.motorSpeed);
	}

	[Fact]
	public void PressedButton_StartsTheBridgeMotor_AndSinksTheBarrierTo3Point2()
	{
		Host.Reset();
		buttonScript button = Scene.Add<buttonScript>("Button");
		button.slider = Slider(button);
		bridgeScript bridge = Scene.Add<bridgeScript>("Bridge");
		bridge.slider = Slider(bridge);
		bridge.triggerScript = button;
		W8L5BarrierScript barrier = Scene.Add<W8L5BarrierScript>("Barrier");
		barrier.triggerScript = button;
		barrier.barrier = barrier.transform;
		Host.StartScene();

		Host.Frame();
		Assert.False(bridge.slider.useMotor);
		Assert.Equal(0f, barrier.barrier.localPosition.y);
		button.slider.jointTranslation = 4.95f;
		Host.Frame();
		Assert.True(bridge.slider.useMotor);
		// Once the button is pushed in, the bridge motor starts and the barrier drops by 0.02 in
		// one frame.
		Assert.Equal(-0.02f, barrier.barrier.localPosition.y, 4);
		button.slider.jointTranslation = 0;
		Host.Frames(200);
		// The button stays on after its slider goes back to 0.
		Assert.True(button.isOn);
		// After 200 frames the barrier stops at about -3.2, not at -4, where that rate would
		// otherwise have taken it.
		Assert.InRange(barrier.barrier.localPosition.y, -3.22f, -3.2f);
	}

	[Fact]
	public void TrailerBackDoor_LatchesOnceWithin3DegreesOfItsLimit()
	{
		Host.Reset();
		TrailerBackDoorScript door = Scene.Add<TrailerBackDoorScript>("BackDoor");
		HingeJoint2D hinge = door.gameObject.AddComponent<HingeJoint2D>();
		hinge.limits = new JointAngleLimits2D { min = 0, max = 90 };
		Host.StartScene();

		hinge.jointAngle = 86;
		Host.Frame();
		// At 86 the door is 4 degrees from its 90 limit, so it stays open. At 88 it latches,
		// raising the lower limit to 85 and turning the motor on.
		Assert.False(door.closed);
		hinge.jointAngle = 88;
		Host.Frame();
		Assert.True(door.closed);
		Assert.Equal(85f, hinge.limits.min);
		Assert.True(hinge.useMotor);

		TrailerBackDoorScript flipped = Scene.Add<TrailerBackDoorScript>("BackDoorFlipped");
		flipped.backDoorType = BackDoorType.Flipped;
		HingeJoint2D flippedHinge = flipped.gameObject.AddComponent<HingeJoint2D>();
		flippedHinge.limits = new JointAngleLimits2D { min = -90, max = 0 };
		// The door is added after the scene has started, so Start is sent by hand.
		flipped.SendMessage("Start");
		flippedHinge.jointAngle = -86;
		Host.Frame();
		Assert.False(flipped.closed);
		flippedHinge.jointAngle = -88;
		Host.Frame();
		Assert.True(flipped.closed);
		// The flipped door latches at -88 and sets its upper limit to -85, leaving the lower limit
		// at -90.
		Assert.Equal(-90f, flippedHinge.limits.min);
		Assert.Equal(-85f, flippedHinge.limits.max);
	}

	[Fact]
	public void Bumps_MoveOneUnitASecond_AndReturnToTheirStart()
	{
		Host.Reset();
		KumpuRoadScript road = Scene.Add<KumpuRoadScript>("KumpuRoad");
		Transform wrapping = new GameObject("Kumpu1").transform;
		wrapping.localPosition = new Vector3(29.99f, 1, 0);
		Transform moving = new GameObject("Kumpu2").transform;
		moving.localPosition = new Vector3(5, 1, 0);
		road.listKumpu.Add(wrapping);
		road.listKumpu.Add(moving);
		KumpuW8L4Script bump = Scene.Add<KumpuW8L4Script>("KumpuW8L4");
		bump.transform.position = new Vector3(1, 2, 0);
		bump.transform.eulerAngles = new Vector3(0, 0, 90);
		Host.StartScene();

		Host.Frame();
		// A bump at 29.99 wraps back to 0, while one at 5 moves 0.02 in one frame.
		Assert.Equal(0f, wrapping.localPosition.x);
		Assert.Equal(5.02f, moving.localPosition.x, 4);
		// Rotated 90 degrees, the bump moves along its local x, which is world y: 2 to 2.02.
		Assert.Equal(2.02f, bump.transform.position.y, 4);
		bump.transform.position = new Vector3(1, 21.99f, 0);
		Host.Frame();
		// From 21.99, the step would pass 22, so the bump goes back to its start, (1, 2, 0).
		Assert.Equal(new Vector3(1, 2, 0), bump.transform.position);
	}

	[Fact]
	public void Followers_KeepTheirOffsets_AndCloudsDriftLeft()
	{
		Host.Reset();
		CloudScript cloud = Scene.Add<CloudScript>("Cloud");
		ColliderForCheckingForkliftScript sensor = Scene.Add<ColliderForCheckingForkliftScript>("ForkliftSensor");
		sensor.transform.position = new Vector3(2, 4, 0);
		sensor.Lift = new GameObject("Lift");
		sensor.Lift.transform.position = new Vector3(0, 1, 0);
		SmoothFollow2D follower = Scene.Add<SmoothFollow2D>("Follower");
		follower.target = new GameObject("Target").transform;
		follower.target.position = new Vector3(3, 4, 0);
		follower.distance = 10;
		Host.StartScene();

		sensor.Lift.transform.position = new Vector3(0, 3, 0);
		Host.Frame();
		// The cloud drifts 0.01 left each frame.
		Assert.Equal(-0.01f, cloud.transform.position.x, 4);
		// The sensor keeps its start offset of (2, 3) from the lift. With the lift moved to (0,
		// 3), the sensor ends at (2, 6).
		Assert.Equal(new Vector3(2, 6, 0), sensor.transform.position);
		// The follower sits on the target, moved back along z by its distance of 10.
		Assert.Equal(new Vector3(3, 4, -10), follower.transform.position);
	}

	[Fact]
	public void Propeller_ShowsOneFrameAtATime_ForwardThenBack()
	{
		Host.Reset();
		PropelScript propel = Scene.Add<PropelScript>("Propel");
		propel.propelSprites = new[] { Scene.Add<SpriteRenderer>("Frame0"), Scene.Add<SpriteRenderer>("Frame1"), Scene.Add<SpriteRenderer>("Frame2") };
		foreach (SpriteRenderer frame in propel.propelSprites)
		{
			// All frames start disabled, so the one shown after start is the script's choice.
			frame.enabled = false;
		}
		Host.StartScene();

		string shown = "";
		for (int i = 0; i < 6; i++)
		{
			shown += System.Array.FindIndex(propel.propelSprites, frame => frame.enabled);
			Assert.Single(propel.propelSprites, frame => frame.enabled);
			Host.Frame();
		}
		// The frames run 0, 1, 2, then back through 1 to 0, and then forward again to 1.
		Assert.Equal("012101", shown);
	}

	[Fact]
	public void Arrows_SwitchTheirAnimatorFlagPastEitherThreshold()
	{
		Host.Reset();
		ArrowUpDownScript upDown = Scene.Add<ArrowUpDownScript>("ArrowUpDown");
		Animator upDownAnimator = upDown.gameObject.AddComponent<Animator>();
		ArrowLeftRightScript leftRight = Scene.Add<ArrowLeftRightScript>("ArrowLeftRight");
		Animator leftRightAnimator = leftRight.gameObject.AddComponent<Animator>();
		Host.StartScene();

		upDown.transform.localPosition = new Vector3(0, 6, 0);
		leftRight.transform.localPosition = new Vector3(2, 0, 0);
		Host.Frame();
		// Both flags are set at y 6 and x 2, kept at 5.5 and 1, and cleared at 5 and 0.
		Assert.True(upDownAnimator.GetBool("isActive"));
		Assert.True(leftRightAnimator.GetBool("isActive"));
		upDown.transform.localPosition = new Vector3(0, 5.5f, 0);
		leftRight.transform.localPosition = new Vector3(1, 0, 0);
		Host.Frame();
		Assert.True(upDownAnimator.GetBool("isActive"));
		Assert.True(leftRightAnimator.GetBool("isActive"));
		upDown.transform.localPosition = new Vector3(0, 5, 0);
		leftRight.transform.localPosition = new Vector3(0, 0, 0);
		Host.Frame();
		Assert.False(upDownAnimator.GetBool("isActive"));
		Assert.False(leftRightAnimator.GetBool("isActive"));
	}
}
