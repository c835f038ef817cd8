/*
 * Drives the crane, hook and drone behaviours through the test scene host and checks joint motors,
 * wire distances and grab state frame by frame. Each test sets the world and level, creates the
 * vehicle and its parts, starts the scene, and then alternates button presses with single or
 * counted frames. Grabbing is triggered by sending OnCollisionStay2D with a hand-built collision,
 * so the button has to be held at the moment the message arrives. Many expected values are a
 * per-frame rate times a 0.02 step, such as 115 * 0.02.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Cranes, hooks and the drone.
/// </summary>
public class HookTests
{
	/// <summary>
	/// Builds a collision whose only contact, at (0, 1), lies on a new CircleCollider2D added to
	/// the item, so each call adds another collider to the item. `own` becomes the contact's
	/// otherCollider; the telescope test needs this to point at the hook's own collider.
	/// </summary>
	private static Collision2D Touching(BaseItemScript item, Collider2D own = null)
	{
		ContactPoint2D contact = new ContactPoint2D { point = new Vector2(0, 1), collider = item.gameObject.AddComponent<CircleCollider2D>(), otherCollider = own };
		return new Collision2D { gameObject = item.gameObject, contacts = new[] { contact } };
	}

	[Theory]
	[InlineData(typeof(CraneWithHookScript))]
	[InlineData(typeof(CraneWithHookFlippedScript))]
	public void Crane_SlidesItsArm_AndMovesTheWireWithinItsLimits(Type craneType)
	{
		Scene.Level(1, 1);
		dynamic crane = Scene.Car(craneType);
		// Starts the wire just short of where two frames of lowering are checked, at 21.01.
		crane.DJ2D.distance = 20.95f;
		Host.StartScene();
		SliderJoint2D arm = crane.Arm3.GetComponent<SliderJoint2D>();

		// With the left button held, the arm's slider motor reads 160, and it drops to 0 on the
		// first frame after release.
		Scene.Press(Scene.TouchManager.BtnLeft);
		Host.Frame();
		Assert.Equal(160f, arm.motor.motorSpeed);
		Scene.Release();
		Host.Frame();
		Assert.Equal(0f, arm.motor.motorSpeed);
		Scene.Press(Scene.TouchManager.BtnRightPanelDown);
		Host.Frames(2);
		// Two frames of holding down take the distance from 20.95 to 21.01, a change of 0.06.
		Assert.Equal(21.01f, crane.DJ2D.distance, 4);
		crane.DJ2D.distance = 10f;
		// With this flag set, holding down for another frame leaves the distance at 10.
		crane.GrabIsCollidingPreventDistanceMovement = true;
		Host.Frame();
		Assert.Equal(10f, crane.DJ2D.distance);
		Scene.Release();
		Scene.Press(Scene.TouchManager.BtnRightPanelUp);
		Host.Frame();
		// One frame of raising takes 10 to 9.94.
		Assert.Equal(9.94f, crane.DJ2D.distance, 4);
		Transform wireEnd = crane.WireEndPosition;
		wireEnd.position = new Vector3(2, -3, 5);
		Host.Frame();
		// The wire end is moved to z = 5, yet the line renderer's second point is expected with z
		// = 0, so only x and y carry over.
		Assert.Equal(new Vector3(2, -3, 0), crane.LRWire.GetPosition(1));
	}

	[Fact]
	public void CraneOnWorld7Level9_RampsItsArmAndHook()
	{
		Scene.Level(7, 9);
		CraneWithHookScript crane = Scene.Car<CraneWithHookScript>();
		crane.DJ2D.distance = 5;
		Host.StartScene();
		SliderJoint2D arm = crane.Arm3.GetComponent<SliderJoint2D>();

		Scene.Press(Scene.TouchManager.BtnLeft);
		// Pressed as touch 1, so it stays held together with the left-arm press.
		Scene.Press(Scene.TouchManager.BtnRightPanelDown, 1);
		Host.Frame();
		// On this level the arm motor reads 8 after one frame, not 160. The release value is
		// written as 16 * 0.95, which matches two pressed frames of 8 each and then one frame
		// scaled by 0.95.
		Assert.Equal(8f, arm.motor.motorSpeed);
		// The wire also builds up speed here: 5 to 5.0005 on the first frame, then up by 0.001 to
		// 5.0015 on the second.
		Assert.Equal(5.0005f, crane.DJ2D.distance, 5);
		Host.Frame();
		Assert.Equal(5.0015f, crane.DJ2D.distance, 5);
		Scene.Release();
		Host.Frame();
		Assert.Equal(16 * 0.95f, arm.motor.motorSpeed, 4);
	}

	[Fact]
	public void DualWireCrane_MovesItsFirstWireWithinItsLimits_AndDrawsBothWires()
	{
		Scene.Level(1, 1);
		Scene.Car<TruckScript>();
		DualWireCraneScript crane = Scene.Add<DualWireCraneScript>("DualWireCrane");
		// Fills the crane's referenced parts, then turns on its input by hand, because this crane
		// was not created as the level's car.
		Scene.Fill(crane);
		crane.InputEnabled = true;
		crane.DJ2D1.distance = 11.98f;
		Host.StartScene();
		// Only the first wire's distance is checked against the button; the second wire is checked
		// only for how its line is drawn.
		Scene.TouchManager.BtnRightPanelDown.SetActive(true);

		Scene.Press(Scene.TouchManager.BtnRightPanelDown);
		Host.Frames(2);
		Assert.Equal(12.04f, crane.DJ2D1.distance, 4);
		Scene.Release();
		crane.WireEndPosition2.position = new Vector3(4, 1, 0);
		Host.Frame();
		Assert.Equal(new Vector3(4, 1, 0), crane.LRWire2.GetPosition(1));
	}

	[Theory]
	[InlineData(typeof(CraneWithHookScript), typeof(CraneWithHookGrabScript))]
	[InlineData(typeof(CraneWithHookFlippedScript), typeof(CraneWithHookGrabFlippedScript))]
	[InlineData(typeof(DroneScript), typeof(DroneWithHookScript))]
	public void Hook_GrabsAnItemWithTheButtonHeld_DropsItOnANewPress_AndWaitsHalfASecond(Type vehicleType, Type hookType)
	{
		Scene.Level(1, 1);
		dynamic vehicle = Scene.Car(vehicleType);
		GameObject grab = new GameObject("Grab");
		grab.transform.parent = vehicle.transform;
		grab.AddComponent<Rigidbody2D>().velocity = new Vector2(2, 0);
		grab.AddComponent(hookType);
		vehicle.Grab = grab;
		Crate1LightScript crate = Scene.Item<Crate1LightScript>();
		crate.rigidbody2D.velocity = new Vector2(0, -1);
		Collision2D touch = Touching(crate);
		Host.StartScene();
		TouchManagerScript touchManager = Scene.TouchManager;

		// A touch with no button held attaches nothing, so no hinge joint is created.
		grab.SendMessage("OnCollisionStay2D", touch);
		Assert.Null(grab.GetComponent<HingeJoint2D>());
		Scene.Press(touchManager.BtnGrabItem);
		grab.SendMessage("OnCollisionStay2D", touch);
		// While the button is held, the touch attaches the crate by adding a HingeJoint2D to the
		// grab, connected to the crate's body.
		Assert.Same(crate.rigidbody2D, grab.GetComponent<HingeJoint2D>().connectedBody);
		Assert.True(vehicle.ItemIsGrabbed);
		Assert.True(crate.IsGrabbed);
		Assert.Same(touchManager.TextureGrabClosed, touchManager.BtnGrabItemSourceImage.sprite);
		Host.Frame();
		Assert.True(vehicle.ItemIsGrabbed);

		Scene.Release();
		// A new press releases the item without any frame passing, so the drop happens on the
		// press itself.
		Scene.Press(touchManager.BtnGrabItem);
		Assert.Null(grab.GetComponent<HingeJoint2D>());
		Assert.False(vehicle.ItemIsGrabbed);
		Assert.False(crate.IsGrabbed);
		// The expected (2, -1) is the grab's (2, 0) added to the crate's own (0, -1).
		Assert.Equal(new Vector2(2, -1), crate.rigidbody2D.velocity);
		Assert.Same(touchManager.TextureGrabOpen, touchManager.BtnGrabItemSourceImage.sprite);
		// The drop clears the button's touched flag, so the same press cannot count as a fresh
		// grab.
		Assert.False(touchManager.BtnGrabItemTouched);
		Scene.Release();
		Scene.Press(touchManager.BtnGrabItem);
		grab.SendMessage("OnCollisionStay2D", touch);
		// A touch right after the drop is ignored even with the button held. After 25 frames of
		// 0.02, that is half a second, the same touch grabs again.
		Assert.Null(grab.GetComponent<HingeJoint2D>());
		Host.Frames(25);
		grab.SendMessage("OnCollisionStay2D", touch);
		Assert.NotNull(grab.GetComponent<HingeJoint2D>());
	}

	[Fact]
	public void TelescopeHook_PicksUpForTheExcavator_DropsOnANewPress_AndWaitsASecond()
	{
		Scene.Level(1, 1);
		ExcavatorWithTelescopeScript excavator = Scene.Car<ExcavatorWithTelescopeScript>();
		excavator.gameObject.name = "excavatorWithTelescope";
		excavator.Grab = new GameObject("Grab");
		SensorTelescopeHookScript hook = Scene.Add<SensorTelescopeHookScript>("SensorTelescopeHook");
		hook.transform.parent = excavator.Grab.transform;
		excavator.ScriptForHook = hook;
		Crate1LightScript crate = Scene.Item<Crate1LightScript>();
		// Puts the hook's own collider on the contact; the excavator, not the hook, then receives
		// the collision message.
		Collision2D touch = Touching(crate, hook.gameObject.AddComponent<CircleCollider2D>());
		Host.StartScene();
		TouchManagerScript touchManager = Scene.TouchManager;

		Scene.Press(touchManager.BtnGrabItem);
		excavator.SendMessage("OnCollisionStay2D", touch);
		Assert.True(hook.ItemIsGrabbed);
		Assert.Same(crate.gameObject, hook.Item);
		Assert.True(crate.IsGrabbed);
		// The item is tracked by the hook script, but the hinge joint goes on the excavator's Grab
		// object.
		Assert.Same(crate.rigidbody2D, excavator.Grab.GetComponent<HingeJoint2D>().connectedBody);
		Assert.Same(touchManager.TextureGrabClosed, touchManager.BtnGrabItemSourceImage.sprite);
		Host.Frame();
		Assert.True(hook.ItemIsGrabbed);

		Scene.Release();
		Scene.Press(touchManager.BtnGrabItem);
		Assert.False(hook.ItemIsGrabbed);
		Assert.False(crate.IsGrabbed);
		Assert.Null(excavator.Grab.GetComponent<HingeJoint2D>());
		Assert.Same(touchManager.TextureGrabOpen, touchManager.BtnGrabItemSourceImage.sprite);
		// 45 frames is 0.9 s, so the touch is still ignored; 10 more frames reach 1.1 s and it
		// grabs.
		Host.Frames(45);
		excavator.SendMessage("OnCollisionStay2D", touch);
		Assert.False(hook.ItemIsGrabbed);
		Host.Frames(10);
		excavator.SendMessage("OnCollisionStay2D", touch);
		Assert.True(hook.ItemIsGrabbed);
	}

	[Fact]
	public void Drone_FliesByKeysOnADesktopAndByTouchOnAndroid_UnderThreeQuartersOfTopSpeed()
	{
		Scene.Level(1, 1);
		DroneScript drone = Scene.Car<DroneScript>();
		Host.StartScene();

		Input.heldKeys.Add("right");
		Host.Frame();
		// One frame of holding right gives 115 * 0.02 = 2.3 of horizontal speed.
		Assert.Equal(115 * 0.02f, drone.rb.velocity.x, 4);
		// At 4.5 * 0.75 = 3.375, a held key adds no more speed.
		drone.rb.velocity = new Vector2(4.5f * 0.75f, 0);
		Host.Frame();
		Assert.Equal(4.5f * 0.75f, drone.rb.velocity.x, 4);
		// Once the platform is Android, the drone responds to the touch panel and moves vertically
		// at the same 2.3 per frame.
		Application.platform = RuntimePlatform.Android;
		Scene.Press(Scene.TouchManager.BtnRightPanelUp);
		Host.Frame();
		Assert.Equal(115 * 0.02f, drone.rb.velocity.y, 4);
	}

	[Fact]
	public void DroneOnWorld8Level6_IsDestroyedByAHardHitOnTheSiipiratasLayer()
	{
		Scene.Level(8, 6);
		DroneScript drone = Scene.Car<DroneScript>();
		TruckScript truck = Scene.Car<TruckScript>();
		drone.propelScript1 = Scene.Add<PropelScript>("Propel1");
		drone.propelScript2 = Scene.Add<PropelScript>("Propel2");
		// Both propellers share the same two frames, because destruction switches off the
		// propeller objects.
		drone.propelScript1.propelSprites = drone.propelScript2.propelSprites = new[] { Scene.Add<SpriteRenderer>("Frame1"), Scene.Add<SpriteRenderer>("Frame2") };
		GameObject bird = new GameObject("Bird");
		bird.layer = LayerMask.NameToLayer("Siipiratas");
		Host.StartScene();

		// A relative speed of length about 2.236 from (2, 1) does not destroy the drone; about
		// 2.283 from (2, 1.1) does.
		drone.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = bird, relativeVelocity = new Vector2(2, 1) });
		Assert.False(drone.IsDestroyed);
		drone.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = bird, relativeVelocity = new Vector2(2, 1.1f) });
		Assert.True(drone.IsDestroyed);
		Assert.True(drone.explosion.emit);
		Assert.False(drone.renderer.enabled);
		Assert.False(drone.propelScript1.gameObject.activeSelf);
		// The hit turns off input on every car, including the truck, and starts the camera shake.
		Assert.False(drone.InputEnabled);
		Assert.False(truck.InputEnabled);
		Assert.True(Scene.Camera.CameraIsShaking);
	}
}
