/*
 * Tests of world behaviour that build small scenes through the Scene helpers, start them with
 * Host.StartScene and then drive them by setting fields, sending trigger or collision messages
 * with SendMessage and stepping frames. They cover the camera, item outlines, the two-piece
 * bridge, the breakable block, game-over timing, render queues and the mirror copy. Scene and Host
 * hold shared state, so every test begins with Scene.Level or Host.Reset before adding and wiring
 * its components.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The camera, outlines, the bridge, moving parts, the breakable block, game over, draw order and
/// the mirror.
/// </summary>
public class WorldTests
{
	[Fact]
	public void Camera_FollowsItsTargetWithDamping_UnderTheWorldsHeightCap_AndAShakeEndsInTheFailDialog()
	{
		Scene.Level(2, 1);
		TruckScript truck = Scene.Car<TruckScript>();
		Host.StartScene();
		// Positions are set after StartScene so the first frame starts from a known gap: the truck
		// is 10 to the right of and 11 above the camera.
		truck.transform.position = new Vector3(10, 20, 0);
		Scene.Camera.transform.position = new Vector3(0, 9, 0);

		Host.Frame();
		// After one frame x has moved from 0 to 0.5, a twentieth of the 10-unit gap, which is the
		// damping the test name refers to.
		Assert.Equal(0.5f, Scene.Camera.transform.position.x, 4);
		// The expected y is 9 minus 1.5 times 0.02, i.e. 8.97: the camera moves down although the
		// truck is higher, so the height cap wins over following.
		Assert.Equal(9 - 1.5f * 0.02f, Scene.Camera.transform.position.y, 4);
		Scene.Camera.Shake();
		// The fail dialog is still hidden after 20 frames of shaking and shown after 40, so the
		// shake runs for more than 20 frames and its end opens the dialog.
		Host.Frames(20);
		Assert.False(Scene.TouchManager.DlgFail.activeSelf);
		Host.Frames(20);
		Assert.True(Scene.TouchManager.DlgFail.activeSelf);
	}

	[Fact]
	public void Outline_TurnsGreenAndMarksTheItemInside_OnlyWhileEveryColliderIsIn()
	{
		Scene.Level(1, 1);
		Scene.Car<TruckScript>();
		// The crate has two corner colliders, so being inside needs both corners to report a
		// trigger stay.
		Crate1LightScript crate = Scene.Item<Crate1LightScript>("Corner1", "Corner2");
		BaseOutlineScript outline = Scene.Add<BaseOutlineScript>("Outline");
		SpriteRenderer look = outline.gameObject.AddComponent<SpriteRenderer>();
		outline.CorrespondingItemScript = crate;
		outline.SpriteGreen = new Sprite();
		outline.SpriteOriginal = new Sprite();
		Host.StartScene();

		// With only the first corner reported, the crate stays outside and the outline keeps its
		// original sprite.
		outline.SendMessage("OnTriggerStay2D", crate.ListOfColliders[0].GetComponent<Collider2D>());
		Host.Frame();
		Assert.False(crate.IsInside);
		Assert.Same(outline.SpriteOriginal, look.sprite);
		// Once the second corner is reported, the crate is inside, and the outline turns green,
		// draws at sorting order 1 and becomes half transparent.
		outline.SendMessage("OnTriggerStay2D", crate.ListOfColliders[1].GetComponent<Collider2D>());
		Host.Frame();
		Assert.True(crate.IsInside);
		Assert.Same(outline.SpriteGreen, look.sprite);
		Assert.Equal(1, look.sortingOrder);
		Assert.Equal(0.5f, look.color.a);
		// One corner leaving is enough to clear IsInside, and the outline drops back to sorting
		// order -10.
		outline.SendMessage("OnTriggerExit2D", crate.ListOfColliders[0].GetComponent<Collider2D>());
		Host.Frame();
		Assert.False(crate.IsInside);
		Assert.Equal(-10, look.sortingOrder);
	}

	[Theory]
	[InlineData(4)]
	[InlineData(5)]
	[InlineData(11)]
	public void ContainerAndTntOutlines_ActOnlyOnTheirLevel(int level)
	{
		// Level 4 is a control case: neither outline marks its item there, while level 5 marks
		// only the container and level 11 only the crate.
		Scene.Level(2, level);
		Scene.Car<TruckScript>();
		ContainerRedScript container = Scene.Item<ContainerRedScript>("Corner1");
		Crate1LightScript crate = Scene.Item<Crate1LightScript>("Corner1");
		ContainerRed1OutlineScript containerOutline = Scene.Add<ContainerRed1OutlineScript>("ContainerOutline");
		containerOutline.gameObject.AddComponent<SpriteRenderer>();
		containerOutline.CorrespondingItemScript = container;
		CrateTNTOutlineScript tntOutline = Scene.Add<CrateTNTOutlineScript>("TntOutline");
		tntOutline.gameObject.AddComponent<SpriteRenderer>();
		tntOutline.CorrespondingItemScript = crate;
		Host.StartScene();

		containerOutline.SendMessage("OnTriggerStay2D", container.ListOfColliders[0].GetComponent<Collider2D>());
		tntOutline.SendMessage("OnTriggerStay2D", crate.ListOfColliders[0].GetComponent<Collider2D>());
		Host.Frame();
		Assert.Equal(level == 5, container.IsInside);
		Assert.Equal(level == 11, crate.IsInside);
	}

	/// <summary>
	/// dynamic lets one helper set the same-named bridge fields on either outline type; each
	/// outline gets both bridge pieces and its own new SpriteRenderer.
	/// </summary>
	private static T Outline<T>(BridgePart1Script part1, BridgePart2Script part2) where T : Component
	{
		T outline = Scene.Add<T>(typeof(T).Name);
		dynamic script = outline;
		script.ScriptForBridgePart1 = part1;
		script.ScriptForBridgePart2 = part2;
		script.SpriteRendererForOutlineItem = outline.gameObject.AddComponent<SpriteRenderer>();
		return outline;
	}

	/// <summary>
	/// Sends the message once for every corner collider of the piece, so with the default message
	/// the whole piece counts as inside the outline.
	/// </summary>
	private static void Place(Component outline, BaseItemScript piece, string message = "OnTriggerStay2D")
	{
		foreach (GameObject corner in piece.ListOfColliders)
		{
			outline.SendMessage(message, corner.GetComponent<Collider2D>());
		}
	}

	[Fact]
	public void BridgePieces_FitEitherOutline_SealOnceReleased_AndBothSealedShowTheHint()
	{
		Scene.Level(1, 6);
		Scene.Car<TruckScript>();
		BridgePart1Script part1 = Scene.Item<BridgePart1Script>("A1", "A2", "A3", "A4");
		BridgePart2Script part2 = Scene.Item<BridgePart2Script>("B1", "B2", "B3", "B4");
		part2.gameObject.tag = "Bridge";
		BridgePart1OutlineScript outline1 = Outline<BridgePart1OutlineScript>(part1, part2);
		BridgePart2OutlineScript outline2 = Outline<BridgePart2OutlineScript>(part1, part2);
		BridgeManagerScript manager = Scene.Add<BridgeManagerScript>("BridgeManager");
		manager.ScriptForBridgePart1 = part1;
		manager.ScriptForBridgePart2 = part2;
		manager.ScriptForBridgePart1Outline = outline1;
		manager.ScriptForBridgePart2Outline = outline2;
		Host.StartScene();

		// Both pieces are held while they enter their outlines and then leave again, so neither
		// outline ends up reporting a piece in place.
		part1.IsGrabbed = true;
		part2.IsGrabbed = true;
		Place(outline1, part1);
		Place(outline2, part2);
		Host.Frame();
		Place(outline1, part1, "OnTriggerExit2D");
		Place(outline2, part2, "OnTriggerExit2D");
		Host.Frame();
		part1.IsGrabbed = false;
		Assert.False(outline1.BridgePart1IsInPlace);
		Assert.False(outline2.BridgePart2IsInPlace);
		// Part 2 is accepted by the first outline, which shows that either piece fits either
		// outline.
		Place(outline1, part2);
		Host.Frame();
		Assert.True(outline1.BridgePart2IsInPlace);
		// A piece that is in place but still grabbed is not sealed; sealing waits for the release
		// on the next frame.
		Assert.False(outline1.BridgePart2IsSealed);
		part2.IsGrabbed = false;
		Host.Frame();
		Assert.True(outline1.BridgePart2IsSealed);
		// Sealing removes the piece's Rigidbody2D and replaces the "Bridge" tag set earlier with
		// "Untagged".
		Assert.Null(part2.GetComponent<Rigidbody2D>());
		Assert.Equal("Untagged", part2.gameObject.tag);
		Assert.False(Scene.TouchManager.DlgProper.activeSelf);
		// Part 1 was released before this, so it seals in the second outline on the first frame,
		// and two sealed pieces open the proper dialog with its hint.
		Place(outline2, part1);
		Host.Frame();
		Assert.True(outline2.BridgePart1IsSealed);
		Assert.True(Scene.TouchManager.DlgProper.activeSelf);
		Assert.Equal("Drive the truck to the goal.", Scene.TouchManager.TxtDlgProper.text);
	}

	[Fact]
	public void BridgeOnWorld3Level7_SealsItsOnePieceInTheFirstOutline()
	{
		Scene.Level(3, 7);
		Scene.Car<TruckScript>();
		BridgePart1Script part1 = Scene.Item<BridgePart1Script>("A1", "A2", "A3", "A4");
		BridgePart2Script part2 = Scene.Item<BridgePart2Script>("B1", "B2", "B3", "B4");
		BridgePart1OutlineScript outline1 = Outline<BridgePart1OutlineScript>(part1, part2);
		Host.StartScene();

		// On this level the first outline ignores part 2 and seals part 1 straight away; IsGrabbed
		// is never set in this test.
		Place(outline1, part2);
		Host.Frame();
		Assert.False(outline1.BridgePart2IsInPlace);
		Place(outline1, part1);
		Host.Frame();
		Assert.True(outline1.BridgePart1IsSealed);
	}

	[Fact]
	public void Block_CracksOnAMediumHit_AndExplodesOnTheSecond_OrAtOnceOnAHardHit()
	{
		Scene.Level(1, 1);
		Scene.Car<TruckScript>();
		BetoniHarkkoExplodingScript block = Scene.Add<BetoniHarkkoExplodingScript>("Block");
		block.gameObject.AddComponent<SpriteRenderer>();
		block.gameObject.AddComponent<CircleCollider2D>();
		Scene.Fill(block);
		// The copy is made after Scene.Fill, so the hard-hit block starts with the same filled
		// fields but with no damage.
		BetoniHarkkoExplodingScript hardBlock = ((GameObject)Object.Instantiate(block.gameObject)).GetComponent<BetoniHarkkoExplodingScript>();
		Host.StartScene();

		// A relative velocity of (8, 6) has magnitude 10 and only cracks the block, which shows in
		// the BetoniHarkko2B sprite.
		block.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = block.WreckingBall, relativeVelocity = new Vector2(8, 6) });
		Assert.Equal("BetoniHarkko2B", block.GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(block.ItemIsDestroyed);
		// A second hit of magnitude 9.5 destroys the cracked block: the explosion emits and the
		// renderer and collider are turned off.
		block.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = block.WreckingBall, relativeVelocity = new Vector2(0, 9.5f) });
		Assert.True(block.ItemIsDestroyed);
		Assert.True(block.Explosion.emit);
		Assert.False(block.renderer.enabled);
		Assert.False(block.collider2D.enabled);
		// A single hit of magnitude 15 destroys an undamaged block at once.
		hardBlock.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = hardBlock.WreckingBall, relativeVelocity = new Vector2(15, 0) });
		Assert.True(hardBlock.ItemIsDestroyed);
	}

	[Fact]
	public void GameOver_ReloadsTheLevelAfterFiveSecondsOfContact()
	{
		Host.Reset();
		Application.loadedLevel = 7;
		CheckForGameOver2D check2D = Scene.Add<CheckForGameOver2D>("Car2D");
		CheckForGameOver check3D = Scene.Add<CheckForGameOver>("Car3D");
		// With deltaTime fixed at 0.02, every message counts as 0.02 seconds of contact.
		Time.deltaTime = 0.02f;

		// 240 steps add up to 4.8 seconds, which is still short of game over for both checks.
		for (int step = 0; step < 240; step++)
		{
			check2D.SendMessage("OnCollisionStay2D", new Collision2D());
			check3D.SendMessage("OnCollisionStay", new Collision());
		}
		Assert.False(check2D.IsGameOver);
		Assert.False(check3D.IsGameOver);
		Assert.False(Application.isLoadingLevel);
		// 20 more steps bring the contact to 5.2 seconds, which crosses five seconds, so the 2D
		// check reloads the current level, 7.
		for (int step = 0; step < 20; step++)
		{
			check2D.SendMessage("OnCollisionStay2D", new Collision2D());
			check3D.SendMessage("OnCollisionStay", new Collision());
		}
		Assert.True(check2D.IsGameOver);
		Assert.True(Application.isLoadingLevel);
		Assert.Equal(7, Application.loadedLevel);
		Assert.True(check3D.IsGameOver);
	}

	[Fact]
	public void DrawOrder_SetsTheRenderQueueOfTheObjectAndItsChildren()
	{
		Host.Reset();
		RenderBeforeMaskScript beforeMask = Scene.Add<RenderBeforeMaskScript>("BeforeMask");
		SpriteRenderer child = Scene.Add<SpriteRenderer>("Child");
		child.transform.parent = beforeMask.transform;
		BackgroundScript background = Scene.Add<BackgroundScript>("Background");
		SpriteRenderer sky = background.gameObject.AddComponent<SpriteRenderer>();
		ObscureMe obscured = Scene.Add<ObscureMe>("Obscured");
		SpriteRenderer front = obscured.gameObject.AddComponent<SpriteRenderer>();
		Host.StartScene();

		// The child of the before-mask object gets queue 2000 like the background, while ObscureMe
		// puts its renderer two places later, at 2002.
		Assert.Equal(2000, child.material.renderQueue);
		Assert.Equal(2000, sky.material.renderQueue);
		Assert.Equal(2002, front.material.renderQueue);
	}

	[Fact]
	public void Mirror_CopiesTheCarAndItsPartsAcrossXZero_AndHidesTheOriginal()
	{
		Host.Reset();
		GameObject car = new GameObject("Truck");
		car.transform.position = new Vector3(5, 1, 0);
		GameObject wheel = new GameObject("Wheel");
		wheel.transform.parent = car.transform;
		// The wheel sits at an offset of (2, -1) from the car and is turned 30 degrees about y.
		wheel.transform.position = new Vector3(7, 0, 0);
		wheel.transform.eulerAngles = new Vector3(0, 30, 0);
		TestScript mirror = Scene.Add<TestScript>("Mirror");
		mirror.car = car;
		Host.StartScene();

		// The list holds the car and then its wheel, so the wheel copy is at index 1.
		Assert.Equal(2, mirror.goListRight.Count);
		GameObject wheelCopy = mirror.goListRight[1];
		Assert.Equal("Wheel", wheelCopy.name);
		// The copy is at (-2, -1), which is the wheel's offset from the car with x negated, and
		// its yaw of 150 is 180 minus the original 30.
		Assert.Equal(-2f, wheelCopy.transform.position.x);
		Assert.Equal(-1f, wheelCopy.transform.position.y);
		Assert.Equal(150f, wheelCopy.transform.eulerAngles.y, 3);
		Assert.Equal("3D GOAL-away", wheelCopy.transform.parent.name);
		// The original wheel is hidden and the copy, placed under "3D GOAL-away", stays active.
		Assert.False(mirror.goListLeft[1].activeInHierarchy);
		Assert.True(wheelCopy.activeInHierarchy);
	}
}
