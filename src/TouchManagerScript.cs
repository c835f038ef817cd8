using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's on-screen controls: touches on the buttons set the Btn...Touched flags that the cars
/// read, the car buttons switch the active car, and the hint and fail dialogs open here.
/// </summary>
[Serializable]
public class TouchManagerScript : MonoBehaviour
{
	public LapTimeManagerScript LapTimeManager;

	public GameObject BtnLeft;
	public GameObject BtnRight;
	public GameObject BtnLeftPanelUp;
	public GameObject BtnLeftPanelDown;
	public GameObject BtnRightPanelUp;
	public GameObject BtnRightPanelDown;
	public GameObject BtnRightPanelUp2;
	public GameObject BtnRightPanelDown2;
	public GameObject BtnCircleUp;
	public GameObject BtnCircleDown;
	public GameObject BtnCircleLeft;
	public GameObject BtnCircleRight;
	public GameObject BtnGrabItem;
	public GameObject BtnHandbrake;

	public bool BtnLeftTouched;
	public bool BtnRightTouched;
	public bool BtnLeftPanelUpTouched;
	public bool BtnLeftPanelDownTouched;
	public bool BtnRightPanelUpTouched;
	public bool BtnRightPanelDownTouched;
	public bool BtnRightPanelUp2Touched;
	public bool BtnRightPanelDown2Touched;
	public bool BtnCircleUpTouched;
	public bool BtnCircleDownTouched;
	public bool BtnCircleLeftTouched;
	public bool BtnCircleRightTouched;
	public bool BtnGrabItemTouched;
	public bool BtnHandbrakeTouched;

	/// <summary>
	/// A new id for each new press of the button, so a held press acts only once.
	/// </summary>
	public int TouchIdGrabItem;
	public int TouchIdHandbrake;

	public Image BtnGrabItemSourceImage;
	public Image BtnHandbrakeSourceImage;
	public Sprite TextureGrabOpen;
	public Sprite TextureGrabClosed;
	public Sprite TextureHandbrakeOn;
	public Sprite TextureHandbrakeOff;

	/// <summary>
	/// Indexed by car Id.
	/// </summary>
	public List<Button> ListOfCarBtns;

	public GameObject DlgProper;
	public Text TxtDlgProper;
	public GameObject DlgFail;

	public float CameraSize = 8;
	public float CameraDistanceX = 0;
	public float CameraDistanceY = 2;

	public bool Phase1;
	public bool Phase2;
	public bool LevelCompleted;

	private Dictionary<int, GameObject> btnOfFinger = new Dictionary<int, GameObject>();
	private int presses;

	public virtual void Awake()
	{
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
	}

	public virtual void Update()
	{
		foreach (Touch touch in Input.touches)
		{
			TrackTouch(BtnLeft, ref BtnLeftTouched, touch);
			TrackTouch(BtnRight, ref BtnRightTouched, touch);
			TrackTouch(BtnLeftPanelUp, ref BtnLeftPanelUpTouched, touch);
			TrackTouch(BtnLeftPanelDown, ref BtnLeftPanelDownTouched, touch);
			TrackTouch(BtnRightPanelUp, ref BtnRightPanelUpTouched, touch);
			TrackTouch(BtnRightPanelDown, ref BtnRightPanelDownTouched, touch);
			TrackTouch(BtnRightPanelUp2, ref BtnRightPanelUp2Touched, touch);
			TrackTouch(BtnRightPanelDown2, ref BtnRightPanelDown2Touched, touch);
			TrackTouch(BtnCircleUp, ref BtnCircleUpTouched, touch);
			TrackTouch(BtnCircleDown, ref BtnCircleDownTouched, touch);
			TrackTouch(BtnCircleLeft, ref BtnCircleLeftTouched, touch);
			TrackTouch(BtnCircleRight, ref BtnCircleRightTouched, touch);
			if (TrackTouch(BtnGrabItem, ref BtnGrabItemTouched, touch))
			{
				TouchIdGrabItem = ++presses;
			}
			if (TrackTouch(BtnHandbrake, ref BtnHandbrakeTouched, touch))
			{
				TouchIdHandbrake = ++presses;
			}
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				btnOfFinger.Remove(touch.fingerId);
			}
		}
	}

	/// <summary>
	/// A touch that begins on the button sets its flag and returns true; the end of that touch
	/// clears the flag.
	/// </summary>
	private bool TrackTouch(GameObject btn, ref bool touched, Touch touch)
	{
		if (touch.phase == TouchPhase.Began && btn.activeInHierarchy && RectTransformUtility.RectangleContainsScreenPoint((RectTransform)btn.transform, touch.position, null))
		{
			btnOfFinger[touch.fingerId] = btn;
			touched = true;
			return true;
		}
		GameObject pressed;
		if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) && btnOfFinger.TryGetValue(touch.fingerId, out pressed) && pressed == btn)
		{
			touched = false;
		}
		return false;
	}

	public virtual void LoadProperDlgWithText(string text)
	{
		TxtDlgProper.text = text;
		DlgProper.SetActive(true);
	}

	public virtual void LoadFailDlg()
	{
		DlgFail.SetActive(true);
	}

	/// <summary>
	/// Makes the car with this Id the only one taking input, shows the buttons its FixedUpdate
	/// reads, and points the camera at its CameraTarget.
	/// </summary>
	public virtual void SetInputButtonsAndSetCamera(int id)
	{
		foreach (BaseCarScript bcs in LapTimeManager.ListOfActiveCarScripts)
		{
			bcs.InputEnabled = bcs.Id == id;
			if (bcs.InputEnabled)
			{
				LapTimeManager.CurrentlyActiveAndInputEnabledCar = bcs.gameObject;
				LapTimeManager.CurrentlyActiveAndInputEnabledCarScript = bcs;
				LapTimeManager.ScriptForCamera.SetCamera(bcs.CameraTarget, CameraSize, CameraDistanceX, CameraDistanceY);
			}
		}
		// The trailer (27) is only pulled.
		ShowBtns(id != 27, BtnLeft, BtnRight);
		ShowBtns(IsOneOf(id, 0, 4, 9, 11, 13, 17, 22), BtnHandbrake);
		ShowBtns(IsOneOf(id, 1, 2, 4, 14, 15, 17, 26), BtnLeftPanelUp, BtnLeftPanelDown);
		ShowBtns(IsOneOf(id, 0, 1, 2, 3, 10, 13, 14, 15, 16, 23, 26), BtnRightPanelUp, BtnRightPanelDown);
		ShowBtns(IsOneOf(id, 10, 23), BtnRightPanelUp2, BtnRightPanelDown2);
		ShowBtns(IsOneOf(id, 4, 17), BtnCircleUp, BtnCircleDown, BtnCircleLeft, BtnCircleRight);
		ShowBtns(IsOneOf(id, 3, 5, 16, 26), BtnGrabItem);
	}

	private static bool IsOneOf(int id, params int[] ids)
	{
		return Array.IndexOf(ids, id) >= 0;
	}

	private static void ShowBtns(bool show, params GameObject[] btns)
	{
		foreach (GameObject btn in btns)
		{
			btn.SetActive(show);
		}
	}
}
