/*
 * Sets up a level and tracks where its items sit. Awake finds the camera and the touch manager and
 * reads the saved world and level. Start then links each listed car and item GameObject to its
 * script, turns on one button per car, and points the camera and input at the starting car. Car
 * scripts report trigger stays and exits back here. In each item, every corner collider's slot
 * holds the Id of the car that holds it, or -1. The Check methods read those slots to decide
 * whether items are inside or outside a given car.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class LapTimeManagerScript :MonoBehaviour
{
	/// <summary>
	/// Static, so its value outlives scene loads for as long as the app runs.
	/// </summary>
	public static bool LoadResultsSceneCalled = false;

	public CameraScript ScriptForCamera;
	public TouchManagerScript TouchManager;

	public int WorldNumber;
	public int LevelNumber;
	public int[] arrOfMaxNumberOfLevelsInWorld;
	
	public List<GameObject> ListOfActiveCarGameObjects;
	public GameObject CurrentlyActiveAndInputEnabledCar;
	[HideInInspector]
	public List<BaseCarScript> ListOfActiveCarScripts;
	[HideInInspector]
	public BaseCarScript CurrentlyActiveAndInputEnabledCarScript;

	[HideInInspector]
	public List<GameObject> ListOfActiveCarBtnGameObjects;

	public List<GameObject> ListOfActiveItemGameObjects;
	[HideInInspector]
	public List<BaseItemScript> ListOfActiveItemScripts;

	public int layerItem;

	/// <summary>
	/// Keeps the screen from dimming while the level runs; OnDisable hands control back to the
	/// device setting.
	/// </summary>
	public void OnEnable()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
	}
	
	public void OnDisable()
	{
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}

	public void  Awake ()
	{
		InterstitialAndRating.HideBanner();
		Application.targetFrameRate = 28;
		
		ScriptForCamera = (CameraScript)GameObject.Find("Main Camera").GetComponent(typeof(CameraScript));
		TouchManager = (TouchManagerScript)GameObject.Find("TouchManager").GetComponent(typeof(TouchManagerScript));

		// Nine worlds; every entry is 12 except the fifth, which is 11.
		arrOfMaxNumberOfLevelsInWorld = new int[9] {12, 12, 12, 12, 11, 12, 12, 12, 12};
		
		// Both default to 1 when no value was saved.
		WorldNumber = (PlayerPrefs.GetInt("WorldNumber", 1));
		LevelNumber = (PlayerPrefs.GetInt("LevelNumber", 1));

		layerItem = LayerMask.NameToLayer("Item");
	}

	public void  Start ()
	{   
		// Relies on the camera and touch manager references that Awake found on this same object.
		InitializeLevel();
		GC.Collect();
	}    

	public void Update()
	{
		
	}


	public virtual void InitializeLevel()
	{
		foreach(GameObject go in ListOfActiveCarGameObjects)
		{
			ListOfActiveCarScripts.Add((BaseCarScript)go.GetComponent(typeof(BaseCarScript)));
		}
		
		CurrentlyActiveAndInputEnabledCarScript = (BaseCarScript)CurrentlyActiveAndInputEnabledCar.GetComponent(typeof(BaseCarScript));
		
		foreach(GameObject go in ListOfActiveItemGameObjects)
		{
			ListOfActiveItemScripts.Add((BaseItemScript)go.GetComponent(typeof(BaseItemScript)));
		}

		foreach(BaseCarScript bcs in ListOfActiveCarScripts)
		{
			// A car's Id is used directly as an index into ListOfCarBtns, so that list must be
			// longer than the highest Id in the level, such as 27 (the trailer).
			TouchManager.ListOfCarBtns[bcs.Id].gameObject.SetActive(true);
			
			ListOfActiveCarBtnGameObjects.Add(TouchManager.ListOfCarBtns[bcs.Id].gameObject);
		}
		
		ScriptForCamera.InitCamera(CurrentlyActiveAndInputEnabledCar);
		
		// Uses the starting car's Id, so the script lookup above must run first.
		TouchManager.SetInputButtonsAndSetCamera(CurrentlyActiveAndInputEnabledCarScript.Id);
	}

	public virtual void SetAllCarInputEnablesFalse()
	{
		foreach(BaseCarScript bcs in ListOfActiveCarScripts)
		{
			bcs.InputEnabled = false;
		}
	}

	/// <summary>
	/// Returns true for an empty list and false as soon as one entry is false.
	/// </summary>
	public virtual bool CheckIfAllBooleanVariablesAreTrueInAList(List<bool> list)
	{
		foreach(bool variable in list)
		{
			if(variable == false)
			{
				return false;
			}
		}
		return true;
	}

	public virtual bool CheckIfAllItemsAreInside(List<BaseItemScript> list)
	{
		foreach(BaseItemScript bis in list)
		{
			if(bis.IsInside == false)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Every recorded corner of every item must hold carId. A -1 left by an exit fails the check
	/// just as another car's Id does: corners {9, 9, -1, 9} with carId 9 give false.
	/// </summary>
	public virtual bool CheckIfAllItemsAreInsideThisCarsCheckingCollider(int carId)
	{
		foreach(BaseItemScript bis in ListOfActiveItemScripts)
		{
			foreach(int _carId in bis.ListOfCarIdsWhereCornersAreInside)
			{
				if(_carId != carId)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Same as the single-car check, but each corner may hold either Id.
	/// </summary>
	public virtual bool CheckIfAllItemsAreInsideThisOrThatCarsCheckingCollider(int carId1, int carId2)
	{
		foreach(BaseItemScript bis in ListOfActiveItemScripts)
		{
			foreach(int _carId in bis.ListOfCarIdsWhereCornersAreInside)
			{
				if(_carId != carId1 && _carId != carId2)
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Passes when no corner holds carId, so corners marked -1 or with another car's Id are fine.
	/// </summary>
	public virtual bool CheckIfAllItemsAreOutsideThisCarsCheckingCollider(int carId)
	{
		foreach(BaseItemScript bis in ListOfActiveItemScripts)
		{
			foreach(int _carId in bis.ListOfCarIdsWhereCornersAreInside)
			{
				if(_carId == carId)
				{
					return false;
				}
			}
		}
		return true;
	}

	public virtual void CheckIfCornerColliderSTAYsInsideCheckingCollider(Collider2D other, int id)
	{
		foreach(BaseItemScript bis in ListOfActiveItemScripts)
		{
			foreach(GameObject go in bis.ListOfColliders)
			{
				if(other.gameObject == go)
				{
					// ListOfColliders and ListOfCarIdsWhereCornersAreInside are parallel, so the
					// collider's index picks its slot. OnTriggerStay2D calls this every physics
					// step while the overlap lasts, so the slot keeps being rewritten with the
					// latest car's Id.
					bis.ListOfCarIdsWhereCornersAreInside[bis.ListOfColliders.IndexOf(go)] = id;
				}
			}
		}
	}

	public virtual void CheckIfCornerColliderEXITsCheckingCollider(Collider2D other)
	{
		foreach(BaseItemScript bis in ListOfActiveItemScripts)
		{
			foreach(GameObject go in bis.ListOfColliders)
			{
				if(other.gameObject == go)
				{
					// Clears the slot to -1 whichever car's collider was left.
					bis.ListOfCarIdsWhereCornersAreInside[bis.ListOfColliders.IndexOf(go)] = -1;
				}
			}
		}
	}

	public void  Main (){}
}
