/*
 * On level 5 only, records which objects from the linked item's ListOfColliders are inside this
 * trigger and marks the outline when all of them are. Stay and exit callbacks write true or false
 * into ListOfTriggerBooleans at the matching index. Update checks all flags every frame, setting
 * the item's IsInside and choosing SpriteGreen or SpriteOriginal.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using System.Collections;

[Serializable]
public class ContainerRed1OutlineScript : MonoBehaviour
{
	public	LapTimeManagerScript	LapTimeManager;
	public	BaseItemScript			CorrespondingItemScript;
	public	Sprite					SpriteGreen;
	public	Sprite					SpriteOriginal;
	private	SpriteRenderer			SpriteRendererForItem;

	public virtual void Awake()
	{
		// Depends on a scene object named LapTimeManager carrying a LapTimeManagerScript, whose
		// LevelNumber gates every callback here.
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
		SpriteRendererForItem = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
	}

	public virtual void Start()
	{
	}

	public virtual void OnTriggerStay2D(Collider2D other)
	{
		if (LapTimeManager.LevelNumber == 5)
		{
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(CorrespondingItemScript.ListOfColliders);
			while (enumerator.MoveNext())
			{
				object element = enumerator.Current;
				if (!(element is GameObject))
				{
					// Entries come from an untyped enumeration and are converted to GameObject
					// before the comparison.
					element = RuntimeServices.Coerce(element, typeof(GameObject));
				}
				GameObject colliderObject = (GameObject)element;
				if (other.gameObject == colliderObject)
				{
					// The flag index comes from the first IndexOf match, so both lists must share
					// the same order and hold no duplicates for flags to match colliders.
					CorrespondingItemScript.ListOfTriggerBooleans[CorrespondingItemScript.ListOfColliders.IndexOf(colliderObject)] = true;
					UnityRuntimeServices.Update(enumerator, colliderObject);
				}
			}
		}
	}

	public virtual void OnTriggerExit2D(Collider2D other)
	{
		if (LapTimeManager.LevelNumber == 5)
		{
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(CorrespondingItemScript.ListOfColliders);
			while (enumerator.MoveNext())
			{
				object element = enumerator.Current;
				if (!(element is GameObject))
				{
					element = RuntimeServices.Coerce(element, typeof(GameObject));
				}
				GameObject colliderObject = (GameObject)element;
				if (other.gameObject == colliderObject)
				{
					// One listed object leaving is enough to make the all-true check fail on the
					// next Update.
					CorrespondingItemScript.ListOfTriggerBooleans[CorrespondingItemScript.ListOfColliders.IndexOf(colliderObject)] = false;
					UnityRuntimeServices.Update(enumerator, colliderObject);
				}
			}
		}
	}

	public virtual void Update()
	{
		if (LapTimeManager.LevelNumber == 5)
		{
			if (LapTimeManager.CheckIfAllBooleanVariablesAreTrueInAList(CorrespondingItemScript.ListOfTriggerBooleans))
			{
				CorrespondingItemScript.IsInside = true;
				SpriteRendererForItem.sprite = SpriteGreen;
				Color color = SpriteRendererForItem.color;
				// Alpha stays 0.5 whichever sprite is shown.
				color.a = 0.5f;
				SpriteRendererForItem.color = color;
			}
			else
			{
				CorrespondingItemScript.IsInside = false;
				SpriteRendererForItem.sprite = SpriteOriginal;
				Color color = SpriteRendererForItem.color;
				color.a = 0.5f;
				SpriteRendererForItem.color = color;
			}
		}
	}
}
