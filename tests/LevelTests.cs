/*
 * Checks what starting a level does, how touch buttons and car buttons set input flags and pick
 * the controlled car, how trucks, handbrakes and arms react to held buttons, and how items count
 * as loaded. Each test creates a level with one or more cars, starts the scene, and then presses
 * or releases buttons between frames. The lap manager keeps the active car list and the car
 * currently taking input, and the touch manager turns its buttons on and off for that car. Loading
 * is decided from item corner colliders reported through trigger messages, recorded per corner as
 * a car id, with -1 meaning no car.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// A level's start, its touch controls, switching and driving vehicles, and the load hints.
/// </summary>
public class LevelTests
{
	[Fact]
	public void LevelStart_ReadsWorldAndLevel_ShowsTheCarsButtons_AndActivatesTheCar()
	{
		Scene.Level(3, 12);
		// The banner is shown before the start so the test can check that starting a level hides
		// it.
		Interstitial.ShowBanner();
		TruckScript truck = Scene.Car<TruckScript>();
		truck.transform.position = new Vector3(7, 0, 0);
		Host.StartScene();

		Assert.False(Interstitial.BannerShown);
		// Starting a level sets the frame rate to 28 and keeps the screen awake; OnDisable, at the
		// end of this test, puts sleep back to the system setting.
		Assert.Equal(28, Application.targetFrameRate);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// On level 3-12 the truck's torque is 100, while on 1-2 it is 60.
		Assert.Equal(100f, truck.Torque);
		Assert.Same(truck, Scene.Lap.ListOfActiveCarScripts[0]);
		// Only the button at index 11 is shown; the load checks later address the truck by that
		// same id.
		Assert.True(Scene.TouchManager.ListOfCarBtns[11].gameObject.activeSelf);
		Assert.False(Scene.TouchManager.ListOfCarBtns[0].gameObject.activeSelf);
		// The camera takes the truck's x of 7 at the start.
		Assert.Equal(7f, Scene.Camera.transform.position.x);
		Assert.True(truck.InputEnabled);
		Assert.Same(truck, Scene.Lap.CurrentlyActiveAndInputEnabledCarScript);
		Assert.Same(truck.gameObject, Scene.Camera.Target);
		Assert.True(Scene.TouchManager.BtnHandbrake.activeSelf);
		// The truck shows the handbrake button but not the grab button.
		Assert.False(Scene.TouchManager.BtnGrabItem.activeSelf);
		Scene.Lap.SendMessage("OnDisable");
		Assert.Equal(SleepTimeout.SystemSetting, Screen.sleepTimeout);
	}

	[Fact]
	public void Touch_SetsItsButtonsFlagUntilItEnds_AndEachPressGetsANewId()
	{
		Scene.Level(1, 1);
		Scene.Car<TruckScript>();
		Host.StartScene();
		TouchManagerScript touchManager = Scene.TouchManager;

		Scene.Press(touchManager.BtnRight);
		Host.Frame();
		Assert.True(touchManager.BtnRightTouched);
		Scene.Release();
		// A release clears the flag at once, without a frame.
		Assert.False(touchManager.BtnRightTouched);
		Scene.Press(touchManager.BtnGrabItem);
		// On the truck, a press on the grab button does not set its touched flag.
		Assert.False(touchManager.BtnGrabItemTouched);
		Scene.Release();
		Scene.Press(touchManager.BtnHandbrake, 1);
		int firstPress = touchManager.TouchIdHandbrake;
		Scene.Release(1);
		Scene.Press(touchManager.BtnHandbrake, 1);
		Assert.True(touchManager.BtnHandbrakeTouched);
		// Each new press on the handbrake gets a new touch id, so a held touch is never mistaken
		// for a new one.
		Assert.NotEqual(firstPress, touchManager.TouchIdHandbrake);
	}

	[Fact]
	public void CarButton_MakesThatCarTheOnlyOneTakingInput_WithItsButtonsAndCamera()
	{
		Scene.Level(1, 1);
		TruckScript truck = Scene.Car<TruckScript>();
		TractorScript tractor = Scene.Car<TractorScript>();
		Host.StartScene();

		// Index 10 selects the tractor. Input moves from the truck to it, and the camera follows
		// the tractor's Car object, not the script's own object.
		Scene.TouchManager.SetInputButtonsAndSetCamera(10);
		Assert.False(truck.InputEnabled);
		Assert.True(tractor.InputEnabled);
		Assert.Same(tractor.gameObject, Scene.Lap.CurrentlyActiveAndInputEnabledCar);
		Assert.Same(tractor, Scene.Lap.CurrentlyActiveAndInputEnabledCarScript);
		Assert.Same(tractor.Car, Scene.Camera.Target);
		Assert.True(Scene.TouchManager.BtnRightPanelUp2.activeSelf);
		Assert.False(Scene.TouchManager.BtnHandbrake.activeSelf);
	}

	[Fact]
	public void Truck_DrivesUnderTopSpeed_BrakesWithNoButton_AndStopsWithInputOff()
	{
		Scene.Level(1, 2);
		TruckScript truck = Scene.Car<TruckScript>();
		Host.StartScene();
		Rigidbody2D wheel = truck.Wheels[0].rigidbody2D;
		// On level 1-2 the truck's torque is 60.
		Assert.Equal(60f, truck.Torque);

		Scene.Press(Scene.TouchManager.BtnRight);
		truck.Wheels[0].transform.position = new Vector3(3, 1, 0);
		Host.Frame();
		// One frame of holding right spins the wheel to -60 * 0.02 = -1.2, negative for forward
		// motion.
		Assert.Equal(-60 * 0.02f, wheel.angularVelocity, 4);
		// The rim is placed at the wheel's position within the same frame.
		Assert.Equal(new Vector3(3, 1, 0), truck.RimFrontWheel.transform.position);
		truck.rb.velocity = new Vector2(7.5f, 0);
		Host.Frame();
		// At 7.5 the wheel still gets the full push, so 7.5 is below top speed.
		Assert.Equal(-60 * 0.02f, wheel.angularVelocity, 4);
		Scene.Release();
		Host.Frame();
		// With no button held, the truck loses speed.
		Assert.True(truck.rb.velocity.x < 7.5f);
		truck.InputEnabled = false;
		Host.Frame();
		// With input off, the wheel's spin is set to 0.
		Assert.Equal(0f, wheel.angularVelocity);
	}

	[Fact]
	public void Handbrake_TogglesOnEachNewPress_AndDrivingOffReleasesIt()
	{
		Scene.Level(1, 1);
		TruckScript truck = Scene.Car<TruckScript>();
		Host.StartScene();
		TouchManagerScript touchManager = Scene.TouchManager;

		Scene.Press(touchManager.BtnHandbrake);
		// Holding for two frames toggles only once, so a held press is not read again.
		Host.Frames(2);
		Assert.True(truck.HandbrakeIsOn);
		Assert.True(truck.Wheels[0].rigidbody2D.fixedAngle);
		Assert.Same(touchManager.TextureHandbrakeOn, touchManager.BtnHandbrakeSourceImage.sprite);
		Scene.Release();
		Scene.Press(touchManager.BtnHandbrake);
		Host.Frame();
		Assert.False(truck.HandbrakeIsOn);
		Assert.Same(touchManager.TextureHandbrakeOff, touchManager.BtnHandbrakeSourceImage.sprite);
		Scene.Release();
		// The toggle happens on the press itself, with no frame needed.
		Scene.Press(touchManager.BtnHandbrake);
		Scene.Release();
		Assert.True(truck.HandbrakeIsOn);

		// Driving with the handbrake on switches it off, lets the wheels turn again and changes
		// the button image back.
		Scene.Press(touchManager.BtnRight);
		Host.Frame();
		Assert.False(truck.HandbrakeIsOn);
		Assert.False(truck.Wheels[0].rigidbody2D.fixedAngle);
		Assert.Same(touchManager.TextureHandbrakeOff, touchManager.BtnHandbrakeSourceImage.sprite);
		Host.Frame();
		Assert.True(truck.Wheels[0].rigidbody2D.angularVelocity < 0);
	}

	[Theory]
	[InlineData(typeof(BigTruckScript))]
	[InlineData(typeof(BigTruckFlippedScript))]
	[InlineData(typeof(LongTruckScript))]
	[InlineData(typeof(LongTruckFlippedScript))]
	[InlineData(typeof(ExcavatorWithGrabScript))]
	[InlineData(typeof(ExcavatorWithGrabFlippedScript))]
	public void DrivingOffWithTheHandbrakeOn_UnlocksTheWheels(System.Type type)
	{
		Scene.Level(1, 1);
		// Uses the Android touch path, so the left button is read from the touch panel and not
		// from keys.
		Application.platform = RuntimePlatform.Android;
		BaseCarScript car = Scene.Car(type);
		Host.StartScene();

		Scene.Press(Scene.TouchManager.BtnHandbrake);
		Scene.Release();
		Assert.True(car.Wheels[0].rigidbody2D.fixedAngle);
		Scene.Press(Scene.TouchManager.BtnLeft);
		Host.Frame();
		Assert.False(car.HandbrakeIsOn);
		Assert.False(car.Wheels[0].rigidbody2D.fixedAngle);
		Host.Frame();
		Assert.NotEqual(0f, car.Wheels[0].rigidbody2D.angularVelocity);
	}

	[Fact]
	public void ArmButtons_SetTheHingeMotors_AndTheBulldozerGrabLocksAtItsReleaseAngle()
	{
		Scene.Level(1, 1);
		BulldozerScript bulldozer = Scene.Car<BulldozerScript>();
		Host.StartScene();
		HingeJoint2D hook = bulldozer.Hook.GetComponent<HingeJoint2D>();
		HingeJoint2D grab = bulldozer.Grab.GetComponent<HingeJoint2D>();

		Scene.Press(Scene.TouchManager.BtnLeftPanelUp);
		Host.Frame();
		// Holding the left panel up sets the hook motor to 40, and releasing sets it to 0.
		Assert.Equal(40f, hook.motor.motorSpeed);
		Scene.Release();
		Host.Frame();
		Assert.Equal(0f, hook.motor.motorSpeed);

		Scene.Press(Scene.TouchManager.BtnRightPanelDown);
		Host.Frame();
		Assert.Equal(60f, grab.motor.motorSpeed);
		// While the grab moves, its upper limit is 25.
		Assert.Equal(25f, grab.limits.max);
		grab.jointAngle = 12;
		Scene.Release();
		Host.Frame();
		Assert.Equal(0f, grab.motor.motorSpeed);
		// On release, both limits are set to the current angle, 12, so the grab stays where it was
		// let go.
		Assert.Equal(12f, grab.limits.min);
		Assert.Equal(12f, grab.limits.max);

		bulldozer.rb.velocity = new Vector2(3, 0);
		Host.Frame();
		// The expected angle is 360 - 3 * (1 - 0.4 * 0.02) = 357.024, so the gear turns backwards
		// by the body's speed after one step.
		Assert.Equal(360 - 3 * (1 - 0.4f * 0.02f), bulldozer.GearUp.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void Excavator_ReadsKeysOnADesktop_AndTouchButtonsOnAndroid()
	{
		Scene.Level(1, 1);
		ExcavatorWithGrabScript excavator = Scene.Car<ExcavatorWithGrabScript>();
		Host.StartScene();
		HingeJoint2D arm1 = excavator.Arm1.GetComponent<HingeJoint2D>();

		Input.heldKeys.Add("w");
		Host.Frame();
		// On a desktop the 'w' key drives arm 1 at -15.
		Assert.Equal(-15f, arm1.motor.motorSpeed);
		Application.platform = RuntimePlatform.Android;
		Host.Frame();
		// On Android the held key is ignored and the motor goes back to 0; the touch button gives
		// +15.
		Assert.Equal(0f, arm1.motor.motorSpeed);
		Scene.Press(Scene.TouchManager.BtnLeftPanelDown);
		Host.Frame();
		Assert.Equal(15f, arm1.motor.motorSpeed);
	}

	[Fact]
	public void LoadedTruck_ShowsItsGoalHintOnce()
	{
		Scene.Level(1, 1);
		TruckScript truck = Scene.Car<TruckScript>();
		Crate1LightScript crate = Scene.Item<Crate1LightScript>("Corner1", "Corner2");
		Host.StartScene();
		Host.Frame();
		// An empty truck shows no hint, even after a frame.
		Assert.False(Scene.TouchManager.DlgProper.activeSelf);

		Scene.Load(truck, crate);
		Host.Frame();
		Assert.True(Scene.TouchManager.DlgProper.activeSelf);
		Assert.Equal("Drive the truck to the goal.", Scene.TouchManager.TxtDlgProper.text);
		// Once the dialog is closed it stays hidden, so the hint appears only once.
		Scene.TouchManager.DlgProper.SetActive(false);
		Host.Frame();
		Assert.False(Scene.TouchManager.DlgProper.activeSelf);
	}

	[Fact]
	public void ItemChecks_CountACornerInNoCarOrInAnotherCarAsNotLoaded()
	{
		Scene.Level(2, 5);
		BigTruckScript bigTruck = Scene.Car<BigTruckScript>();
		TruckScript truck = Scene.Car<TruckScript>();
		Crate1LightScript crate = Scene.Item<Crate1LightScript>("Corner1", "Corner2");
		Host.StartScene();
		LapTimeManagerScript lap = Scene.Lap;
		Collider2D corner1 = crate.ListOfColliders[0].GetComponent<Collider2D>();
		Collider2D corner2 = crate.ListOfColliders[1].GetComponent<Collider2D>();

		// The crate's corners are in no car yet, so it does not count as inside car 0 but does
		// count as outside it.
		Assert.False(lap.CheckIfAllItemsAreInsideThisCarsCheckingCollider(0));
		Assert.True(lap.CheckIfAllItemsAreOutsideThisCarsCheckingCollider(0));
		// The big truck is car 0 and the truck is car 11. With one corner in each, neither car
		// counts as holding the crate, but the pair together does.
		bigTruck.SendMessage("OnTriggerStay2D", corner1);
		truck.SendMessage("OnTriggerStay2D", corner2);
		Assert.False(lap.CheckIfAllItemsAreInsideThisCarsCheckingCollider(0));
		Assert.False(lap.CheckIfAllItemsAreInsideThisCarsCheckingCollider(11));
		Assert.True(lap.CheckIfAllItemsAreInsideThisOrThatCarsCheckingCollider(0, 11));
		Assert.False(lap.CheckIfAllItemsAreOutsideThisCarsCheckingCollider(0));
		truck.SendMessage("OnTriggerExit2D", corner2);
		// Leaving a trigger sets that corner's car id back to -1.
		Assert.Equal(-1, crate.ListOfCarIdsWhereCornersAreInside[1]);
		Assert.False(lap.CheckIfAllItemsAreInsideThisOrThatCarsCheckingCollider(0, 11));
		bigTruck.SendMessage("OnTriggerStay2D", corner2);
		// Once both corners report car 0, the crate counts as loaded in the big truck.
		Assert.True(lap.CheckIfAllItemsAreInsideThisCarsCheckingCollider(0));
	}
}
