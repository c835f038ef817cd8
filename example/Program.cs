// Plays the Unity host for the game's scripts: builds the main menu and one level in code, with the
// objects and fields their scenes would hold, sends Unity's messages frame by frame, feeds touches
// and prints what the game's code did.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// Makes a GameObject of that name, which gets its Transform from the constructor, adds T and
	/// returns the component so its fields can be wired straight away.
	/// </summary>
	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	static void Main()
	{
		MainMenu();
		Level();
	}

	static void MainMenu()
	{
		Host.Reset();
		// Like ImgRatingScreen below, this object is created under its name alone with no
		// reference kept, so only a lookup by name can reach it; both exist before the scene
		// starts.
		new GameObject("ImgLoadingScreen");
		Add<LoadingScreen>("LoadingScreen");
		new GameObject("ImgRatingScreen");
		Add<RatingScreen>("RatingScreen");
		Add<AudioSource>("Jukebox").gameObject.AddComponent<Jukebox>();
		MainMenuScript menu = Add<MainMenuScript>("MainMenu");
		menu.TglMusic = Add<Toggle>("TglMusic");
		menu.TglMusicDefaultImage = Add<Image>("ImgMusic");
		menu.DlgInfo = new GameObject("DlgInfo");
		menu.BtnInfo = Add<Button>("BtnInfo");
		Host.StartScene();
		Console.WriteLine("Main menu: music playing: {0}", Jukebox.Instance.MenuBackgroundMusic.isPlaying);

		// A click flips the toggle, then the toggle's event calls the script.
		menu.TglMusic.isOn = !menu.TglMusic.isOn;
		menu.TglMusicPressed();
		Console.WriteLine("Music toggle pressed: music playing: {0}, saved MusicOn: {1}", Jukebox.Instance.MenuBackgroundMusic.isPlaying, PlayerPrefs.GetInt("MusicOn"));
		menu.OpenMenuSelectLevelFirst();
		Console.WriteLine("Go on pressed: loading screen shown: {0}, scene loaded: {1}", LoadingScreen.Instance.LoadingScreenImage.activeSelf, Application.loadedLevelName);
	}

	static void Level()
	{
		Host.Reset();
		// Stored before the scene starts, so the lap time manager can pick up world 1, level 1, as
		// the print after Host.StartScene shows.
		PlayerPrefs.SetInt("WorldNumber", 1);
		PlayerPrefs.SetInt("LevelNumber", 1);
		LapTimeManagerScript lap = Add<LapTimeManagerScript>("LapTimeManager");
		GameObject camera = new GameObject("Main Camera", typeof(Camera), typeof(CameraScript));
		// Unity's Camera.main finds the camera by this tag.
		camera.tag = "MainCamera";

		TouchManagerScript touchManager = Add<TouchManagerScript>("TouchManager");
		int column = 0;
		// Each public GameObject field whose name starts with Btn gets an 80 by 80 button on the
		// row at y 50, centred at x 50, 140, 230 and so on, so neighbours are 10 apart at their
		// edges. GetFields has no fixed order, which is why the touch below aims at BtnRight's own
		// position.
		foreach (FieldInfo field in typeof(TouchManagerScript).GetFields())
		{
			if (field.FieldType == typeof(GameObject) && field.Name.StartsWith("Btn"))
			{
				GameObject btn = new GameObject(field.Name, typeof(RectTransform), typeof(Image));
				((RectTransform)btn.transform).sizeDelta = new Vector2(80, 80);
				btn.transform.position = new Vector3(90 * column++ + 50, 50, 0);
				field.SetValue(touchManager, btn);
			}
		}
		touchManager.BtnGrabItemSourceImage = touchManager.BtnGrabItem.GetComponent<Image>();
		touchManager.BtnHandbrakeSourceImage = touchManager.BtnHandbrake.GetComponent<Image>();
		touchManager.TextureGrabOpen = new Sprite { name = "GrabOpen" };
		touchManager.TextureGrabClosed = new Sprite { name = "GrabClosed" };
		touchManager.TextureHandbrakeOn = new Sprite { name = "HandbrakeOn" };
		touchManager.TextureHandbrakeOff = new Sprite { name = "HandbrakeOff" };
		touchManager.DlgProper = new GameObject("DlgProper");
		// Dialogs start hidden, so activeSelf at the end shows whether the game opened one.
		touchManager.DlgProper.SetActive(false);
		touchManager.TxtDlgProper = Add<Text>("TxtDlgProper");
		touchManager.DlgFail = new GameObject("DlgFail");
		touchManager.DlgFail.SetActive(false);
		// Twenty-eight hidden car buttons, with list index equal to the counter, so indexes 0 to
		// 27 are in range.
		for (int id = 0; id < 28; id++)
		{
			Button carBtn = Add<Button>("BtnCar" + id);
			carBtn.gameObject.SetActive(false);
			touchManager.ListOfCarBtns.Add(carBtn);
		}

		// The truck: its body with the checking trigger, centre of mass, two wheels and their rims.
		GameObject body = new GameObject("Truck", typeof(Rigidbody2D), typeof(CircleCollider2D));
		TruckScript truck = body.AddComponent<TruckScript>();
		truck.Car = body;
		truck.CenterOfMass = new GameObject("CenterOfMass");
		truck.CenterOfMass.transform.parent = body.transform;
		// Wheels sit 1.5 to either side of the body's centre and 0.5 below it; the first is the
		// one whose spin the frame loop turns into truck speed.
		truck.Wheels = new[] { Wheel(body, 1.5f), Wheel(body, -1.5f) };
		truck.RimFrontWheel = new GameObject("RimFrontWheel");
		truck.RimRearWheel = new GameObject("RimRearWheel");
		lap.ListOfActiveCarGameObjects.Add(body);
		lap.CurrentlyActiveAndInputEnabledCar = body;

		// One crate with a collider at each corner.
		GameObject crate = new GameObject("Crate", typeof(Rigidbody2D), typeof(Crate1LightScript));
		crate.layer = LayerMask.NameToLayer("Item");
		// Corners land at world x 0 and 1, y 1 and 2: this centre plus offsets of ±0.5.
		crate.transform.position = new Vector3(0.5f, 1.5f, 0);
		foreach (Vector3 offset in new[] { new Vector3(-0.5f, -0.5f, 0), new Vector3(0.5f, -0.5f, 0), new Vector3(-0.5f, 0.5f, 0), new Vector3(0.5f, 0.5f, 0) })
		{
			GameObject corner = new GameObject("Corner", typeof(CircleCollider2D));
			// The parent is set first because setting a parent keeps the world position; in the
			// other order the corner would stay at the bare offset in world space.
			corner.transform.parent = crate.transform;
			corner.transform.localPosition = offset;
			crate.GetComponent<Crate1LightScript>().ListOfColliders.Add(corner);
		}
		lap.ListOfActiveItemGameObjects.Add(crate);

		Host.StartScene();
		Console.WriteLine("Level {0}-{1}: active car {2}, camera on {3}", lap.WorldNumber, lap.LevelNumber, lap.CurrentlyActiveAndInputEnabledCarScript.Id, camera.GetComponent<CameraScript>().Target.name);

		// A finger held on the right drive button.
		Input.touches = new[] { new Touch { fingerId = 0, position = touchManager.BtnRight.transform.position, phase = TouchPhase.Began } };
		for (int frame = 1; frame <= 60; frame++)
		{
			Host.Frame();
			// Began is seen on the first frame only; after that the finger counts as held still.
			Input.touches[0].phase = TouchPhase.Stationary;
			// As a solver would, the wheels (radius 0.5) roll the truck.
			truck.rb.velocity = new Vector2(-truck.Wheels[0].rigidbody2D.angularVelocity * Mathf.Deg2Rad * 0.5f, 0);
			// Prints on frames 20, 40 and 60. A spin of -360 deg/s gives a speed of 360 × 0.01745
			// × 0.5 ≈ 3.14 toward positive x.
			if (frame % 20 == 0)
			{
				Console.WriteLine("Frame {0}: wheel spin {1:F1} deg/s, truck speed {2:F2}, truck at {3}, camera x {4:F2}", frame, truck.Wheels[0].rigidbody2D.angularVelocity, truck.rb.velocity.x, body.transform.position, camera.transform.position.x);
			}
		}
		// An Ended touch for one frame releases the finger; the list is then emptied.
		Input.touches = new[] { new Touch { fingerId = 0, phase = TouchPhase.Ended } };
		Host.Frame();
		Input.touches = new Touch[0];

		// The physics reports each of the crate's corners inside the truck's checking trigger.
		foreach (GameObject corner in crate.GetComponent<Crate1LightScript>().ListOfColliders)
		{
			body.SendMessage("OnTriggerStay2D", corner.GetComponent<Collider2D>());
		}
		Host.Frame();
		Console.WriteLine("Crate loaded: hint dialog shown: {0}, text: \"{1}\"", touchManager.DlgProper.activeSelf, touchManager.TxtDlgProper.text);
	}

	/// <summary>
	/// The parent is set first so that localPosition (x along the body, 0.5 below its centre) is
	/// taken relative to the body.
	/// </summary>
	static GameObject Wheel(GameObject body, float x)
	{
		GameObject wheel = new GameObject("Wheel", typeof(Rigidbody2D), typeof(CircleCollider2D));
		wheel.transform.parent = body.transform;
		wheel.transform.localPosition = new Vector3(x, -0.5f, 0);
		return wheel;
	}
}
