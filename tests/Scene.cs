using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one scene per process, as Unity does.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds what a level's scene holds, the way the editor would set it, and touches its buttons.
/// </summary>
static class Scene
{
	public static LapTimeManagerScript Lap;
	public static TouchManagerScript TouchManager;
	public static CameraScript Camera;

	public static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// A new scene with the level's manager, touch controls, dialogs, car buttons and camera.
	/// </summary>
	public static void Level(int world, int level)
	{
		Host.Reset();
		PlayerPrefs.SetInt("WorldNumber", world);
		PlayerPrefs.SetInt("LevelNumber", level);
		Lap = Add<LapTimeManagerScript>("LapTimeManager");
		Camera = Add<CameraScript>("Main Camera");
		Camera.gameObject.tag = "MainCamera";
		Camera.gameObject.AddComponent<UnityEngine.Camera>();
		TouchManager = Add<TouchManagerScript>("TouchManager");
		int i = 0;
		foreach (FieldInfo field in typeof(TouchManagerScript).GetFields())
		{
			if (field.FieldType == typeof(GameObject) && field.Name.StartsWith("Btn"))
			{
				GameObject btn = new GameObject(field.Name, typeof(RectTransform));
				((RectTransform)btn.transform).sizeDelta = new Vector2(100, 100);
				btn.transform.position = new Vector3(100 * i++ + 50, 50, 0);
				field.SetValue(TouchManager, btn);
			}
		}
		TouchManager.BtnGrabItemSourceImage = Add<Image>("ImgGrabItem");
		TouchManager.BtnHandbrakeSourceImage = Add<Image>("ImgHandbrake");
		TouchManager.TextureGrabOpen = new Sprite { name = "GrabOpen" };
		TouchManager.TextureGrabClosed = new Sprite { name = "GrabClosed" };
		TouchManager.TextureHandbrakeOn = new Sprite { name = "HandbrakeOn" };
		TouchManager.TextureHandbrakeOff = new Sprite { name = "HandbrakeOff" };
		TouchManager.DlgProper = new GameObject("DlgProper");
		TouchManager.DlgProper.SetActive(false);
		TouchManager.TxtDlgProper = Add<Text>("TxtDlgProper");
		TouchManager.DlgFail = new GameObject("DlgFail");
		TouchManager.DlgFail.SetActive(false);
		for (int id = 0; id < 28; id++)
		{
			Button carBtn = Add<Button>("BtnCar" + id);
			carBtn.gameObject.SetActive(false);
			TouchManager.ListOfCarBtns.Add(carBtn);
		}
	}

	/// <summary>
	/// A vehicle with its body, three wheels and its parts, listed in the level; the first one
	/// listed starts active.
	/// </summary>
	public static T Car<T>() where T : BaseCarScript
	{
		return (T)Car(typeof(T));
	}

	public static BaseCarScript Car(System.Type type)
	{
		BaseCarScript car = (BaseCarScript)new GameObject(type.Name).AddComponent(type);
		car.Car = car.gameObject;
		car.gameObject.AddComponent<Rigidbody2D>();
		car.gameObject.AddComponent<SpriteRenderer>();
		car.gameObject.AddComponent<CircleCollider2D>();
		car.CenterOfMass = new GameObject("CenterOfMass");
		car.Wheels = new GameObject[] { Part("Wheel1"), Part("Wheel2"), Part("Wheel3") };
		Fill(car);
		Lap.ListOfActiveCarGameObjects.Add(car.gameObject);
		if (!Lap.CurrentlyActiveAndInputEnabledCar)
		{
			Lap.CurrentlyActiveAndInputEnabledCar = car.gameObject;
		}
		return car;
	}

	/// <summary>
	/// Gives each unset part field of the script an object of its own, as the scene would.
	/// </summary>
	public static void Fill(Component script)
	{
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			if (field.GetValue(script) != null)
			{
				continue;
			}
			if (field.FieldType == typeof(GameObject))
			{
				field.SetValue(script, Part(field.Name));
			}
			else if (typeof(Component).IsAssignableFrom(field.FieldType) && field.FieldType.Namespace == "UnityEngine")
			{
				GameObject part = Part(field.Name);
				field.SetValue(script, part.GetComponent(field.FieldType) ?? part.AddComponent(field.FieldType));
			}
		}
	}

	public static GameObject Part(string name)
	{
		GameObject part = new GameObject(name);
		part.AddComponent<Rigidbody2D>();
		part.AddComponent<HingeJoint2D>();
		part.AddComponent<SliderJoint2D>();
		part.AddComponent<SpriteRenderer>();
		part.AddComponent<CircleCollider2D>();
		return part;
	}

	/// <summary>
	/// An item with one corner collider per name, listed in the level.
	/// </summary>
	public static T Item<T>(params string[] corners) where T : BaseItemScript
	{
		T item = Add<T>(typeof(T).Name);
		item.gameObject.AddComponent<Rigidbody2D>();
		item.gameObject.layer = LayerMask.NameToLayer("Item");
		foreach (string corner in corners)
		{
			GameObject collider = Part(corner);
			collider.transform.parent = item.transform;
			item.ListOfColliders.Add(collider);
		}
		Lap.ListOfActiveItemGameObjects.Add(item.gameObject);
		return item;
	}

	/// <summary>
	/// A finger begins on the button and stays there; one frame runs.
	/// </summary>
	public static void Press(GameObject btn, int finger = 0)
	{
		Input.touches = new[] { new Touch { fingerId = finger, position = btn.transform.position, phase = TouchPhase.Began } };
		Host.Frame();
		Input.touches = new[] { new Touch { fingerId = finger, position = btn.transform.position, phase = TouchPhase.Stationary } };
	}

	public static void Release(int finger = 0)
	{
		Input.touches = new[] { new Touch { fingerId = finger, phase = TouchPhase.Ended } };
		Host.Frame();
		Input.touches = new Touch[0];
	}

	/// <summary>
	/// The item's corners stay in the car's checking trigger for a physics step.
	/// </summary>
	public static void Load(BaseCarScript car, BaseItemScript item)
	{
		foreach (GameObject corner in item.ListOfColliders)
		{
			car.SendMessage("OnTriggerStay2D", corner.GetComponent<Collider2D>());
		}
	}
}
